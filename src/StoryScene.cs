/*
 * Plays a timed intro: after a 1.5-second delay the camera eases 1% of the way per frame along x
 * toward Target1, which becomes Target2 after 8 seconds. After 14 seconds the skip button shows
 * the play texture, and Level1 loads at 24 seconds or when that button is pressed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StoryScene : MonoBehaviour
{

    private const float Y = 12f;
    private const float Z = -10f;
    public Transform Target1;
    public Transform Target2;
    private bool isMoved;
    private bool isDelayOver;
    private float tempTime;


    public Texture2D skipButton;
    public Texture2D playButton;

    // Use this for initialization
	void Start ()
	{
        tempTime = 0;
	    isMoved = false;
	    isDelayOver = false;
	    StartCoroutine(WaitAndPlay());
	}

    IEnumerator WaitAndPlay() // Start Delay
    {
        yield return new WaitForSeconds(1.5f);
        isDelayOver = true;
    }
	
	// Update is called once per frame
	void Update ()
	{
        tempTime += Time.deltaTime;
        print("TempTime: " + tempTime);
        // Each swap overwrites a field on every frame past its threshold, so the change is
        // permanent.
        if (tempTime > 8)
        {
            Target1 = Target2;
        }
	    if (tempTime > 14)
	    {
	        skipButton = playButton;
	    }
	    if (tempTime > 24)
	    {
	        Application.LoadLevel("Level1");
	    }

	    if (isDelayOver == true)
	    {
	        var xP = Mathf.Lerp(transform.position.x, Target1.position.x, 0.01f);
	        transform.position = new Vector3(xP, Y, Z);
	    }
    }

    void OnGUI()
    {

        // Buttons are laid out in 1024 by 768 and scaled to the actual screen.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1f * Screen.width / 1024, 1f * Screen.height / 768, 1));
        if (GUI.Button(new Rect(835, 694, 182, 69), skipButton, GUIStyle.none))
        {
            Application.LoadLevel("Level1");
            print("LEVEL 1");
        }
    }
}
