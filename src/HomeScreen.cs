/*
 * Draws the game's home screen with Unity's immediate-mode GUI, laid out on a fixed 1024x768
 * canvas that is scaled to the real screen. OnGUI runs several times per frame, once for each GUI
 * event, and all state lives in a few boolean flags that choose which panels are drawn: a settings
 * strip with sound and info buttons, a sharing menu, and a level-select grid. A full-screen
 * invisible button, processed last, opens level select when a click lands on no other button. The
 * grid reads progress from PlayerPrefs and lists a level only when the previous level's "Cleared"
 * key is 1. Picking a level stores its number under "Current Level" and loads the scene of the
 * same name.
 */
using UnityEngine;
public class HomeScreen : MonoBehaviour
{

    /// <summary>
    /// Drawn as the settings toggle in both states, so the same icon opens and closes the settings
    /// strip.
    /// </summary>
    public Texture2D settingIcon;
    public Texture2D settingSoundOn;
    public Texture2D settingSoundOff;
    public Texture2D moreIconUp;
    public Texture2D moreIconDown;
    /// <summary>
    /// Background drawn behind the sharing buttons while the menu is open; the buttons themselves
    /// have no content and sit over parts of this image.
    /// </summary>
    public Texture2D moreMenu;
    /// <summary>
    /// Shown at the same rectangle as the level-select panel, and closed by an invisible button at
    /// the same top-right corner.
    /// </summary>
    public Texture2D info;
    public Texture2D levelSelect;
    /// <summary>
    /// Drawn over the whole 1024x768 canvas before the level-select panel.
    /// </summary>
    public Texture2D blackUI;
    public Texture2D rateNow;
    /// <summary>
    /// Chosen from a level's stored "LevelN Stars" value: 1 gives star3, 2 gives star2, 3 or 4
    /// gives star1, and any other value gives this texture, including 0 when the key was never set.
    /// </summary>
    public Texture2D star0;
    public Texture2D star1;
    public Texture2D star2;
    public Texture2D star3;
    /// <summary>
    /// Overlay textures for levels 2 to 15, each drawn on top of the level-select panel only once
    /// the level before it is cleared; level 1 has no overlay field.
    /// </summary>
    public Texture2D level2;
    public Texture2D level3;
    public Texture2D level4;
    public Texture2D level5;
    public Texture2D level6;
    public Texture2D level7;
    public Texture2D level8;
    public Texture2D level9;
    public Texture2D level10;
    public Texture2D level11;
    public Texture2D level12;
    public Texture2D level13;
    public Texture2D level14;
    public Texture2D level15;
	
    const float ImpulseIncreaseValue = 12f;
	
	
    /// <summary>
    /// True while the settings strip is open; in that state the strip's own copy of the toggle
    /// button is drawn in place of the closed one.
    /// </summary>
    bool isSetting;
    /// <summary>
    /// True while the sharing menu is open; it follows the same pattern as isSetting, with an up
    /// icon to open and a down icon to close.
    /// </summary>
    bool isMore;
    /// <summary>
    /// When true, only the level-select overlay is drawn and the settings and sharing controls are
    /// skipped entirely.
    /// </summary>
    bool isLevelSelect;
    /// <summary>
    /// Only matters while isSetting is true, because the info panel is drawn inside the settings
    /// block; it is cleared when settings close or level select opens.
    /// </summary>
    bool isShowInfo;
    bool playAgain;
    /// <summary>
    /// Static, so it keeps its value when this scene is reloaded within the same run, matching
    /// AudioListener.volume, which is global and also survives scene loads.
    /// </summary>
    static bool isSoundOn = true;
    public static bool isHomeStarted = true;

    // Use this for initialization
    void Start()
    {
        // Time.timeScale is global and persists across scene loads, so it is set back to 1 here
        // whatever value the previous scene left.
        Time.timeScale = 1;
        // Instance flags start false anyway; this resets them each time the component starts.
        // isSoundOn is not touched, so the sound choice carries over.
        isSetting = isMore = isLevelSelect = isShowInfo = playAgain  = false;
       
    }


    // Update is called once per frame
    void Update()
    {
   
        
       
    }

