using UnityEngine;

public class Clouds : MonoBehaviour {
	private float speed= 1f;
	// Use this for initialization
	void Start () {
		speed = UnityEngine.Random.Range(0.4f, 0.9f);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Time.deltaTime * speed, 0, 0);
		// Past x 60 a cloud wraps back to x -20 at a new height from 10 to 20 and a new speed.
		if (transform.position.x >= 60) { 
			int val = UnityEngine.Random.Range (10, 21);
			speed = UnityEngine.Random.Range (0.4f, 0.9f); 
			transform.position = new Vector3 (-20, val, 0); 
		}

	}
}
