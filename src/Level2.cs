/*
 * Runs one throw-and-score level: the player drags this rigidbody back with the mouse and lets go,
 * and hits on tagged targets raise a static score that OnGUI counts up and saves. The object
 * returns to its start pose, spending one play, when it leaves the bounds, hits a side wall or
 * lies still for 2 seconds. OnGUI draws the HUD, pause menu and result panels and also ends the
 * level: two hits clear it, and four plays without exactly two hits fail it. Its statics survive
 * scene loads, so Start and ResetLevel zero them.
 */
using System.Collections;
using UnityEngine;

public class Level2 : MonoBehaviour
{
    /// <summary>
    /// Added to the horizontal pull to make the launch multiplier.
    /// </summary>
    private const float ImpulseIncreaseValue = 12f;
    private const float LeftBorder = -12f;
    private const float RightBorder = 60f;
    private const float LineWidth = 1f;

    /// <summary>
    /// Set by a left press on this object; cleared on release or once the object is over 4 units
    /// from the drag anchor.
    /// </summary>
    private bool _isDragged;
    private Vector3 _startPosition;
    private Quaternion _startRotation;
    /// <summary>
    /// Drag anchor; the pull vector and the release distance are both measured from it.
    /// </summary>
    private Vector3 _originalPosition;
    public GUIStyle style; 
    public GUIStyle style2;
    private Vector2 _originalMousePosition;
    public Texture2D lineTex;

    /// <summary>
    /// Set when a throw is released and cleared by PlayerReset; the camera arrows show only while
    /// it is false.
    /// </summary>
    public static bool isPlaying;
    public static bool nowMove;
    private GameObject border;
    public Material box4;

    public static int scoreObjects;

    public static float totalScore;

    /// <summary>
    /// lastScore climbs toward totalScore on the HUD; lastScore2 climbs toward lastScore on a
    /// result panel.
    /// </summary>
    private float lastScore;
    private float lastScore2;
    /// <summary>
    /// oldHighScore keeps the best read at start, so a higher newHighScore marks a new best.
    /// </summary>
    private int newHighScore;
    private int oldHighScore;

    private int newStarEarned;
    private int oldStarsEarned;

    
    /// <summary>
    /// PlayerReset adds one per play; 1 to 3 hide spare-player icons, and 4 triggers the end checks
    /// in OnGUI.
    /// </summary>
    public static int playedChance;
    public static float timeSpent;
    public Texture2D pauseButton;
    public Texture2D pauseMenu;
    public Texture2D ScoreUI;
    public Texture2D levelName;
    public Texture2D blackUI;
    public Texture2D levelCleared;
    public Texture2D levelFailed;


    private bool isPaused;
    private bool isLevelCleared;
    private bool isLevelFailed;
    private bool isShowGUI;
    private bool isReset;
    private bool isChanceCounted;
    private bool isResetCounted;

    public GameObject flappySpoof;
    public GameObject boxSpoof;

    public GameObject mainCamera;
    public Texture2D leftArrow;
    public Texture2D rightArrow;
    
    // image Score
    public Texture2D NewText;
    public Texture2D Star0;
    public Texture2D Star1;
    public Texture2D Star2;
    public Texture2D Star3;


    private void Start()
    {
        print("SET CHANCE 1: " + PlayerPrefs.GetInt("Level1 Stars"));

        Time.timeScale = 1f;
        
        isPaused = isLevelCleared = isLevelFailed = isShowGUI = isReset = isChanceCounted = false;
        playedChance = 0;
        timeSpent = 0;

        scoreObjects = 0;

        lastScore = lastScore2 = 0;
        totalScore = 0;

        border = GameObject.FindWithTag("Border");

        isStopped = isPlaying = false;

        _startPosition = transform.position;
        _startRotation = transform.rotation;

        newHighScore = PlayerPrefs.GetInt("Player Score");
        oldHighScore = newHighScore;
        newStarEarned = PlayerPrefs.GetInt("Level1 Stars");
        oldStarsEarned = newStarEarned;
    }

