using UnityEngine;

public class NestPosition : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	    
	}
	
	// Update is called once per frame
	void Update ()
	{
        if (transform.position.x >= 20.5f)
        {  
       }
    }

}