    /// <summary>
    /// Runs once per GUI event (layout, repaint, mouse down and so on). A GUI.Button returns true
    /// only during the event that completes a click, so each branch below fires once per click, not
    /// once per frame.
    /// </summary>
    void OnGUI()
    {
        // Scales every Rect below from the 1024x768 reference to the actual screen. For example,
        // at 2048x1536 the scale is 2 on both axes, so Rect(25, 685, 69, 71) covers pixels 50 to
        // 188 across and 1370 to 1512 down; a different aspect ratio stretches the two axes
        // unequally.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1f * Screen.width / 1024, 1f * Screen.height / 768, 1f));

        // The whole home-screen layer, with settings, info and sharing, is hidden while level
        // select is open, so its buttons can't be clicked through the overlay.
        if (!isLevelSelect)
        {

           
            // Closed-state toggle. It is skipped once isSetting is true, and the open-state block
            // draws a button at the same rectangle, so exactly one toggle exists at that spot in
            // each state.
            if(!isSetting && GUI.Button(new Rect(25,685,69,71),settingIcon, GUIStyle.none))
            {
                isSetting = true;
               
            }

            // The setting flag may have been set by the button just above during this same event;
            // the click was used by that button, so the closing button below does not also fire.
            if (isSetting)
            {
                // Background strip for the settings controls. The sound-on and info buttons are
                // empty and rely on this image for their visuals.
                GUI.DrawTexture(new Rect(31, 524, 58, 222), settingSoundOn, ScaleMode.ScaleToFit);

                // Closes settings and also hides the info panel, because the info panel is drawn
                // only inside this block.
                if (GUI.Button(new Rect(25, 685, 69, 71), settingIcon, GUIStyle.none))
                {
                    isSetting = false;
                    isShowInfo = false;
                }

                // Invisible button over the info area of the strip.
                if(GUI.Button(new Rect(31, 613, 54, 58),GUIContent.none, GUIStyle.none))
                {
                    print("Information");
                    isShowInfo = true;
               
                }

                // The info panel shares the level-select panel's rectangle, and its close button
                // sits at the same corner as the level-select close button.
                if(isShowInfo)
                {
                     GUI.DrawTexture(new Rect(193, 150, 639, 381), info, ScaleMode.ScaleToFit);
                     // A 46x46 hit area at the panel's top-right corner, covering x 787 to 833
                     // against the panel's right edge at 832.
                     if (GUI.Button(new Rect(787, 150, 46, 46), GUIContent.none, GUIStyle.none))
                     {
                         isShowInfo = false;
                     }
                }

                // Mutes by zeroing the global listener volume. The button has no content; its look
                // comes from the settingSoundOn strip drawn above.
                if (isSoundOn && GUI.Button(new Rect(31, 548, 54, 58),GUIContent.none, GUIStyle.none))
                {
                    isSoundOn = false;
                    AudioListener.volume = 0;
                }

                // Visible only while muted and drawn with its own texture over the strip. Its
                // rectangle is shifted one pixel and sized 57x54 instead of 54x58, so the hit area
                // differs slightly from the mute button's.
                if (!isSoundOn && GUI.Button(new Rect(32, 548, 57, 54), settingSoundOff, GUIStyle.none))
                {
                    AudioListener.volume = 1;
                    isSoundOn = true;
                }
            }

            // The sharing menu's toggle mirrors the settings toggle: the up icon opens it and the
            // down icon, drawn at the same rectangle, closes it.
            if(!isMore && GUI.Button(new Rect(934, 685, 69, 72), moreIconUp, GUIStyle.none))
            {
                isMore = true;
            }

            // The four sharing buttons below are invisible hit areas stacked down the menu image.
            // Each opens a share page in the browser through Application.OpenURL and leaves the
            // menu open.
            if (isMore)
            {
                GUI.DrawTexture(new Rect(940, 404, 58, 333), moreMenu,ScaleMode.ScaleToFit);
                // Once opened, the menu stays open until this button is pressed; opening level
                // select only hides it, and it reappears when level select closes.
                if (GUI.Button(new Rect(934, 685, 69, 72), moreIconDown, GUIStyle.none))
                {
                    isMore = false;
                }

                // Top entry of the sharing stack, with hit areas at y 427, 486, 548 and 612.
                if (GUI.Button(new Rect(940, 427, 60, 44), GUIContent.none, GUIStyle.none))
                {
                    print("Pinterest");
                    Application.OpenURL("https://pinterest.com/pin/create/button/?url=https://play.google.com/store/apps/details?id=com.example.CrazyBall&media=&description=Try%20this%20Awesome%20game:");
                }

                if (GUI.Button(new Rect(940, 486, 60, 50), GUIContent.none, GUIStyle.none))
                {
                    print("Google Plus");
                    Application.OpenURL("https://plus.google.com/share?url=https://play.google.com/store/apps/details?id=com.example.CrazyBall");
                }

                if (GUI.Button(new Rect(940, 548, 60, 55), GUIContent.none, GUIStyle.none))
                {
                    print("Twitter");
                    Application.OpenURL("https://twitter.com/home?status=Try%20this%20awesome%20game%20at:%20https://play.google.com/store/apps/details?id=com.example.CrazyBall");
                }

                if (GUI.Button(new Rect(940, 612, 60, 55), GUIContent.none, GUIStyle.none))
                {
                    print("Facebook");
                    Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.CrazyBall");
                }
            }


            
        }

        // A separate if instead of an else, so that a close click inside the first block could
        // hide this overlay in the same event; in practice no code above changes isLevelSelect.
        if(isLevelSelect)
        {
            // Dims the whole canvas and then draws the panel, so anything drawn after it, the grid
            // overlays and badges, appears on top.
            GUI.DrawTexture(new Rect(0, 0, 1024, 768), blackUI, ScaleMode.ScaleToFit);
            GUI.DrawTexture(new Rect(193, 150, 639, 381), levelSelect, ScaleMode.ScaleToFit);
            
            // Closes the overlay. The full-screen button at the end of OnGUI ignores clicks while
            // level select is open, so it can't reopen it in the same event.
            if (GUI.Button(new Rect(787, 150, 46, 46), GUIContent.none, GUIStyle.none))
            {
                isLevelSelect = false;
                print("LEVEL SELECT CLOSE");
            }
            // Each level repeats the same lookup: it reads "LevelN Stars" and maps 1 to star3, 2
            // to star2, 3 or 4 to star1, and anything else, such as an unset key (0) or 5, to
            // star0.
            Texture2D level1Stars;
            if(PlayerPrefs.GetInt("Level1 Stars") == 1)
            {
                level1Stars = star3;
            }
            else if (PlayerPrefs.GetInt("Level1 Stars") == 2)
            {
                level1Stars = star2;
            }
            else if (PlayerPrefs.GetInt("Level1 Stars") == 3 || PlayerPrefs.GetInt("Level1 Stars") == 4)
            {
                level1Stars = star1;
            }
            else 
                level1Stars = star0;

            // The star badge sits 18 units right of and 60 below the level button's top-left
            // corner; the later rows use about 62 and 60.
            GUI.DrawTexture(new Rect(266, 240, 53, 16), level1Stars, ScaleMode.ScaleToFit);

            //LEVEL1
            if(GUI.Button(new Rect(248, 180, 90, 90), GUIContent.none, GUIStyle.none))
            {
                // The scene switch does not stop this method, so the print and the "Current Level"
                // write below still run in this same pass.
                Application.LoadLevel("Level1");
                print("LEVEL 1");
                // Stores the chosen level number for other scenes to read; it is written only when
                // a level is picked from this grid.
                PlayerPrefs.SetInt("Current Level", 1);
            }

            // Level 2 is unlocked only when "Level1Cleared" is exactly 1; any other value,
            // including the default 0 for a missing key, hides its overlay, badge and button.
            // Levels 3 to 15 follow the same chain.
            if(PlayerPrefs.GetInt("Level1Cleared") == 1)
            {
                // The overlay is drawn only when unlocked, so a locked level shows whatever the
                // levelSelect panel shows at that spot and has no clickable button.
                GUI.DrawTexture(new Rect(359, 169, 109, 115), level2, ScaleMode.ScaleToFit);

                // Same star mapping as level 1, read from "Level2 Stars".
                Texture2D level2Stars ;
                if (PlayerPrefs.GetInt("Level2 Stars") == 1)
                {
                    level2Stars = star3;
                }
                else if (PlayerPrefs.GetInt("Level2 Stars") == 2)
                {
                    level2Stars = star2;
                }
                else if (PlayerPrefs.GetInt("Level2 Stars") == 3 || PlayerPrefs.GetInt("Level2 Stars") == 4)
                {
                    level2Stars = star1;
                }
                else
                    level2Stars = star0;

                // Badge positions follow the button columns, with x 266, 378, 486, 598 and 704 for
                // button x 248, 360, 467, 580 and 685.
                GUI.DrawTexture(new Rect(378, 240, 53, 16), level2Stars, ScaleMode.ScaleToFit);

                //LEVEL2
                if (GUI.Button(new Rect(360, 180, 90, 90), GUIContent.none, GUIStyle.none))
                {
                    Application.LoadLevel("Level2");
                    print("LEVEL 2");
                    PlayerPrefs.SetInt("Current Level", 2);
                }
            }

            // Unlocking checks only the previous level's flag, so, for example, "Level2Cleared" =
            // 1 shows level 3 even if "Level1Cleared" is not 1 and level 2 stays hidden.
            if (PlayerPrefs.GetInt("Level2Cleared") == 1)
            {
                GUI.DrawTexture(new Rect(467, 169, 113, 115), level3, ScaleMode.ScaleToFit);

                Texture2D level3Stars;
                if (PlayerPrefs.GetInt("Level3 Stars") == 1)
                {
                    level3Stars = star3;
                }
                else if (PlayerPrefs.GetInt("Level3 Stars") == 2)
                {
                    level3Stars = star2;
                }
                else if (PlayerPrefs.GetInt("Level3 Stars") == 3 || PlayerPrefs.GetInt("Level3 Stars") == 4)
                {
                    level3Stars = star1;
                }
                else
                    level3Stars = star0;

                GUI.DrawTexture(new Rect(486, 240, 53, 16), level3Stars, ScaleMode.ScaleToFit);

                //LEVEL3
                if (GUI.Button(new Rect(467, 180, 90, 90), GUIContent.none, GUIStyle.none))
                {
                    Application.LoadLevel("Level3");
                    print("LEVEL 3");
                    PlayerPrefs.SetInt("Current Level", 3);
                }
            }

            if(PlayerPrefs.GetInt("Level3Cleared") == 1)
            {
                GUI.DrawTexture(new Rect(579, 169, 107, 115), level4, ScaleMode.ScaleToFit);

                Texture2D level4Stars;
                if (PlayerPrefs.GetInt("Level4 Stars") == 1)
                {
                    level4Stars = star3;
                }
                else if (PlayerPrefs.GetInt("Level4 Stars") == 2)
                {
                    level4Stars = star2;
                }
                else if (PlayerPrefs.GetInt("Level4 Stars") == 3 || PlayerPrefs.GetInt("Level4 Stars") == 4)
                {
                    level4Stars = star1;
                }
                else
                    level4Stars = star0;

                GUI.DrawTexture(new Rect(598, 240, 53, 16), level4Stars, ScaleMode.ScaleToFit);

                //LEVEL4
                if (GUI.Button(new Rect(580, 180, 90, 90), GUIContent.none, GUIStyle.none))
                {
                    Application.LoadLevel("Level4");
                    print("LEVEL 4");
                    PlayerPrefs.SetInt("Current Level", 4);
                }
            }

            if (PlayerPrefs.GetInt("Level4Cleared") == 1)
            {
                GUI.DrawTexture(new Rect(685, 169, 88, 115), level5, ScaleMode.ScaleToFit);

                Texture2D level5Stars;
                if (PlayerPrefs.GetInt("Level5 Stars") == 1)
                {
                    level5Stars = star3;
                }
                else if (PlayerPrefs.GetInt("Level5 Stars") == 2)
                {
                    level5Stars = star2;
                }
                else if (PlayerPrefs.GetInt("Level5 Stars") == 3 || PlayerPrefs.GetInt("Level5 Stars") == 4)
                {
                    level5Stars = star1;
                }
                else
                    level5Stars = star0;

                GUI.DrawTexture(new Rect(704, 240, 53, 16), level5Stars, ScaleMode.ScaleToFit);

                //LEVEL5
                if (GUI.Button(new Rect(685, 180, 90, 90), GUIContent.none, GUIStyle.none))
                {
                    Application.LoadLevel("Level5");
                    print("LEVEL 5");
                    PlayerPrefs.SetInt("Current Level", 5);
                }
            }

            if(PlayerPrefs.GetInt("Level5Cleared") == 1)
            {
                // Start of the second row: buttons move to y 296 and badges to y 358, reusing the
                // first row's x columns.
                GUI.DrawTexture(new Rect(248, 283, 112, 116), level6, ScaleMode.ScaleToFit);

                Texture2D level6Stars;
                if (PlayerPrefs.GetInt("Level6 Stars") == 1)
                {
                    level6Stars = star3;
                }
                else if (PlayerPrefs.GetInt("Level6 Stars") == 2)
                {
                    level6Stars = star2;
                }
                else if (PlayerPrefs.GetInt("Level6 Stars") == 3 || PlayerPrefs.GetInt("Level6 Stars") == 4)
                {
                    level6Stars = star1;
                }
                else
                    level6Stars = star0;

                GUI.DrawTexture(new Rect(266, 358, 53, 16), level6Stars, ScaleMode.ScaleToFit);

                //LEVEL6
                if (GUI.Button(new Rect(248, 296, 90, 90), GUIContent.none, GUIStyle.none))
                {
                    Application.LoadLevel("Level6");
                    print("LEVEL 6");
                    PlayerPrefs.SetInt("Current Level", 6);
                }
            }

            if (PlayerPrefs.GetInt("Level6Cleared") == 1)
            {
                GUI.DrawTexture(new Rect(359, 283, 108, 116), level7, ScaleMode.ScaleToFit);

                Texture2D level7Stars;
                if (PlayerPrefs.GetInt("Level7 Stars") == 1)
                {
                    level7Stars = star3;
                }
                else if (PlayerPrefs.GetInt("Level7 Stars") == 2)
                {
                    level7Stars = star2;
                }
                else if (PlayerPrefs.GetInt("Level7 Stars") == 3 || PlayerPrefs.GetInt("Level7 Stars") == 4)
                {
                    level7Stars = star1;
                }
                else
                    level7Stars = star0;

                GUI.DrawTexture(new Rect(378, 358, 53, 16), level7Stars, ScaleMode.ScaleToFit);

                //LEVEL7
                if (GUI.Button(new Rect(360, 296, 90, 90), GUIContent.none, GUIStyle.none))
                {
                    Application.LoadLevel("Level7");
                    print("LEVEL 7");
                    PlayerPrefs.SetInt("Current Level", 7);
                }
            }

            if (PlayerPrefs.GetInt("Level7Cleared") == 1)
            {
                GUI.DrawTexture(new Rect(467, 283, 113, 116), level8, ScaleMode.ScaleToFit);

                Texture2D level8Stars;
                if (PlayerPrefs.GetInt("Level8 Stars") == 1)
                {
                    level8Stars = star3;
                }
                else if (PlayerPrefs.GetInt("Level8 Stars") == 2)
                {
                    level8Stars = star2;
                }
                else if (PlayerPrefs.GetInt("Level8 Stars") == 3 || PlayerPrefs.GetInt("Level8 Stars") == 4)
                {
                    level8Stars = star1;
                }
                else
                    level8Stars = star0;

                GUI.DrawTexture(new Rect(486, 358, 53, 16), level8Stars, ScaleMode.ScaleToFit);

                //LEVEL8
                if (GUI.Button(new Rect(467, 296, 90, 90), GUIContent.none, GUIStyle.none))
                {
                    Application.LoadLevel("Level8");
                    print("LEVEL 8");
                    PlayerPrefs.SetInt("Current Level", 8);
                }
            }

            if(PlayerPrefs.GetInt("Level8Cleared") == 1)
            {
                GUI.DrawTexture(new Rect(579, 283, 107, 116), level9, ScaleMode.ScaleToFit);

                Texture2D level9Stars;
                if (PlayerPrefs.GetInt("Level9 Stars") == 1)
                {
                    level9Stars = star3;
                }
                else if (PlayerPrefs.GetInt("Level9 Stars") == 2)
                {
                    level9Stars = star2;
                }
                else if (PlayerPrefs.GetInt("Level9 Stars") == 3 || PlayerPrefs.GetInt("Level9 Stars") == 4)
                {
                    level9Stars = star1;
                }
                else
                    level9Stars = star0;

                GUI.DrawTexture(new Rect(598, 358, 53, 16), level9Stars, ScaleMode.ScaleToFit);

                //LEVEL9
                if (GUI.Button(new Rect(580, 296, 90, 90), GUIContent.none, GUIStyle.none))
                {
                    Application.LoadLevel("Level9");
                    print("LEVEL 9");
                    PlayerPrefs.SetInt("Current Level", 9);
                }
            }

            if (PlayerPrefs.GetInt("Level9Cleared") == 1)
            {
                GUI.DrawTexture(new Rect(685, 283, 87, 116), level10, ScaleMode.ScaleToFit);

                Texture2D level10Stars;
                if (PlayerPrefs.GetInt("Level10 Stars") == 1)
                {
                    level10Stars = star3;
                }
                else if (PlayerPrefs.GetInt("Level10 Stars") == 2)
                {
                    level10Stars = star2;
                }
                else if (PlayerPrefs.GetInt("Level10 Stars") == 3 || PlayerPrefs.GetInt("Level10 Stars") == 4)
                {
                    level10Stars = star1;
                }
                else
                    level10Stars = star0;

                GUI.DrawTexture(new Rect(704, 358, 53, 16), level10Stars, ScaleMode.ScaleToFit);

                //LEVEL10
                if (GUI.Button(new Rect(685, 296, 90, 90), GUIContent.none, GUIStyle.none))
                {
                    Application.LoadLevel("Level10");
                    print("LEVEL 10");
                    PlayerPrefs.SetInt("Current Level", 10);
                }
            }

            if(PlayerPrefs.GetInt("Level10Cleared") == 1)
            {
                // Start of the third row: buttons at y 410 and badges at y 470.
                GUI.DrawTexture(new Rect(248, 398, 112, 105), level11, ScaleMode.ScaleToFit);

                Texture2D level11Stars;
                if (PlayerPrefs.GetInt("Level11 Stars") == 1)
                {
                    level11Stars = star3;
                }
                else if (PlayerPrefs.GetInt("Level11 Stars") == 2)
                {
                    level11Stars = star2;
                }
                else if (PlayerPrefs.GetInt("Level11 Stars") == 3 || PlayerPrefs.GetInt("Level11 Stars") == 4)
                {
                    level11Stars = star1;
                }
                else
                    level11Stars = star0;

                GUI.DrawTexture(new Rect(266, 470, 53, 16), level11Stars, ScaleMode.ScaleToFit);

                //LEVEL11
                if (GUI.Button(new Rect(248, 410, 90, 90), GUIContent.none, GUIStyle.none))
                {
                    Application.LoadLevel("Level11");
                    print("LEVEL 11");
                    PlayerPrefs.SetInt("Current Level", 11);
                }
            }
            if (PlayerPrefs.GetInt("Level11Cleared") == 1)
            {
                GUI.DrawTexture(new Rect(359, 398, 108, 105), level12, ScaleMode.ScaleToFit);

                Texture2D level12Stars;
                if (PlayerPrefs.GetInt("Level12 Stars") == 1)
                {
                    level12Stars = star3;
                }
                else if (PlayerPrefs.GetInt("Level12 Stars") == 2)
                {
                    level12Stars = star2;
                }
                else if (PlayerPrefs.GetInt("Level12 Stars") == 3 || PlayerPrefs.GetInt("Level12 Stars") == 4)
                {
                    level12Stars = star1;
                }
                else
                    level12Stars = star0;

                GUI.DrawTexture(new Rect(378, 470, 53, 16), level12Stars, ScaleMode.ScaleToFit);

                //LEVEL12
                if (GUI.Button(new Rect(360, 410, 90, 90), GUIContent.none, GUIStyle.none))
                {
                    Application.LoadLevel("Level12");
                    print("LEVEL 12");
                    PlayerPrefs.SetInt("Current Level", 12);
                }
            }

            if (PlayerPrefs.GetInt("Level12Cleared") == 1)
            {
                GUI.DrawTexture(new Rect(467, 398, 113, 105), level13, ScaleMode.ScaleToFit);

                Texture2D level13Stars;
                if (PlayerPrefs.GetInt("Level13 Stars") == 1)
                {
                    level13Stars = star3;
                }
                else if (PlayerPrefs.GetInt("Level13 Stars") == 2)
                {
                    level13Stars = star2;
                }
                else if (PlayerPrefs.GetInt("Level13 Stars") == 3 || PlayerPrefs.GetInt("Level13 Stars") == 4)
                {
                    level13Stars = star1;
                }
                else
                    level13Stars = star0;

                GUI.DrawTexture(new Rect(486, 470, 53, 16), level13Stars, ScaleMode.ScaleToFit);

                //LEVEL13
                if (GUI.Button(new Rect(467, 410, 90, 90), GUIContent.none, GUIStyle.none))
                {
                    Application.LoadLevel("Level13");
                    print("LEVEL 13");
                    PlayerPrefs.SetInt("Current Level", 13);
                }
            }

            if(PlayerPrefs.GetInt("Level13Cleared") == 1)
            {
                GUI.DrawTexture(new Rect(579, 398, 107, 105), level14, ScaleMode.ScaleToFit);

                Texture2D level14Stars;
                if (PlayerPrefs.GetInt("Level14 Stars") == 1)
                {
                    level14Stars = star3;
                }
                else if (PlayerPrefs.GetInt("Level14 Stars") == 2)
                {
                    level14Stars = star2;
                }
                else if (PlayerPrefs.GetInt("Level14 Stars") == 3 || PlayerPrefs.GetInt("Level14 Stars") == 4)
                {
                    level14Stars = star1;
                }
                else
                    level14Stars = star0;

                GUI.DrawTexture(new Rect(598, 470, 53, 16), level14Stars, ScaleMode.ScaleToFit);

                //LEVEL14
                if (GUI.Button(new Rect(580, 410, 90, 90), GUIContent.none, GUIStyle.none))
                {
                    Application.LoadLevel("Level14");
                    print("LEVEL 14");
                    PlayerPrefs.SetInt("Current Level", 14);
                }
            }

            // Last cell of the grid. No code here reads "Level15Cleared", so nothing beyond level
            // 15 is shown.
            if (PlayerPrefs.GetInt("Level14Cleared") == 1)
            {
                GUI.DrawTexture(new Rect(685, 398, 87, 105), level15, ScaleMode.ScaleToFit);

                Texture2D level15Stars;
                if (PlayerPrefs.GetInt("Level15 Stars") == 1)
                {
                    level15Stars = star3;
                }
                else if (PlayerPrefs.GetInt("Level15 Stars") == 2)
                {
                    level15Stars = star2;
                }
                else if (PlayerPrefs.GetInt("Level15 Stars") == 3 || PlayerPrefs.GetInt("Level15 Stars") == 4)
                {
                    level15Stars = star1;
                }
                else
                    level15Stars = star0;

                GUI.DrawTexture(new Rect(704, 470, 53, 16), level15Stars, ScaleMode.ScaleToFit);

                //LEVEL15
                if (GUI.Button(new Rect(685, 410, 90, 90), GUIContent.none, GUIStyle.none))
                {
                    Application.LoadLevel("Level15");
                    print("LEVEL 15");
                    PlayerPrefs.SetInt("Current Level", 15);
                }
            }
            
        }


        // Covers the whole canvas and is processed after every other control, so it reacts only to
        // clicks that no earlier button took, such as the empty parts of the home screen or of an
        // open panel's image.
        if(GUI.Button( new Rect(0,0,1024,768),GUIContent.none,GUIStyle.none))
        {
            
            // The guard makes this a no-op while level select is open, so clicks on the overlay's
            // empty areas don't change state; opening it also hides the info panel so that panel
            // doesn't return when level select closes.
            if(!isLevelSelect)
            {
                isLevelSelect = true;
                isShowInfo = false;
                print("LEVEL SELECT");
            }
           
        }


        


    }
}
