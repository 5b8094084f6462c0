/*
 * Decides the level outcome from what the falling egg hits. Ground or Crate breaks it, showing the
 * omelette, and sets the static fail flag; Nest sets the win flag and adds Bullet's time bonus.
 * Bullet reads both flags in OnGUI.
 */
using UnityEngine;

public class Egg : MonoBehaviour {
	private GameObject egg;
	private GameObject omlete;
	public AudioClip poof;
	public static bool isGameFailed;
	public static bool isGameWin;
	// Use this for initialization
	void Start () {
		egg = GameObject.FindWithTag("Egg");
		omlete = GameObject.FindWithTag("Omlete");
		omlete.renderer.enabled = false;
		isGameFailed = false;
		isGameWin = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter (Collision other) {
		if (other.collider.tag == "Ground") {
			audio.PlayOneShot (poof, 2);
			omlete.renderer.enabled = true;
			egg.renderer.enabled = false;
			isGameFailed = true;
			isGameWin = false;
		}
		if (other.collider.tag == "Crate") {
			audio.PlayOneShot (poof, 2);
			omlete.renderer.enabled = true;
			egg.renderer.enabled = false;
			isGameFailed = true;
			isGameWin = false;
		}
		// A hidden omelette means the egg is still whole, so a nest landing after a break doesn't
		// count.
		if (other.collider.tag == "Nest" && !omlete.renderer.enabled) { 
			Bullet.totalScore += (5000 - Bullet.timeSpent);
			audio.PlayOneShot (poof, 2);
			isGameWin = true;
			isGameFailed = false;
		}
	}

}
