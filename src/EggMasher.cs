/*
 * Runs one slingshot-throw level in Unity. The object is dragged inside a clamped box and launched
 * by setting its rigidbody velocity from the drag offset. Meanwhile a pan bounces between heights
 * 0 and 14. The thrower is reset when it comes to rest, leaves the x borders, hits a side wall or
 * has flown 20 seconds. Static flags and counters (isPlaying, isStopped, nowMove, totalScore,
 * playedChance and others) carry state between frames and to other scripts, and the Egg class's
 * isGameWin and isGameFailed flags pick the end screen. OnGUI draws a 1024x768 layout with
 * animated scores and pause, instruction and end menus, and saves level progress to PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class EggMasher : MonoBehaviour {

	/// <summary>
	/// True from a press within LineWidth of the object until release; while set, Update moves the
	/// object to the clamped pointer and FixedUpdate skips rest detection.
	/// </summary>
	private bool _isDragged = false;
	/// <summary>
	/// Set on release and cleared by PlayerReset; while true, presses start no new drag and the
	/// flight timer runs.
	/// </summary>
	public static bool isPlaying = false;
	public static bool addScore = false;

	public static bool moveUp;
	public static bool moveDown;
	/// <summary>
	/// Set when the object enters a "middlewall" trigger and cleared on every reset.
	/// </summary>
	public static bool nowMove = false;
	/// <summary>
	/// World position of the last "Flappy" object destroyed in OnTriggerEnter.
	/// </summary>
	public static Vector3 scorePosition;
	/// <summary>
	/// Pan speed in units per second, rolled again each time the pan turns at a bound.
	/// </summary>
	float speed = 1f;

	/// <summary>
	/// Pose captured when the level starts; PlayerReset returns here, and FixedUpdate treats any
	/// other position as having been thrown.
	/// </summary>
	Vector3 _startPosition = new Vector3();
	Quaternion _startRotation = new Quaternion();
	/// <summary>
	/// Object position at press time, which is the launch anchor and where the ropes snap back.
	/// </summary>
	Vector3 _originalPosition = new Vector3();

	const float ImpulseIncreaseValue = 12f;
	/// <summary>
	/// An x outside [-20, 80] forces a reset from Update.
	/// </summary>
	const float LeftBorder = -20f;
	const float RightBorder = 80f;
	/// <summary>
	/// A press counts as grabbing only within 1 world unit of the object.
	/// </summary>
	const float LineWidth = 1f;

	public static bool isStopped = false;
	
	/// <summary>
	/// Pointer position at press, used only for the printed pull distance.
	/// </summary>
	Vector3 touchDownPosition = new Vector3();
	Vector3 touchPosition = new Vector3();
	
	public GameObject[]ropes;

	public GUIStyle style;
	public GUIStyle style2;

	private Vector2 _originalMousePosition;

	GameObject border;
	GameObject arrow;
	GameObject player;
	GameObject pan;
	GameObject pointer;

	GameObject egg;
	GameObject omletePan;
	GameObject omleteBowl;

	public Texture2D lineTex;

	//Scores
	public static int scoreObjects;
	/// <summary>
	/// Each "Flappy" hit and each "Bowl" collision adds 5000 minus timeSpent; at 12.5 s spent that
	/// adds 4987.5.
	/// </summary>
	public static float totalScore = 0f;
	/// <summary>
	/// lastScore is the HUD counter chasing totalScore; lastScore2 is the end-screen counter
	/// chasing lastScore.
	/// </summary>
	float lastScore = 0f;
	float lastScore2 = 0f;

	/// <summary>
	/// newHighScore starts from the saved "Player Score" and rises in OnGUI, while oldHighScore
	/// keeps the loaded value so the end screen can show NewText when it is beaten.
	/// </summary>
	int newHighScore;
	int oldHighScore;
	
	/// <summary>
	/// Resets used in this level; Update hides icon extraPlayerN when the count equals N, and
	/// NextLevelOpen saves it as the star value.
	/// </summary>
	public static int playedChance = 0;
	/// <summary>
	/// Seconds since the level began, capped at 4000 so every 5000 - timeSpent bonus is at least
	/// 1000.
	/// </summary>
	public static float timeSpent =0;
	/// <summary>
	/// Seconds since launch; the fast-forward button appears at 8 and a reset is forced at 20.
	/// </summary>
	float timer = 0;

	public int currentLevel;
	bool playThrowSound = false;
	bool playClearedSound = false;
	bool playFailedSound = false;

	public Texture2D pauseButton;
	public Texture2D pauseMenu;
	public Texture2D ScoreUI;
	public Texture2D levelName;

	public Texture2D blackUI;
	public Texture2D levelCleared;
	public Texture2D levelFailed;
	public Texture2D InstructionBox;
	public Texture2D fastForwardBtn;

	private bool isPaused = false;
	private bool isShowGUI = false;

	bool isReset = false;
	bool isChanceCounted = false;
	/// <summary>
	/// isInstructions is set once the level 1 overlay is dismissed; isShowInstructions is true
	/// while it shows and hides the HUD and pause menu.
	/// </summary>
	bool isInstructions = false;
	bool isShowInstructions =false;

	public static bool isLevelCleared = false;
	public static bool isLevelFailed = false;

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
	/// Static fields keep their values across scene loads, so each is cleared here before the
	/// tagged objects are looked up for later frames.
	/// </summary>
	void Start () {

		Time.timeScale = 1f;

		isShowGUI = isReset = isChanceCounted = isInstructions = isShowInstructions = false;
		isLevelFailed = isLevelCleared = isPaused = false;
		playedChance = 0;
		timeSpent =0;
		scoreObjects = 0;
		lastScore = lastScore2 = 0;
		totalScore = 0f;

		border = GameObject.FindWithTag("Border");
		arrow = GameObject.FindWithTag("Arrow");
		player = GameObject.FindWithTag("Hero");
		pointer = GameObject.FindWithTag("Pointer");
		pan = GameObject.FindWithTag("Pan");
		// The first pan speed is drawn from 0.5 to 3; later turns draw from 1 to 3.
		speed = Random.Range (0.5f, 3f);
		moveDown = true;
		moveUp = false;
		egg = GameObject.FindWithTag ("Egg");
		omletePan = GameObject.FindWithTag("OmletePan");
		omleteBowl = GameObject.FindWithTag("Omlete");
		arrow.renderer.enabled = false;
		omletePan.renderer.enabled = false;
		omleteBowl.renderer.enabled = false;
		addScore = isPlaying = isStopped = false;

		_startPosition = transform.position;
		_startRotation = transform.rotation;

		// PlayerPrefs.GetInt gives 0 when no score has been saved yet.
		newHighScore = PlayerPrefs.GetInt("Player Score");
		oldHighScore = newHighScore;

		nowMove = false;
		playThrowSound = playClearedSound = playFailedSound = false;
	}

	void Update () {
		// The bound is checked before moving, so the pan can pass 14 or 0 by one frame's step
		// before turning; at speed 2 and 60 frames per second that step is about 0.033.
		if (pan.transform.position.y >= 14f) {
			moveDown = true;
			moveUp = false;
			speed = Random.Range (1f, 3f);
		}
		else if (pan.transform.position.y <= 0f) {
			moveUp = true;
			moveDown = false;
			speed = Random.Range (1f, 3f);
		}

		if (moveUp) {
			pan.transform.Translate (0, Time.deltaTime * speed, 0);
		}

		if (moveDown) {
			pan.transform.Translate (0, -Time.deltaTime * speed, 0);
		}

		//Played Count UI
		if (playedChance == 1) {
			// Only the icon matching the current count is hidden on a given frame; lower icons
			// stay hidden from the frames when the count held their number, and counts above 10
			// hide nothing.
			GameObject extraplayer = GameObject.Find ("extraPlayer1");
			extraplayer.renderer.enabled = false;
		}
		if (playedChance == 2) {
			GameObject extraplayer = GameObject.Find ("extraPlayer2");
			extraplayer.renderer.enabled = false;
		}
		if (playedChance == 3) {
			GameObject extraplayer = GameObject.Find ("extraPlayer3");
			extraplayer.renderer.enabled = false;
		}
		if (playedChance == 4) {
			GameObject extraplayer = GameObject.Find ("extraPlayer4");
			extraplayer.renderer.enabled = false;
		}
		if (playedChance == 5) {
			GameObject extraplayer = GameObject.Find ("extraPlayer5");
			extraplayer.renderer.enabled = false;
		}
		if (playedChance == 6) {
			GameObject extraplayer = GameObject.Find ("extraPlayer6");
			extraplayer.renderer.enabled = false;
		}
		if (playedChance == 7) {
			GameObject extraplayer = GameObject.Find ("extraPlayer7");
			extraplayer.renderer.enabled = false;
		}
		if (playedChance == 8) {
			GameObject extraplayer = GameObject.Find ("extraPlayer8");
			extraplayer.renderer.enabled = false;
		}
		if (playedChance == 9) {
			GameObject extraplayer = GameObject.Find ("extraPlayer9");
			extraplayer.renderer.enabled = false;
		}
		if (playedChance == 10) {
			GameObject extraplayer = GameObject.Find ("extraPlayer10");
			extraplayer.renderer.enabled = false;
		}

		if (isPlaying)
		{
			// The flight timer only counts while a throw is in the air.
			timer += Time.deltaTime;
			arrow.renderer.enabled = false;
		}

		if(Application.platform != RuntimePlatform.Android){
			// Off Android the mouse position is converted to world space every frame, pressed or
			// not.
			touchPosition =  Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
		}else if (Input.touchCount > 0){
			// On Android the first touch is read while a finger is down. GetTouch(0) needs at
			// least one active touch.
			touchPosition =  Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0));
		}

		// Flattening z to 0 keeps the distance test and the dragged position in the z = 0 plane.
		touchPosition = new Vector3(touchPosition.x, touchPosition.y, 0);
		
		if (_isDragged)
		{
			// Ropes
			foreach (GameObject rope in ropes) {
				// Rope point 1 follows the object while it is pulled.
				rope.GetComponent<LineRenderer> ().SetPosition (1, transform.position);
			}
			print ("Pull :" + Vector3.Distance (touchDownPosition, transform.position));
			// The pull is held to x in [-2.2, 5] and y in [-3.4, 3.7]; a pointer at (7, 0) places
			// the object at (5, 0).
			touchPosition.x = Mathf.Clamp (touchPosition.x, -2.2f, 5f);
			touchPosition.y = Mathf.Clamp (touchPosition.y, -3.4f, 3.7f);
			transform.position = touchPosition;
		}

		if (Input.GetMouseButtonDown(0) && !isPlaying)
		{
			// The anchor and arrow are set on any press, but a drag only starts when the press
			// lands within LineWidth of the object.
			_originalPosition = transform.position;
			arrow.renderer.enabled = true;
			touchDownPosition = new Vector3(touchPosition.x, touchPosition.y, 0);
			if (Vector3.Distance(touchPosition, transform.position) < LineWidth)
				_isDragged = true;
		}

		// The fast-forward button sets timer to 20, so the next Update lands here.
		if (timer >= 20f)
		{
			PlayerReset ();
			print ("Forced Player Reset");
		}

		if (timeSpent<4000){
			timeSpent += Time.deltaTime;
		}else
			timeSpent = 4000;

		if (_isDragged && Input.GetMouseButtonUp(0))
		{
			if (_isDragged)
			{
				_isDragged = false;
				// Turning off the trigger and turning on gravity hands the object to the physics
				// engine.
				collider.isTrigger = false;
				rigidbody.useGravity = true;
				// The impulse points from the pulled position back to the anchor, so a pull down
				// and left launches up and right.
				var impulse = new Vector3(_originalPosition.x - transform.position.x, _originalPosition.y - transform.position.y, 0);
				// Launch velocity is the drag offset scaled by 800 / 60. A 2-unit pull gives about
				// 2 * 800 / 60 ≈ 26.7 units/s at any frame rate.
				rigidbody.velocity = impulse * (800f / 60f); 
			}
			// Reset Ropes
			foreach (GameObject rope in ropes) {
				rope.GetComponent<LineRenderer> ().SetPosition (1, _originalPosition);
			}
			// PlaySound only plays once per throw because PlayerReset clears its guard.
			isPlaying = true;
			PlaySound ();
		}

		if (transform.position.x < LeftBorder || transform.position.x > RightBorder)
			PlayerReset();
	}

	/// <summary>
	/// The flag stops repeat plays until PlayerReset clears it.
	/// </summary>
	void PlaySound()
	{
		if(!playThrowSound){
			audio.PlayOneShot (throwSound, 0.5F);
			playThrowSound = true;
		}
	}

	/// <summary>
	/// OnGUI calls this on every GUI pass while the win screen is up, so the flag limits it to one
	/// play per level run.
	/// </summary>
	void PlayClearedSound()
	{
		if(!playClearedSound){
			audio.PlayOneShot (levelClearedSound, 1.0F);
			playClearedSound = true;
		}
	}

	void PlayFailedSound()
	{
		if(!playFailedSound){
			audio.PlayOneShot (levelFailedSound, 1.0F);
			playFailedSound = true;
		}
	}

	/// <summary>
	/// Rest is detected only once the object is released, has left its start pose and reports an
	/// exact zero speed. Setting isStopped first makes this start a single coroutine per stop.
	/// </summary>
	void FixedUpdate()
	{
		if (!_isDragged && !isStopped && transform.position != _startPosition)
		{
			if (rigidbody.velocity.magnitude == 0)
			{
				isStopped = true;
				if(isStopped)
				StartCoroutine(GroundedWaitAndPlay ());
			}
		}
	}

	/// <summary>
	/// WaitForSeconds follows Time.timeScale, so a pause stretches the wait. A reset during the
	/// wait clears isStopped, and then the coroutine does nothing.
	/// </summary>
	IEnumerator GroundedWaitAndPlay(){
		//Wait Until 2 sec
		yield return new WaitForSeconds (2f);
		if (isStopped)
			PlayerReset();
	}

	/// <summary>
	/// OnGUI starts this on every GUI pass while an end flag holds; each run sets the same flags
	/// and freezes time.
	/// </summary>
	IEnumerator WaitAndPlay(){
		//Wait Until 2 sec
		yield return new WaitForSeconds (2f);
		isLevelFailed = isLevelCleared = isShowGUI = true;
		Time.timeScale = 0f;
	}

	/// <summary>
	/// Once Egg.isGameWin is set nothing is reset. Otherwise it counts a used chance, restores the
	/// thrower's look and pose, turns gravity off, zeroes both velocities and clears the throw
	/// flags.
	/// </summary>
	void PlayerReset()
	{
		if(!Egg.isGameWin){
		playedChance += 1;
		player.renderer.enabled = true;
		omletePan.renderer.enabled = false;
		omleteBowl.renderer.enabled = false;
		print ("Played : " + playedChance);
		timer = 0f;
		transform.position = _startPosition;
		transform.rotation = _startRotation;
		rigidbody.useGravity = false;
		nowMove = playThrowSound = playClearedSound = playFailedSound = false;
		isPlaying = isStopped = false;
		if (rigidbody != null)
		{
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
		}
		}
	}

	/// <summary>
	/// Trigger contacts: "Flappy" targets score and are destroyed, "middlewall" sets nowMove, and
	/// "sidewall" ends the throw at once.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (other.collider.tag == "Flappy") {
			scoreObjects += 1;
			Instantiate (flappySpoof, other.transform.position, transform.rotation);

			//Add Score Particle Effect
			scorePosition = other.transform.position;

			Destroy (other.gameObject);
			// At timeSpent 40 this adds 4960 points.
			totalScore = totalScore + 5000 - timeSpent;
			audio.PlayOneShot (poof, 2F);
		}
		if (other.collider.tag == "middlewall") {
			nowMove = true;
		}
		if (other.collider.tag == "sidewall") {
			PlayerReset();
		}
	}
		


	/// <summary>
	/// Solid contacts swap the thrower's visible model. Only "Bowl" adds points, while "Ground"
	/// shows the same bowl model without scoring.
	/// </summary>
	void OnCollisionEnter(Collision other){
		if (other.collider.tag == "Pan") {
			Instantiate (boxSpoof, other.transform.position, transform.rotation);
			audio.PlayOneShot (poof, 2F);
			player.renderer.enabled = false;
			omletePan.renderer.enabled = true;
			omleteBowl.renderer.enabled = false;
		}
		if (other.collider.tag == "Bowl") {
			Instantiate (boxSpoof, other.transform.position, transform.rotation);
			audio.PlayOneShot (poof, 2F);
			totalScore = totalScore + 5000 - timeSpent;
			player.renderer.enabled = false;
			omletePan.renderer.enabled = false;
			omleteBowl.renderer.enabled = true;
		}
		if (other.collider.tag == "Ground") {
			Instantiate (boxSpoof, other.transform.position, transform.rotation);
			audio.PlayOneShot (poof, 2F);
			player.renderer.enabled = false;
			omletePan.renderer.enabled = false;
			omleteBowl.renderer.enabled = true;
		}
	}

	/// <summary>
	/// Loads the home scene and clears the per-level counters and static flags.
	/// </summary>
	void Home(){
		Application.LoadLevel ("Level_Home");
		isChanceCounted = isInstructions = isShowInstructions = false;
		isLevelFailed = isLevelCleared = isPaused = false;
		playedChance = 0;
		timeSpent =0;
		scoreObjects = 0;
		lastScore = lastScore2 = 0;
		timer = 0;
	}

	/// <summary>
	/// Reloads the current scene and clears the same state the new instance's Start sets up again,
	/// including the score and the unpaused time scale.
	/// </summary>
	void ResetLevel(){
		speed = Random.Range (1f, 3f);
		moveDown = true;
		moveUp = false;
		player.renderer.enabled = true;
		omletePan.renderer.enabled = false;
		omleteBowl.renderer.enabled = false;
		Application.LoadLevel (Application.loadedLevel);
		Time.timeScale = 1f;
		isShowGUI = isReset = isChanceCounted = isInstructions = isShowInstructions = false;
		isLevelFailed = isLevelCleared = isPaused = false;
		playedChance = 0;
		timeSpent =0;
		addScore = false;
		scoreObjects = 0;
		lastScore = lastScore2 = 0;
		totalScore = 0f;

		border = GameObject.FindWithTag("Border");
		arrow = GameObject.FindWithTag("Arrow");

		arrow.renderer.enabled = false;

		isStopped = isPlaying = false;
		_startPosition = transform.position;
		_startRotation = transform.rotation;

		newHighScore = PlayerPrefs.GetInt("Player Score");
		oldHighScore = newHighScore;

		timer = 0;
		nowMove = playThrowSound = false;
	}

	/// <summary>
	/// The matrix maps the fixed 1024x768 layout onto the real screen; on a 2048x1536 screen every
	/// rect is drawn twice as large.
	/// </summary>
	void OnGUI(){
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (1.0f * Screen.width / 1024, 1.0f * Screen.height / 768, 1.0f));
		// The saved high score follows the animated counter, so it is written step by step as
		// lastScore climbs.
		if((int)lastScore>newHighScore){
			newHighScore = (int)lastScore;
			PlayerPrefs.SetInt("Player Score",newHighScore);
		}
		//Instructions
		if(currentLevel == 1 && !isInstructions){
			isShowInstructions = true;
			Time.timeScale = 0;
			GUI.DrawTexture(new Rect(0,0,1024,768),blackUI);
			GUI.DrawTexture(new Rect(180,100,650,550),InstructionBox);
			if(GUI.Button(new Rect(0,0,1024,768),"",GUIStyle.none)){
				isShowInstructions = false;
				isInstructions = true;
				Time.timeScale = 1;
			}
		}

		if (!isShowInstructions) {
			if (isPaused == false && isLevelFailed == false && isLevelCleared == false) {
				GUI.DrawTexture (new Rect (447, 10, 130, 41), levelName);
				GUI.DrawTexture (new Rect (780, 20, 234, 47), ScoreUI);
				// The displayed score climbs by 1% of the total per GUI call, so it takes about
				// 100 calls to catch up, and it stops at the total.
				float scoreStep = totalScore / 100;
				// For a total of 4000 the step is 40, so the label reaches 4000 after about 100
				// GUI passes.
				GUI.Label (new Rect (891, 30, 115, 25), "" + (int)lastScore, style);
				if (lastScore < totalScore) {
					lastScore = Mathf.Min(lastScore + scoreStep, totalScore);
				}
				if(GUI.Button(new Rect(10,10,69,71),pauseButton,GUIStyle.none)){
					isPaused = true;
					Time.timeScale = 0;
				}

				// Fast-forward appears only after 8 seconds in flight.
				if(isPlaying && timer >= 8f){
					if(GUI.Button(new Rect(15,690,69,72),fastForwardBtn,GUIStyle.none)){
						timer = 20f;
					}
				}

				if (!isPlaying) {
					// The two camera buttons share one rect and never show together: left appears
					// at camera x 32 or more, right at 21 or less, and neither shows between.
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

			if (isPaused) {
				GUI.DrawTexture(new Rect(0,0,1024,768),blackUI);
				GUI.DrawTexture(new Rect(318,311,391,147),pauseMenu);

				// Three invisible buttons over the pause texture resume, restart and go home, in
				// that order from left to right.
				if(GUI.Button(new Rect(376,353,72,75),"",GUIStyle.none)){
					isPaused = false;
					Time.timeScale = 1;
				}
				if(GUI.Button(new Rect(481,353,72,75),"",GUIStyle.none)){
					ResetLevel();
				}
				if(GUI.Button(new Rect(585,353,72,75),"",GUIStyle.none)){
					Home();
				}
			}
		}

		
		// The end screen waits for WaitAndPlay to set isShowGUI, but progress is saved on every
		// GUI pass from the first win frame.
		if (Egg.isGameWin) {
			StartCoroutine(WaitAndPlay ());
			// addScore is a one-shot flag that nothing sets to true. Clearing it here keeps the
			// win bonus from being added again on later GUI calls.
			if(addScore){
				totalScore = totalScore + 5000 - timeSpent;
				addScore = false;
			}
			NextLevelOpen();
			if (isShowGUI) {
				PlayClearedSound();
				GUI.DrawTexture(new Rect(0,0,1024,768),blackUI);

				GUI.DrawTexture(new Rect(272,159,479,502),levelCleared);
				// lastScore2 climbs by 1% of lastScore per pass and snaps to it once it reaches or
				// passes it; for lastScore 2500 the step is 25.
				float scoreStep = lastScore / 100;
				GUI.Label(new Rect(535, 375 ,115,25), ""+(int)lastScore2,style2);
				GUI.Label(new Rect(535, 425 ,115,25), ""+newHighScore,style2);
				if(oldHighScore<newHighScore){
					GUI.DrawTexture(new Rect(635,405,116,58),NewText);
				}
				if (lastScore2 < lastScore ) {
					lastScore2 += scoreStep;
				}else
				{
					lastScore2 = lastScore;
				}
				GUI.DrawTexture(new Rect(373,239,270,98),Star0);
				// The buttons go home, restart and load the next level, from left to right.
				if(GUI.Button(new Rect(378,587,72,75),"",GUIStyle.none)){
					Home();
				}
				if(GUI.Button(new Rect(480,587,72,75),"",GUIStyle.none)){
					ResetLevel();
				}
				if(GUI.Button(new Rect(582,587,72,75),"",GUIStyle.none)){
					NextLevelSelect();
				}
				
				// The wide invisible button opens an external share page in the browser.
				if(GUI.Button(new Rect(342,496,340,70),"",GUIStyle.none)){
					print ("Facebook");
					Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.tallania.CuteAngryBird");
				}
			}
		}
		if (Egg.isGameFailed) {
			// On failure the thrower is hidden at once, and the menu appears after WaitAndPlay's
			// delay.
			renderer.enabled = false;
			StartCoroutine(WaitAndPlay ());
			if (isShowGUI) {
				PlayFailedSound();
				GUI.DrawTexture(new Rect(0,0,1024,768),blackUI);
				GUI.DrawTexture(new Rect(272,15,479,646),levelFailed);
				if(oldHighScore<newHighScore){
					GUI.DrawTexture(new Rect(635,405,116,58),NewText);
				}
				float scoreStep = lastScore / 100;
				GUI.Label(new Rect(535, 375 ,115,25), ""+(int)lastScore2,style2);
				GUI.Label(new Rect(535, 425 ,115,25), ""+newHighScore,style2);
				if (lastScore2 < lastScore ) {
					lastScore2 += scoreStep;
				}else
				{
					lastScore2 = lastScore;
				}
				GUI.DrawTexture(new Rect(373,239,270,98),Star0);

				// The fail screen offers only home and restart.
				if(GUI.Button(new Rect(430,587,72,75),"",GUIStyle.none)){
					Home();
				}
				if(GUI.Button(new Rect(533,587,72,75),"",GUIStyle.none)){
					ResetLevel();
				}
				if(GUI.Button(new Rect(342,496,340,70),"",GUIStyle.none)){
					print ("Facebook");
					Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.tallania.CuteAngryBird");
				}
			}
		}
	}

	/// <summary>
	/// For levels 1 to 15 it marks the level cleared and stores playedChance as its star value; any
	/// other level number writes nothing. levelCleared is a texture, so the check passes whenever
	/// one is assigned.
	/// </summary>
	void NextLevelOpen(){
		if (currentLevel == 1) {
			PlayerPrefs.SetInt ("Level1Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level1 Stars", playedChance);
			}
		} else if (currentLevel == 2) {
			PlayerPrefs.SetInt ("Level2Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level2 Stars", playedChance);
			}
		} else if (currentLevel == 3) {
			PlayerPrefs.SetInt ("Level3Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level3 Stars", playedChance);
			}
		} else if (currentLevel == 4) {
			PlayerPrefs.SetInt ("Level4Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level4 Stars", playedChance);
			}
		} else if (currentLevel == 5) {
			PlayerPrefs.SetInt ("Level5Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level5 Stars", playedChance);
			}
		} else if (currentLevel == 6) {
			PlayerPrefs.SetInt ("Level6Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level6 Stars", playedChance);
			}
		} else if (currentLevel == 7) {
			PlayerPrefs.SetInt ("Level7Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level7 Stars", playedChance);
			}
		} else if (currentLevel == 8) {
			PlayerPrefs.SetInt ("Level8Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level8 Stars", playedChance);
			}
		} else if (currentLevel == 9) {
			PlayerPrefs.SetInt ("Level9Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level9 Stars", playedChance);
			}
		} else if (currentLevel == 10) {
			PlayerPrefs.SetInt ("Level10Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level10 Stars", playedChance);
			}
		} else if (currentLevel == 11) {
			PlayerPrefs.SetInt ("Level11Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level11 Stars", playedChance);
			}
		} else if (currentLevel == 12) {
			PlayerPrefs.SetInt ("Level12Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level12 Stars", playedChance);
			}
		} else if (currentLevel == 13) {
			PlayerPrefs.SetInt ("Level13Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level13 Stars", playedChance);
			}
		} else if (currentLevel == 14) {
			PlayerPrefs.SetInt ("Level14Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level14 Stars", playedChance);
			}
		} else if (currentLevel == 15) {
			PlayerPrefs.SetInt ("Level15Cleared", 1);
			if (levelCleared) {
				PlayerPrefs.SetInt ("Level15 Stars", playedChance);
			}
		}
	}
	/// <summary>
	/// Each level N loads Level N+1 and level 15 wraps to Level1; any other number loads nothing.
	/// </summary>
	void NextLevelSelect(){
		if(currentLevel == 1 ){
			Application.LoadLevel("Level2");
		}else if(currentLevel == 2 ){
			Application.LoadLevel("Level3");
		}else if(currentLevel == 3 ){
			Application.LoadLevel("Level4");
		}else if(currentLevel == 4 ){
			Application.LoadLevel("Level5");
		}else if(currentLevel == 5 ){
			Application.LoadLevel("Level6");
		}else if(currentLevel == 6 ){
			Application.LoadLevel("Level7");
		}else if(currentLevel == 7 ){
			Application.LoadLevel("Level8");
		}else if(currentLevel == 8 ){
			Application.LoadLevel("Level9");
		}else if(currentLevel == 9 ){
			Application.LoadLevel("Level10");
		}else if(currentLevel == 10 ){
			Application.LoadLevel("Level11");
		}else if(currentLevel == 11 ){
			Application.LoadLevel("Level12");
		}else if(currentLevel == 12 ){
			Application.LoadLevel("Level13");
		}else if(currentLevel == 13 ){
			Application.LoadLevel("Level14");
		}else if(currentLevel == 14 ){
			Application.LoadLevel("Level15");
		}else if(currentLevel == 15 ){
			Application.LoadLevel("Level1");
		}
	}

}
