/*
 * Moves the camera along x only, at fixed height 6 and depth -10, each frame covering 5% of the
 * remaining distance to a target. After a one-second start delay it drifts back toward Target1,
 * follows Target while Bullet's nowMove and isPlaying are both set, and while isPlaying is false
 * pans toward Target2 or Target1 as the static isMoveRight and isMoveLeft flags, set by Level2's
 * arrow buttons, ask.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainCamera : MonoBehaviour
{
    private const float Y = 6f;
    private const float Z = -10f;
    public Transform Target1;
    public Transform Target2;
    public Transform Target;
    private float _smooth = 5f;
    private bool isNowMoved;
    private bool isDelayOver;

    public static bool isMoveRight;
    public static bool isMoveLeft;

	// Use this for initialization
	void Start ()
	{
	    isNowMoved = false;
	    isMoveLeft = false;
	    isMoveRight = false;
        StartCoroutine(WaitAndPlay());
    }

    // Update is called once per frame
    void Update()
    {
        isNowMoved = Bullet.nowMove;
        // The pull back to Target1 gives way while the shot is followed or the camera pans right.
        if (isDelayOver == true && !isMoveRight && !(isNowMoved && Bullet.isPlaying))
        {
            // Example: from x 0 with Target1 at 20, one frame reaches 1 and the next 1.95.
            var xP = Mathf.Lerp(transform.position.x, Target1.position.x, 0.05f);
            transform.position = new Vector3(xP, Y, Z);
        }
        if (isNowMoved && Bullet.isPlaying == true)
        {
           // Past x 65 the camera stops following and holds its place.
           if (Target.position.x <= 65)
           {
                var x1 = Mathf.Lerp(transform.position.x, Target.position.x, 0.05f);
                transform.position = new Vector3(x1, Y, Z);
            }
        }
        if (Bullet.isPlaying == false)
        {
            if (isMoveRight == true )
            {
                var x2 = Mathf.Lerp(transform.position.x, Target2.position.x, 0.05f);
                transform.position = new Vector3(x2, Y, Z);
            }
            if (isMoveLeft == true)
            {
                var x3 = Mathf.Lerp(transform.position.x, Target1.position.x, 0.05f);
                transform.position = new Vector3(x3, Y, Z);
            }  
        }
       
    }

    IEnumerator WaitAndPlay()
    {
        yield return new WaitForSeconds(1);
        isDelayOver = true;

    }
}
