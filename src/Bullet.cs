/*
 * Runs one level of a slingshot game: the player drags the projectile inside a clamped box and
 * releases it, and the pull back toward the rest point becomes its launch velocity. Update moves
 * the target cage back and forth, handles grabbing, dragging and launching, and times each shot.
 * FixedUpdate notices when the projectile stops, and PlayerReset returns it for the next shot.
 * OnGUI draws the HUD and the pause, instruction and result panels, reading the static win and
 * fail flags that Egg sets. Scores, shot counts and state flags are static so other scripts can
 * read them, which is why Start, Home and ResetLevel clear them; the high score, level progress
 * and play count persist through PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

using UnityEngine;

public class Bullet : MonoBehaviour {

public GameObject bannerAd;
/// <summary>
/// Count of level starts: Start loads and increments it, WaitAndPlay saves it, and every sixth
/// value shows the interstitial.
/// </summary>
public static int Playedtimes=0;
public 	GameObject interstitialAd;
	private float speed= 1f;
	private const float ImpulseIncreaseValue= 12f;
	private const float LeftBorder= -20f; 
	private const float RightBorder= 80f; 
	/// <summary>
	/// Grab radius in world units: a press only starts a drag if it lands within 1 unit of the
	/// projectile.
	/// </summary>
	private const float LineWidth= 1f; 
	/// <summary>
	/// Direction of the cage. Update flips these at the cage's bounds, and a hit on the cage clears
	/// both to stop it.
	/// </summary>
	public static bool moveLeft;
	public static bool moveRight;
	public static bool nowMove;
	private bool _isDragged;
	/// <summary>
	/// Set by FixedUpdate once the launched projectile has zero velocity; PlayerReset clears it.
	/// </summary>
	public static bool isStopped;
	/// <summary>
	/// True from release until PlayerReset; it blocks new grabs and drives the shot timer.
	/// </summary>
	public static bool isPlaying;
	public static bool addScore;
	private Vector3 _startPosition;
	private Quaternion _startRotation;
	private Vector3 _originalPosition;
	private Vector3 touchDownPosition;
	private Vector3 touchPosition;
	public GameObject[] ropes;
	public GUIStyle style;
	public GUIStyle style2;
	private Vector2 _originalMousePosition;

	/// <summary>
	/// World position of the last destroyed Flappy target.
	/// </summary>
	public static Vector3 scorePosition;

	private GameObject border;
	private GameObject arrow;
	private GameObject cagebase;
	private GameObject cageMain;
	private GameObject pointer;
	private GameObject egg;

	public Texture2D lineTex;
	public static int scoreObjects;
	/// <summary>
	/// Earned score. Each hit adds 5000 minus timeSpent, so it adds at least 1000 because timeSpent
	/// stops at 4000.
	/// </summary>
	public static float totalScore;
	/// <summary>
	/// lastScore is the HUD value counting up to totalScore; lastScore2 counts up to lastScore on
	/// the result panel.
	/// </summary>
	private float lastScore = 0;
	private float lastScore2 = 0;
	/// <summary>
	/// Stored high score, and its value at level start; they differ once this run beats it, which
	/// shows the New badge.
	/// </summary>
	private int newHighScore;
	private int oldHighScore;
	/// <summary>
	/// Number of resets used: 1 to 3 hide the spare-life icons, and 4 fails the level.
	/// </summary>
	public static int playedChance;
	public static float timeSpent;
	/// <summary>
	/// Seconds since the current shot was released: 2 enables the next-shot prompt and 15 forces a
	/// reset.
	/// </summary>
	private float timer;
	public int currentLevel;
	/// <summary>
	/// Each result or throw sound plays once; PlayerReset re-arms these latches.
	/// </summary>
	bool playThrowSound;
	bool playClearedSound;
	bool playFailedSound;
	public Texture2D pauseButton;
	public Texture2D pauseMenu;
	public Texture2D ScoreUI;
	public Texture2D levelName;
	public Texture2D blackUI;
	public Texture2D levelCleared;
	public Texture2D levelFailed;
	public Texture2D InstructionBox;
	public Texture2D fastForwardBtn;
	public Texture2D TapNextText;

private bool isPaused= false;
private bool isShowGUI= false;
private bool isReset= false;
private bool isChanceCounted= false;
/// <summary>
/// isInstructions records that the level-1 instructions were dismissed; isShowInstructions is true
/// while they are drawn.
/// </summary>
private bool isInstructions= false;
private bool isShowInstructions= false;

/// <summary>
/// Set once a shot has flown 2 seconds; it enables the full-screen tap that calls PlayerReset.
/// </summary>
private bool isReadyforNextShot = false;
	public static bool isLevelCleared;
	public static bool isLevelFailed;
public GameObject flappySpoof;
public GameObject boxSpoof;
public GameObject mainCamera;
public Texture2D leftArrow;
public Texture2D rightArrow;
public Texture2D NewText;
public Texture2D Star0;
public Texture2D Star1;
public Texture2D Star2;
public Texture2D Star3;
public AudioClip poof;
public AudioClip throwSound;
public AudioClip levelClearedSound;
public AudioClip levelFailedSound;

	/// <summary>
	/// Clears the static state, finds scene objects by tag and records the rest pose that
	/// PlayerReset restores. Playedtimes is incremented here but written to PlayerPrefs only in
	/// WaitAndPlay.
	/// </summary>
	void Start() {
		interstitialAd.active = false;
		Playedtimes = PlayerPrefs.GetInt("Playedtimes");
		Playedtimes ++;
		// The result and pause panels leave timeScale at 0, so it is restored here.
		Time.timeScale= 1;
		isReadyforNextShot = isLevelFailed = isLevelCleared = isShowGUI= isPaused = isReset= isChanceCounted= isInstructions = isShowInstructions= false; 
		playedChance = 0;
		timeSpent = 0;
		scoreObjects = 0;
		lastScore = 0;
		lastScore2 = 0;
		totalScore = 0;
		border = GameObject.FindWithTag("Border");
		arrow = GameObject.FindWithTag("Arrow");
		cagebase = GameObject.FindWithTag("Cagebase");
		pointer = GameObject.FindWithTag("Pointer");
		cageMain = GameObject.FindWithTag("MainCage");
		speed = UnityEngine.Random.Range(0.4f, 0.9f);
		moveRight= true;
		moveLeft = false;
		egg = GameObject.FindWithTag("Egg");
		arrow.renderer.enabled = false;
		isStopped = false;
		isPlaying = false;
		addScore = false;
		// Rest pose captured before any drag; both the launch and the reset return here.
		_startPosition = transform.position;
		_startRotation = transform.rotation;
		newHighScore = PlayerPrefs.GetInt("Player Score");
		oldHighScore = newHighScore;
		nowMove = false;
		playThrowSound = false;
		playClearedSound = false;
		playFailedSound = false;
	}

	void Update(){
		// The cage patrols x between 20 and 31. At or past either bound it heads back at a fresh
		// random speed of 1.5 to 2.5 units per second. For example, at x 31.02 while moving right
		// it flips left, and the speed is re-rolled every frame until the cage is back inside.
		if (cageMain.transform.position.x <= 20) {
			moveRight = true;
			moveLeft = false;
			speed = UnityEngine.Random.Range(1.5f, 2.5f);
		} 
		else{
			if(cageMain.transform.position.x >= 31){
				moveLeft = true;
				moveRight = false;
			speed = UnityEngine.Random.Range(1.5f, 2.5f);
			}
		}

		if (moveLeft) {
			cageMain.transform.Translate (-(Time.deltaTime * speed), 0, 0);
		}
		if (moveRight) {
			cageMain.transform.Translate (Time.deltaTime * speed, 0, 0);
		}
		// Each used reset hides one spare-life icon, counting down from extraPlayer3 to
		// extraPlayer1.
		if (playedChance == 1) {
			GameObject extraPlayer = GameObject.Find("extraPlayer3");
			extraPlayer.renderer.enabled = false;
		}
		if (playedChance == 2) {
			GameObject extraPlayer = GameObject.Find("extraPlayer2");
			extraPlayer.renderer.enabled = false;
		}
		if (playedChance == 3) {
			GameObject extraPlayer = GameObject.Find("extraPlayer1");
			extraPlayer.renderer.enabled = false;
		}
		if(isPlaying){
			timer += Time.deltaTime;
			arrow.renderer.enabled = false;
		}
		// On Android the first touch is read while a finger is down; otherwise the last point stays.
		if (Application.platform != RuntimePlatform.Android) {
			touchPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0)) ;
		}
		else if (Input.touchCount > 0) {
			touchPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0)) ;

		}
		// Depth is flattened to 0 so that distances are taken in the 2D plane.
		touchPosition = new Vector3(touchPosition.x, touchPosition.y, 0);
		// While dragging, the projectile follows the pointer inside a fixed box and the rope ends
		// track it. For example, a pointer at (-4, 5) places it at (-2.2, 3.7).
		if (_isDragged && playedChance <=3) {
			
			foreach(GameObject item in ropes){
				item.GetComponent<LineRenderer>().SetPosition(1, transform.position);
			}
			print ("Pull :" + (Vector3.Distance(touchDownPosition, transform.position)).ToString());
			touchPosition.x = Mathf.Clamp(touchPosition.x,-2.2f, 5f);
			touchPosition.y = Mathf.Clamp(touchPosition.y,-3.4f, 3.7f);
			transform.position= touchPosition;				
		}
	
		// Any press while no shot is in flight shows the aim arrow and stores the rest point, but
		// only a press within LineWidth of the projectile grabs it.
		if (Input.GetMouseButtonDown(0) && !isPlaying) {
			_originalPosition = transform.position;
			arrow.renderer.enabled = true;
			touchDownPosition = new Vector3(touchPosition.x, touchPosition.y, 0);
						if (Vector3.Distance(touchPosition, transform.position) < LineWidth) {

				_isDragged = true;
						}
		}

		// Two seconds after release the banner hides and the tap-to-continue prompt becomes
		// active. At 15 seconds the shot resets by itself; the fast-forward button triggers this
		// by setting timer to 20.
		if(timer>=2){
			bannerAd.active = false;
			isReadyforNextShot = true;
			if(timer>= 15){
				PlayerReset ();
				print ("Forced Player Reset");
			}
		}
		// Capping at 4000 keeps the 5000 minus timeSpent bonus at 1000 or more.
		if(timeSpent<4000)
		timeSpent += Time.deltaTime;
		else
			timeSpent = 4000;
		// Release launches the projectile: gravity is turned on, the velocity comes from the pull,
		// the rope ends snap back to the rest point and the throw sound plays.
		if (playedChance<=3 && _isDragged && Input.GetMouseButtonUp (0)) { 
				if (_isDragged) { 
						_isDragged = false; 
						rigidbody.useGravity = true;
						// The velocity points from the drag point back to the rest position. For
						// example, pulled 2 units left it is (2,0,0) * 800 / 60, about 26.7, at
						// any frame rate.
						Vector3 shotVelocity = new Vector3 (_originalPosition .x - transform.position.x, _originalPosition .y - transform.position.y, 0); 
						rigidbody.velocity = shotVelocity * (800f / 60f);
				}
				foreach (GameObject item in ropes) {
						item.GetComponent<LineRenderer> ().SetPosition (1, _originalPosition); 
				}
						// From here isPlaying blocks regrabs and starts the shot timer.
						isPlaying = true;
			PlaySound();
				}

		if (transform.position.x< LeftBorder) {
		} 
		else {
			if(transform.position.x> RightBorder) {
			}
		}
	}

	/// <summary>
	/// PlaySound, PlayClearedSound and PlayFailedSound each play their clip and then latch a flag,
	/// so callers that run on every GUI pass play it only once.
	/// </summary>
	void PlaySound(){
		if (!playThrowSound) {
			audio.PlayOneShot(throwSound, 0.5F);
			playThrowSound = true;
		}
	}
	void PlayClearedSound(){
		if (!playClearedSound) {
			audio.PlayOneShot(levelClearedSound, 1F);
			playClearedSound = true;
		}
	}
	void PlayFailedSound(){
		if (!playFailedSound) {
			audio.PlayOneShot(levelFailedSound, 1F);
			playFailedSound = true;
		}
	}

	/// <summary>
	/// Once the projectile has left its rest position and is not held, only an exact zero speed
	/// marks it stopped. The flag then stays set until PlayerReset, so this fires once per shot.
	/// </summary>
	void FixedUpdate(){
		if (!_isDragged && !isStopped && transform.position != _startPosition) { 
				if (rigidbody.velocity.magnitude == 0) {
						isStopped = true; 
				if (isStopped) {
					StartCoroutine (GroundedWaitAndPlay ());
				}
				}
	}
	}

	private IEnumerator GroundedWaitAndPlay() {
		// Wait for 2 seconds when bird is grounded 
		yield return new WaitForSeconds(2);
	}

		/// <summary>
		/// Started from OnGUI on a win or a failure. After 2 seconds of scaled time it sets both
		/// level flags, shows the banner, saves Playedtimes, shows the interstitial on every sixth
		/// play (6, 12 and so on), raises the result panel and freezes time.
		/// </summary>
		private IEnumerator WaitAndPlay() {
			yield return new WaitForSeconds(2);
		
		isLevelFailed = true;
		isLevelCleared = true;
		bannerAd.active = true;
		PlayerPrefs.SetInt("Playedtimes", Playedtimes);
		if(Playedtimes%6==0)
		{
			interstitialAd.active = true;}
		isShowGUI = true;
		Time.timeScale = 0;
		}

	/// <summary>
	/// Skipped once the level is won. Otherwise it counts a used chance and returns the projectile
	/// to its rest pose with gravity and motion cleared, ready for the next drag. The fourth call
	/// brings playedChance to 4, which OnGUI treats as failure.
	/// </summary>
	void PlayerReset(){
if (!Egg.isGameWin) {
			playedChance ++;
		bannerAd.active = true;
			print ("Played : " + (playedChance));
			timer = 0;
			transform.position = _startPosition;
			transform.rotation = _startRotation;
			rigidbody.useGravity= false;
		nowMove = false;
			isPlaying = false;
			isStopped = false;
			isReadyforNextShot = false;
		// Re-arming the sound latches lets the next throw play its sound.
		playThrowSound = false;
		playClearedSound= false;
		playFailedSound = false;
			if (rigidbody != null) {
					rigidbody.velocity = Vector3.zero;
					rigidbody.angularVelocity = Vector3.zero;
			}
		}
	}

	/// <summary>
	/// Hitting a Flappy target spawns its effect, records where it was, removes it and adds the
	/// time bonus; for example, 30 seconds into the level a hit adds 4970. Touching middlewall sets
	/// nowMove.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (other.collider.tag == "Flappy") {
			scoreObjects ++;
			Instantiate(flappySpoof, other.transform.position, transform.rotation);
			scorePosition = other.transform.position;
			Destroy(other.gameObject);
			totalScore += (5000 - timeSpent);
			audio.PlayOneShot(poof, 2);
		}
		if (other.collider.tag == "middlewall") {
			nowMove = true;
		}
		if (other.collider.tag == "sidewall") {
		}
	}

	/// <summary>
	/// Hitting the cage or its base stops the cage, destroys the base and turns on the egg's
	/// gravity so it falls; Egg then decides the outcome when it lands.
	/// </summary>
	void OnCollisionEnter(Collision other) {
		if (other.collider.tag == "cage" | other.collider.tag == "Cagebase") {
			moveRight = false;
			moveLeft = false;
			Instantiate(boxSpoof, other.transform.position, transform.rotation);
			Destroy(cagebase);
			audio.PlayOneShot(poof, 2);
			egg.rigidbody.useGravity = true;
		}
	}

	/// <summary>
	/// Static fields survive the scene load, so they are cleared here as well as in the new scene's
	/// Start.
	/// </summary>
	void Home(){
		Application.LoadLevel ("Level_Home");
		isChanceCounted = isInstructions = isShowInstructions= isLevelFailed = isLevelCleared= isPaused= false;
		playedChance = 0;
		timeSpent = 0;
		scoreObjects = 0;
		lastScore = 0;
		lastScore2 = 0;
		timer = 0;
	}
	void ResetLevel(){
		// timeScale is global, so it is set back to 1 after a pause or result panel froze it.
		Application.LoadLevel (Application.loadedLevel);
		Time.timeScale = 1;
		isShowGUI = isReset = isChanceCounted= isInstructions= isShowInstructions= isLevelFailed = isLevelCleared= isPaused=  false;
		playedChance = 0;
		timeSpent = 0;
		addScore = false;
		scoreObjects = 0;
		lastScore = 0;
		lastScore2 = 0;
		totalScore = 0;
		border = GameObject.FindWithTag("Border");
		arrow = GameObject.FindWithTag("Arrow");
		arrow.renderer.enabled = false;
		isStopped = false;
		isPlaying = false;
		_startPosition = transform.position;
		_startRotation = transform.rotation;
		newHighScore = PlayerPrefs.GetInt("Player Score");
		oldHighScore = newHighScore;
		timer = 0;
		nowMove = false;
		playThrowSound = false;

	}
	/// <summary>
	/// Draws in a 1024 by 768 layout scaled to the screen. For example, on a 2048 by 1536 screen
	/// everything doubles, so the pause button at (10, 10, 69, 71) covers (20, 20, 138, 142).
	/// </summary>
	void OnGUI() {

		//matrix setup - this allows the GUI to scale when the window resizes
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((float)Screen.width/1024, (float)Screen.height/768, 1));

			// The high score is saved as soon as the counting-up display passes it, not only at
			// level end.
			if ((int)lastScore > newHighScore) {
				newHighScore = (int)lastScore;
				PlayerPrefs.SetInt ("Player Score", newHighScore);
			}

		// On level 1 the instructions cover the screen and freeze time until any tap;
		// isInstructions then keeps them closed for this scene.
		if (currentLevel == 1 && !isInstructions) {
			isShowInstructions = true;
			Time.timeScale = 0;
			GUI.DrawTexture (new Rect (0, 0, 1024, 768), blackUI, ScaleMode.StretchToFill); // canvas part

			GUI.DrawTexture (new Rect (180, 100, 650, 550), InstructionBox, ScaleMode.StretchToFill); // empty canvas
			if (GUI.Button (new Rect (0, 0, 1024, 768), GUIContent.none, GUIStyle.none)) {
				isShowInstructions = false;
				isInstructions = true;
				Time.timeScale = 1;
			}
		}

		// The prompt and its full-screen button stay active while at least one of the two level
		// flags is false; WaitAndPlay sets both, which removes them.
		if (isReadyforNextShot) {
			if (!isLevelFailed || !isLevelCleared) {
				GUI.DrawTexture (new Rect (200, 715, 646, 38), TapNextText, ScaleMode.StretchToFill);
				if (GUI.Button (new Rect (0, 0, 1024, 768), GUIContent.none, GUIStyle.none)) {
					isReadyforNextShot = false;
					PlayerReset ();
					print ("Clicked Player Reset");
				}
			}
		}
		if (!isShowInstructions) {
			if (!isPaused && !isLevelFailed && !isLevelCleared) {
				GUI.DrawTexture (new Rect (447, 10, 130, 41), levelName, ScaleMode.StretchToFill); // Level Name
				GUI.DrawTexture (new Rect (780, 20, 234, 47), ScoreUI, ScaleMode.StretchToFill);
			
				// The displayed score climbs by a hundredth of totalScore per GUI pass and stops
				// exactly at it; from 0 to 4970 that is steps of 49.7.
				float scoreStep = totalScore / 100;

		
			GUI.Label(new Rect(891, 30, 115, 25), string.Empty + (int) lastScore, style);
			if (lastScore < totalScore)
				lastScore = Mathf.Min(lastScore + scoreStep, totalScore);

			if (GUI.Button (new Rect (10, 10, 69, 71), pauseButton, GUIStyle.none)) {
				isPaused = true;
				Time.timeScale = 0;
			}
			// Fast forward appears 8 seconds into a shot and sets timer past 15, so the next
			// Update forces a reset.
			if (isPlaying && timer >= 8) {
				if (GUI.Button (new Rect (15, 690, 69, 72), fastForwardBtn, GUIStyle.none)) {
					timer = 20;
				}
			}
			if (!isPlaying) {
				
				// The two arrow buttons share one rect. A camera x at or above 32 offers left and
				// one at or below 21 offers right, so the two can't show at once; they only set
				// flags on MainCamera.
				if (mainCamera.transform.position.x >= 32) {
					if (GUI.Button (new Rect (934, 690, 69, 72), leftArrow, GUIStyle.none)) {
						MainCamera.isMoveLeft = true;
						MainCamera.isMoveRight = false;
					}
				}

				if (mainCamera.transform.position.x <= 21) {
					if (GUI.Button (new Rect (934, 690, 69, 72), rightArrow, GUIStyle.none)) {
						MainCamera.isMoveRight = true;
						MainCamera.isMoveLeft = false;
					}
				}
			}
		}

		// Three invisible buttons over the pause art: resume, which restores timeScale, restart
		// through ResetLevel, and Home.
		if (isPaused) {
				GUI.DrawTexture (new Rect (0, 0, 1024, 768), blackUI, ScaleMode.StretchToFill); // canvas part
				GUI.DrawTexture (new Rect (318, 311, 391, 147), pauseMenu, ScaleMode.StretchToFill); // empty canvas

				if (GUI.Button (new Rect (376, 353, 72, 75), GUIContent.none, GUIStyle.none)) {
					isPaused = false;
						Time.timeScale = 1;
				}
			
				
				if (GUI.Button (new Rect (481, 353, 72, 75), GUIContent.none, GUIStyle.none)) {
					
						ResetLevel ();
				}

				if (GUI.Button (new Rect (585, 353, 72, 75), GUIContent.none, GUIStyle.none)) {

						Home ();
				}
		
			}
		}
		// Win branch, checked on every GUI pass: it starts WaitAndPlay and records progress, and
		// once isShowGUI is set it draws the cleared panel.
		if (Egg.isGameWin) {
			StartCoroutine (WaitAndPlay ());

					if (playedChance == 4) {
						renderer.enabled = false;
					}

			// Nothing sets addScore to true, so this bonus never adds points.
			if (addScore) {
				totalScore += (5000 - timeSpent);
				addScore = false;
			} 

			NextLevelOpen ();

			if (isShowGUI) {
				PlayClearedSound();
				GUI.DrawTexture (new Rect (0, 0, 1024, 768), blackUI, ScaleMode.StretchToFill); // canvas part
				GUI.DrawTexture (new Rect (272, 159, 479, 502), levelCleared, ScaleMode.StretchToFill); // empty canvas

				// lastScore2 climbs by a hundredth of lastScore per pass and is then pinned to it.
				float scoreStep = lastScore / 100;

				GUI.Label (new Rect (535, 375, 115, 25), string.Empty + (int)lastScore2, style2);
				GUI.Label (new Rect (535, 425, 115, 25), string.Empty + newHighScore, style2);
				if (oldHighScore < newHighScore) {
					GUI.DrawTexture (new Rect (635, 405, 116, 58), NewText, ScaleMode.StretchToFill);
				}
				if (lastScore2 < lastScore)
					lastScore2 = lastScore2 + scoreStep;
				else
					lastScore2 = lastScore;
				GUI.DrawTexture (new Rect (373, 239, 270, 98), Star0, ScaleMode.StretchToFill);	

				// After the count finishes, the star art is chosen by the resets used: 0 or 1
				// gives three stars, 2 gives two and 3 gives one. Star0 itself is replaced, so the
				// choice shows from the next pass.
				if (lastScore2 == lastScore) {
					if (playedChance == 0) {
						Star0 = Star3;
					} else if (playedChance == 1) {
						Star0 = Star3;
					} else if (playedChance == 2) {
						Star0 = Star2;
					} else if (playedChance == 3) {
						Star0 = Star1;
					} else if (playedChance >= 4) {
						Star0 = Star0;
					}
				}

				// Invisible buttons over the cleared panel: Home, replay and next level.
				if (GUI.Button (new Rect (378, 587, 72, 75), GUIContent.none, GUIStyle.none)) {
					Home ();
				}
				if (GUI.Button (new Rect (480, 587, 72, 75), GUIContent.none, GUIStyle.none)) {
					ResetLevel ();
				}

				if (GUI.Button (new Rect (582, 587, 72, 75), GUIContent.none, GUIStyle.none)) {
					NextLevelSelect ();
				}
			}
		}

		// Failure branch, entered when four resets are used or the egg broke. It hides the
		// projectile, starts WaitAndPlay, and the failed panel offers Home and replay.
		if (playedChance >= 4 || Egg.isGameFailed) {
			renderer.enabled = false;
			StartCoroutine (WaitAndPlay ());
			if (isShowGUI) {
				PlayFailedSound();
				GUI.DrawTexture (new Rect (0, 0, 1024, 768), blackUI, ScaleMode.StretchToFill); // canvas part
				GUI.DrawTexture (new Rect (272, 15, 479, 646), levelFailed, ScaleMode.StretchToFill); // empty canvas
			
				if (oldHighScore < newHighScore) {
					GUI.DrawTexture (new Rect (635, 405, 116, 58), NewText, ScaleMode.StretchToFill);
				}

				float scoreStep = lastScore / 100;

				GUI.Label (new Rect (535, 375, 115, 25), string.Empty + (int)lastScore2, style2);
				GUI.Label (new Rect (535, 425, 115, 25), string.Empty + newHighScore, style2);
				if (lastScore2 < lastScore)
					lastScore2 = lastScore2 + scoreStep;
				else 
					lastScore2 = lastScore;
				GUI.DrawTexture (new Rect (373, 239, 270, 98), Star0, ScaleMode.StretchToFill);	
	
				if (GUI.Button (new Rect (430, 587, 72, 75), GUIContent.none, GUIStyle.none)) {
					
					Home ();
				}
				if (GUI.Button (new Rect (533, 587, 72, 75), GUIContent.none, GUIStyle.none)) {
					ResetLevel ();
				}
			}
		}
	}
	/// <summary>
	/// Marks currentLevel as cleared and stores playedChance under its stars key for levels 1 to
	/// 15; any other value writes nothing. The levelCleared check uses the texture's implicit bool,
	/// which is true when it is assigned.
	/// </summary>
	void NextLevelOpen(){
		if (currentLevel == 1) {
			PlayerPrefs.SetInt ("Level1Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level1 Stars", playedChance);
			}
		} 
		else if (currentLevel == 2) {
			PlayerPrefs.SetInt ("Level2Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level2 Stars", playedChance);
			}
		} 
		else if (currentLevel == 3) {
			PlayerPrefs.SetInt ("Level3Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level3 Stars", playedChance);
			}
		} 
		else if (currentLevel == 4) {
			PlayerPrefs.SetInt ("Level4Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level4 Stars", playedChance);
			}
		}
		else if (currentLevel == 5) {
			PlayerPrefs.SetInt ("Level5Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level5 Stars", playedChance);
			}
		}
		else if (currentLevel == 6) {
			PlayerPrefs.SetInt ("Level6Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level6 Stars", playedChance);
			}
		}
		else if (currentLevel == 7) {
			PlayerPrefs.SetInt ("Level7Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level7 Stars", playedChance);
			}
		}
		else if (currentLevel == 8) {
			PlayerPrefs.SetInt ("Level8Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level8 Stars", playedChance);
			}
		}
		else if (currentLevel == 9) {
			PlayerPrefs.SetInt ("Level9Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level9 Stars", playedChance);
			}
		}
		else if (currentLevel == 10) {
			PlayerPrefs.SetInt ("Level10Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level10 Stars", playedChance);
			}
		}
		else if (currentLevel == 11) {
			PlayerPrefs.SetInt ("Level11Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level11 Stars", playedChance);
			}
		}
		else if (currentLevel == 12) {
			PlayerPrefs.SetInt ("Level12Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level12 Stars", playedChance);
			}
		}
		else if (currentLevel == 13) {
			PlayerPrefs.SetInt ("Level13Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level13 Stars", playedChance);
			}
		}
		else if (currentLevel == 14) {
			PlayerPrefs.SetInt ("Level14Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level14 Stars", playedChance);
			}
		}
		else if (currentLevel == 15) {
			PlayerPrefs.SetInt ("Level15Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level15 Stars", playedChance);
			}
		}
	}

	/// <summary>
	/// Loads the scene after currentLevel; level 15 wraps to Level1, and values outside 1 to 15
	/// load nothing.
	/// </summary>
	void NextLevelSelect(){
		if(currentLevel == 1){
			Application.LoadLevel("Level2");
		}
		else if (currentLevel == 2){
			Application.LoadLevel("Level3");
		}		
		else if (currentLevel == 3){
			Application.LoadLevel("Level4");
		}
		else if (currentLevel == 4){
			Application.LoadLevel("Level5");
		}
		else if (currentLevel == 5){
			Application.LoadLevel("Level6");
		}
		else if (currentLevel == 6){
			Application.LoadLevel("Level7");
		}
		else if (currentLevel == 7){
			Application.LoadLevel("Level8");
		}
		else if (currentLevel == 8){
			Application.LoadLevel("Level9");
		}
		else if (currentLevel == 9){
			Application.LoadLevel("Level10");
		}
		else if (currentLevel == 10){
			Application.LoadLevel("Level11");
		}
		else if (currentLevel == 11){
			Application.LoadLevel("Level12");
		}
		else if (currentLevel == 12){
			Application.LoadLevel("Level13");
		}
		else if (currentLevel == 13){
			Application.LoadLevel("Level14");
		}
		else if (currentLevel == 14){
			Application.LoadLevel("Level15");
		}
		else if (currentLevel == 15){
			Application.LoadLevel("Level1");
		}
	}
}