    private void Update()
    {
        // The 4000 cap keeps each hit worth at least 1000 points.
        if (timeSpent < 4000)
        {
            timeSpent += Time.deltaTime;
        }
        else
        {
            timeSpent = 4000;
        }

        if (_isDragged)
        {
            var mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position = new Vector3(mousePosition.x, mousePosition.y, 0);

            // Example: pulled 2 left and 1 down, the multiplier is 2 + 12 = 14 and the velocity is
            // (2, 1) times 14 = (28, 14); it is rewritten on every dragged frame.
            var impulseValue = _originalPosition.x - transform.position.x + ImpulseIncreaseValue;
            rigidbody.useGravity = true;
            var force = new Vector3(_originalPosition.x - transform.position.x, _originalPosition.y - transform.position.y, 0);
            rigidbody.velocity = force * impulseValue;

            Debug.DrawLine(_originalPosition, transform.position, Color.red);
        }

        // Read as (dragging and released) or distance over 4, so the distance alone also ends the
        // drag and sets isPlaying.
        if (_isDragged && Input.GetMouseButtonUp(0) || Vector2.Distance(_originalPosition, transform.position) > 4)
        {
            _isDragged = false;
            isPlaying = true;

        }
        if (transform.position.x < LeftBorder || transform.position.x > RightBorder)
        {
            PlayerReset();
        }

        // Hides one spare-player icon per play used, finding it by name each frame.
        if (playedChance == 1)
        {
            GameObject extra3 = GameObject.Find("extraPlayer3");
            extra3.renderer.enabled = false;
        }
        else if (playedChance == 2)
        {
            GameObject extra2 = GameObject.Find("extraPlayer2");
            extra2.renderer.enabled = false;
        }
        else if (playedChance == 3)
        {

            GameObject extra1 = GameObject.Find("extraPlayer1");
            extra1.renderer.enabled = false;
        }
    }

    /// <summary>
    /// Only a press that lands on this collider starts a drag.
    /// </summary>
    private void OnMouseOver()
    {
        if (Input.GetMouseButtonDown(0))
        {
            _isDragged = true;
            _originalPosition = transform.position;
            _originalMousePosition = Input.mousePosition;
        }
    }

    public static bool isStopped = false;
    /// <summary>
    /// Flags the object once its speed is exactly zero away from its start position;
    /// GroundedWaitAndPlay then resets it 2 seconds later if it is still flagged.
    /// </summary>
    private void FixedUpdate()
    {
        if (!isStopped && transform.position != _startPosition)
        {
            if (rigidbody.velocity.magnitude == 0f)
            {
                isStopped = true;
                if (isStopped == true)
                {
                    StartCoroutine(GroundedWaitAndPlay());
                }
            }
        }
    }

    /// <summary>
    /// PlayerReset clears isStopped, so a reset from another cause inside the 2 seconds makes this
    /// wait end without a second one.
    /// </summary>
    IEnumerator GroundedWaitAndPlay()
    {
        yield return new WaitForSeconds(2);
        if (isStopped)
            PlayerReset();
    }

    #region AFTER_SCORE
    /// <summary>
    /// Sets both outcome flags, so each of them only hides the HUD; OnGUI picks the panel from hits
    /// and plays.
    /// </summary>
    IEnumerator WaitAndPlay()
    {
        yield return new WaitForSeconds(2);
        isLevelFailed = true;
        isLevelCleared = true;
        isShowGUI = true;
        Time.timeScale = 0f;
    }
    #endregion

    #region PLAYER_RESET
    /// <summary>
    /// Spends a play and restores the start pose with gravity and motion off, clearing the play
    /// flags so the arrow buttons come back.
    /// </summary>
    private void PlayerReset()
    {
        playedChance++;
        print("Played : " + playedChance);

        transform.position = _startPosition;
        transform.rotation = _startRotation;
        rigidbody.useGravity = false;

        nowMove = false;
        isPlaying = false;
        isStopped = false;
        if (rigidbody != null)
        {
            rigidbody.velocity = Vector3.zero;
            rigidbody.angularVelocity = Vector3.zero;
        }
    }
    #endregion

    #region onTrigger
    void OnTriggerEnter(Collider other)
    {
        if (other.collider.tag == "Flappy")
        {
            // Example: a hit at timeSpent 12.5 adds 4987.5; the 4000 cap sets the floor at 1000.
            scoreObjects++;
            Instantiate(flappySpoof, other.transform.position, transform.rotation);
            Destroy(other.gameObject);

            // Same formula as a box hit. Later hits score less.
            totalScore = totalScore + 5000 - timeSpent;
        }

        // A middlewall sets nowMove; a sidewall costs a play.
        if (other.collider.tag == "middlewall")
        {
            nowMove = true;
        }
        if (other.collider.tag == "sidewall")
        {
            PlayerReset();
            
        }
    }
    #endregion

    /// <summary>
    /// 2Box hits score like Flappy ones and also swap this object's material to box4.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        if(other.collider.tag == "2Box"){
        scoreObjects++;
        Instantiate(boxSpoof, other.transform.position, transform.rotation);
        Destroy(other.gameObject);
        totalScore = totalScore + 5000 - timeSpent;
        renderer.material = box4;
    }
        }

    /// <summary>
    /// Statics keep their values across the load, so the counters are cleared here.
    /// </summary>
    private void Home()
    {
        Application.LoadLevel("Level_Home");
        
        isPaused = isLevelCleared = isLevelFailed = isChanceCounted = false;
        playedChance = 0;
        timeSpent = 0;
        scoreObjects = 0;

        lastScore = lastScore2 = 0;  
    }

    /// <summary>
    /// Reloads the current scene and repeats Start's resets so the shared statics begin at zero.
    /// </summary>
    private void ResetLevel()
    {
        Application.LoadLevel(Application.loadedLevel);
        Time.timeScale = 1f;

        isPaused = isLevelCleared = isLevelFailed = isShowGUI = isReset = isChanceCounted = false;
        playedChance = 0;
        timeSpent = 0;

        scoreObjects = 0;

        lastScore = lastScore2 = 0;
        totalScore = 0;

        border = GameObject.FindWithTag("Border");

        isStopped = isPlaying = false;

        _startPosition = transform.position;
        _startRotation = transform.rotation;

        newHighScore = PlayerPrefs.GetInt("Player Score");
        oldHighScore = newHighScore;
        newStarEarned = PlayerPrefs.GetInt("Level1 Stars");
        oldStarsEarned = newStarEarned;
    }

    #region GUI

    /// <summary>
    /// Also ends the level, since the win and fail checks live here; it runs more than once per
    /// frame, so the per-call count-ups move that much faster.
    /// </summary>
    void OnGUI()
    {
        // Lays out in 1024 by 768 scaled to the screen; on 2048 by 1536 every rectangle draws
        // twice as large.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1f * Screen.width / 1024, 1f * Screen.height / 768, 1));

        // The best is saved while the display climbs, not only at the level's end.
        if ((int)lastScore > newHighScore)
        {
            newHighScore = (int)lastScore;
            PlayerPrefs.SetInt("Player Score", newHighScore);
        }

        if (!isPaused && !isLevelFailed && !isLevelCleared)
        {
            GUI.DrawTexture(new Rect(447, 10, 130, 41), levelName);
            GUI.DrawTexture(new Rect(780, 20, 234, 47), ScoreUI);

            // Example: totalScore 4987.5 steps by 49.875 and reaches the total in 100 calls,
            // clamped by Mathf.Min.
            float scoreStep = totalScore / 100;
            GUI.Label(new Rect(891, 30, 115, 25), string.Empty + (int)lastScore, style);
            if (lastScore < totalScore)
            {
                lastScore = Mathf.Min(lastScore + scoreStep, totalScore);
            }

            //pauseButton
            if (GUI.Button(new Rect(10, 10, 69, 71), pauseButton, GUIStyle.none))
            {
                isPaused = true;
                Time.timeScale = 0;
            }

            // Both arrows share one spot: left at camera x 32 or more, right at 12.5 or less, none
            // in between.
            if (!isPlaying)
            {
                //ArrowLeftRight
                if (mainCamera.transform.position.x >= 32)
                { 
                if (GUI.Button(new Rect(934, 685, 69, 72), leftArrow, GUIStyle.none))
                {
                    MainCamera.isMoveLeft = true;
                    MainCamera.isMoveRight = false;
                }
            }
                if(mainCamera.transform.position.x <= 12.5f)
                {
                if (GUI.Button(new Rect(934, 685, 69, 72), rightArrow, GUIStyle.none))
                {
                    MainCamera.isMoveRight = true;
                    MainCamera.isMoveLeft = false;
                }
                }
            }
        }

        if (isPaused)
        {
            GUI.DrawTexture(new Rect(0, 0, 1024, 768), blackUI);
            // Three invisible buttons over the menu image: resume, restart, home.
            GUI.DrawTexture(new Rect(318, 311, 391, 147), pauseMenu);

            //PAUSE MENU
            if (GUI.Button(new Rect(376, 353, 72, 75), GUIContent.none, GUIStyle.none))
            {
                isPaused = false;
                Time.timeScale = 1;
            }
            if (GUI.Button(new Rect(481, 353, 72, 75), GUIContent.none, GUIStyle.none))
            {
                ResetLevel();
            }
            if (GUI.Button(new Rect(585, 353, 72, 75), GUIContent.none, GUIStyle.none))
            {
                Home();
            }
        }

        // WaitAndPlay restarts on every call while this holds; the first to finish zeroes
        // timeScale, leaving the rest stalled on scaled time.
        if (scoreObjects >= 2)
        {
            StartCoroutine(WaitAndPlay());

            if (playedChance == 4)
            {
                renderer.enabled = false;
            }

            if (isShowGUI)
            {
                GUI.DrawTexture(new Rect(0, 0, 1024, 768), blackUI);
                GUI.DrawTexture(new Rect(272, 159, 479, 502), levelCleared);

                // Same 1% count-up as the score bar, this time from lastScore into lastScore2.
                float scoreStep = lastScore / 100;
                GUI.Label(new Rect(535, 375, 115, 25), string.Empty + (int)lastScore2, style2);
                GUI.Label(new Rect(535, 425, 115, 25), string.Empty + newHighScore, style2);
                if (oldHighScore < newHighScore)
                {
                    GUI.DrawTexture(new Rect(635, 405, 116, 58), NewText);
                }

                // An overshoot lasts one call before the else branch snaps back to lastScore.
                if (lastScore2 < lastScore)
                {
                    lastScore2 += scoreStep;
                }
                else
                {
                    lastScore2 = lastScore;
                }


                //image Star Level2
                GUI.DrawTexture(new Rect(373, 239, 270, 98), Star0);
                // Once counted up, plays used pick the stars: 0 or 1 give Star3, 2 gives Star2, 3
                // or more give Star1; Star0 itself is overwritten, so later calls draw the pick.
                if (lastScore2 == lastScore)
				{
					if (playedChance >= 0) 
					{
                        Star0 = Star3;

                    	if (playedChance >= 1)
                    	{
                        	Star0 = Star3;

                        	if (playedChance >= 2)
                        	{
                            	Star0 = Star2;

                            	if (playedChance >= 3)
                            	{
                            	    Star0 = Star1;

                            	    if (playedChance >= 4)
                            	    {
                            	        Star0 = Star0;
                            	    }
                            	}
                        	}
                    	}
					}
                    
                    // Stores playedChance itself, on every call once the count is done.
                    PlayerPrefs.SetInt("Level1 Stars", playedChance);
                    print("SET CHANCE 2: " + PlayerPrefs.GetInt("Level1 Stars"));
                }

                //homeButton
                if (GUI.Button(new Rect(378, 587, 72, 75), GUIContent.none, GUIStyle.none))
                {
                    Home();
                }
                if (GUI.Button(new Rect(480, 587, 72, 75), GUIContent.none, GUIStyle.none))
                {
                    ResetLevel();
                }
                if (GUI.Button(new Rect(582, 587, 72, 75), GUIContent.none, GUIStyle.none))
                {
                    // Loads Level2 by name; the button before it reloads whatever scene is
                    // current.
                    Application.LoadLevel("Level2");
                }
                if (GUI.Button(new Rect(342, 496, 340, 70), GUIContent.none, GUIStyle.none))
                {
                    print("Facebook");
                    Application.OpenURL("http://www.game-site.example");
                }
            }
        }

        // Fail panel: four or more plays used and not exactly two hits.
        if (playedChance >= 4 && scoreObjects != 2)
        {
            renderer.enabled = false;
            StartCoroutine(WaitAndPlay());
            if (isShowGUI)
            {
                GUI.DrawTexture(new Rect(0, 0, 1024, 768), blackUI);
                GUI.DrawTexture(new Rect(272, 15, 479, 646), levelFailed);

                if (oldHighScore < newHighScore)
                {
                    GUI.DrawTexture(new Rect(635, 405, 116, 58), NewText);
                }

                float scoreStep = lastScore / 100;
                GUI.Label(new Rect(535, 375, 115, 25), string.Empty + (int)lastScore2, style2);
                GUI.Label(new Rect(535, 425, 115, 25), string.Empty + newHighScore, style2);

                if (lastScore2 < lastScore)
                {
                    lastScore2 += scoreStep;
                }
                else
                {
                    lastScore2 = lastScore;
                }

                //image Star Level2
                GUI.DrawTexture(new Rect(373, 239, 270, 98), Star0);

                //homeButton
                if (GUI.Button(new Rect(430, 587, 72, 75), GUIContent.none, GUIStyle.none))
                {
                    Home();
                }
                if (GUI.Button(new Rect(533, 587, 72, 75), GUIContent.none, GUIStyle.none))
                {
                    ResetLevel();
                }
                // The wide lower button opens an external page, as on the cleared panel.
                if (GUI.Button(new Rect(342, 496, 340, 70), GUIContent.none, GUIStyle.none))
                {
                    print("Facebook");
                    Application.OpenURL("http://www.game-site.example");
                }
            }
        }

    }


    #endregion
}
