/*
 * Runs the pause menu and the player's settings for this level. Start records this level as the
 * last one reached and restores volume, quality, resolution and the three camera effects from
 * PlayerPrefs. It also picks a loading tip and posts the first objective. Update watches the pause
 * key and freezes or resumes time, audio and cursor from showPauseMenu. OnGUI draws whichever page
 * the PauseMenu and PauseMenuOptions flags select and writes any change back to PlayerPrefs at
 * once. Start and the options pages use the same PlayerPrefs keys and string values, so the two
 * must be kept in step.
 */
using UnityEngine;

public class Level5Manager : MonoBehaviour
{
    /// <summary>
    /// Camera object that must carry CameraMotionBlur, SunShafts and Bloom components. Start and
    /// the graphics page look these up by type name and switch them on or off.
    /// </summary>
    public GameObject myFPSCam;
    public AudioClip newObjectiveSound;

    /// <summary>
    /// Master pause switch. Update reads it every frame to set time scale, audio pause and cursor,
    /// and OnGUI draws nothing unless it is true.
    /// </summary>
    public bool showPauseMenu = false;
    /// <summary>
    /// Selects the main pause page, while the options flags select the other pages. Every page
    /// switch below clears the other flags, so at most one page flag is set at a time.
    /// </summary>
    public bool PauseMenu = false;
    public bool PauseMenuOptionsAudio = false;
    public bool PauseMenuOptionsGraphics = false;
    public bool PauseMenuOptionsControls = false;
    public Texture nightshadowsLogo;
    public GUISkin customGUI;

    /// <summary>
    /// Shown at the bottom of the main pause page and set once in Start.
    /// </summary>
    public string currentObjective = "";
    
    /// <summary>
    /// Random hint index from 0 to 3, chosen in Start and turned into tipString for the loading
    /// screen drawn on leaving to the main menu.
    /// </summary>
    public int tipIndex = 0;
    public string tipString = "";
    public Texture backIMG;
    public Texture myLogo;

    /// <summary>
    /// Gates drawing only. Update still freezes the game on the pause key when this is false; the
    /// menu just isn't drawn.
    /// </summary>
    public bool canPause = true;

    public void Start()
    {
        // Marks this level as the last one reached and sets the unlock flag. Save writes both to
        // disk at once instead of waiting for the application to quit.
        PlayerPrefs.SetString("lastLvl", "lvl5");
		PlayerPrefs.SetString("LvlAwayUnlock", "true");
		PlayerPrefs.Save();
		
        // Restores master volume, with full volume 1.0 as the default when nothing is stored.
        AudioListener.volume = PlayerPrefs.GetFloat("Volume", 1.0f);

        // Maps the stored quality name to a Unity quality level, using the lowercase names the
        // options page writes. An unknown name matches no branch and leaves the current level as
        // it is, and the default 'good' selects QualityLevel.Good.
        string qualityLevel = PlayerPrefs.GetString("Quality", "good");
        if (qualityLevel == "fastest") QualitySettings.currentLevel = QualityLevel.Fastest;
        if (qualityLevel == "fast") QualitySettings.currentLevel = QualityLevel.Fast;
        if (qualityLevel == "simple") QualitySettings.currentLevel = QualityLevel.Simple;
        if (qualityLevel == "good") QualitySettings.currentLevel = QualityLevel.Good;
        if (qualityLevel == "beautiful") QualitySettings.currentLevel = QualityLevel.Beautiful;
        if (qualityLevel == "fantastic") QualitySettings.currentLevel = QualityLevel.Fantastic;

        // The default is the current size written as 'WIDTHxHEIGHT'. With nothing stored, the
        // resolution changes only if the current size is one of the six listed. A stored
        // '1366x768' calls SetResolution(1366, 768, true), and every branch sets fullscreen.
        string screenResolution = PlayerPrefs.GetString("ScreenResolution", Screen.width + "x" + Screen.height);
        if (screenResolution == "800x600") Screen.SetResolution(800, 600, true);
        if (screenResolution == "1024x768") Screen.SetResolution(1024, 768, true);
        if (screenResolution == "1280x800") Screen.SetResolution(1280, 800, true);
        if (screenResolution == "1280x1024") Screen.SetResolution(1280, 1024, true);
        if (screenResolution == "1366x768") Screen.SetResolution(1366, 768, true);
        if (screenResolution == "1920x1080") Screen.SetResolution(1920, 1080, true);

        // Effect toggles are stored as the strings 'true' or 'false' and default to 'true'. Any
        // value other than exactly 'true' disables the effect.
        string EffectMB = PlayerPrefs.GetString("ActiveMotionBlur", "true");
        string EffectSS = PlayerPrefs.GetString("ActiveSunShafts", "true");
        string EffectB = PlayerPrefs.GetString("ActiveBloom", "true");

        if (EffectMB == "true")
        {
            // myFPSCam must have this component. If it is missing, GetComponent returns null and
            // setting enabled on the next line throws.
            CameraMotionBlur myCameraMotionBlurScript = (CameraMotionBlur)myFPSCam.GetComponent("CameraMotionBlur");
            myCameraMotionBlurScript.enabled = true;
        }
        else
        {
            CameraMotionBlur myCameraMotionBlurScript = (CameraMotionBlur)myFPSCam.GetComponent("CameraMotionBlur");
            myCameraMotionBlurScript.enabled = false;
        }

        if (EffectSS == "true")
        {
            SunShafts mySunShaftsScript = (SunShafts)myFPSCam.GetComponent("SunShafts");
            mySunShaftsScript.enabled = true;
        }
        else
        {
            SunShafts mySunShaftsScript = (SunShafts)myFPSCam.GetComponent("SunShafts");
            mySunShaftsScript.enabled = false;
        }

        if (EffectB == "true")
        {
            Bloom myBloomScript = (Bloom)myFPSCam.GetComponent("Bloom");
            myBloomScript.enabled = true;
        }
        else
        {
            Bloom myBloomScript = (Bloom)myFPSCam.GetComponent("Bloom");
            myBloomScript.enabled = false;
        }

        // Random.Range with int arguments excludes the upper bound, so the index is 0, 1, 2 or 3
        // and exactly one hint below is picked.
        tipIndex = Random.Range(0, 4);
        if (tipIndex == 0) tipString = "Hint: Avoid looking SlenderMan too long or he will kill you.";
        if (tipIndex == 1) tipString = "Hint: The 8 are pages which are randomly placed in the level 'alone'";
        if (tipIndex == 2) tipString = "Hint: Extras are hidden in levels, finding it will give you informations about the case";
        if (tipIndex == 3) tipString = "Hint: The Slenderman was created by Victor Surge for an horror photo contest !";

        // The same objective text goes to currentObjective for the pause page and to the
        // notifier's gText. gText has to be set before UpdateObjective is called.
        currentObjective = "Find a car to drive away";

        GameJoltAPIManager myGJScript = (GameJoltAPIManager)GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager));
        // Both lookups need scene objects with these exact names, because GameObject.Find returns
        // null when no object matches.
        NewObjectiveLvl0 myObjectiveScript = (NewObjectiveLvl0)GameObject.Find("ObjectiveNotificator").GetComponent(typeof(NewObjectiveLvl0));
        myObjectiveScript.gText = "Find a car to drive away";
        myObjectiveScript.UpdateObjective();
    }

    public void Update()
    {
        // The input manager is found by name every frame. It converts the PauseKey string from
        // PlayerPrefs into a KeyCode for GetKeyDown.
        myInputs myInputsScript = (myInputs)GameObject.Find("InputManager").GetComponent(typeof(myInputs));

        if (Input.GetKeyDown(myInputsScript.GetStringKeyToKeyCode(PlayerPrefs.GetString("PauseKey"))))
        {
            // Toggling also sets PauseMenu to match and clears every options page. The menu
            // therefore always opens on the main pause page, and closing it leaves no page
            // selected.
            showPauseMenu = !showPauseMenu;
            PauseMenu = showPauseMenu;
            PauseMenuOptionsAudio = false;
            PauseMenuOptionsGraphics = false;
            PauseMenuOptionsControls = false;
        }

        // Applied every frame, not only on a toggle, so a click in OnGUI that clears showPauseMenu
        // takes effect on the next Update. Time scale 0 stops scaled time, the cursor is freed for
        // the menu, and all audio is paused.
        if (showPauseMenu)
        {
            Time.timeScale = 0;
            Screen.lockCursor = false;
            Screen.showCursor = true;
            AudioListener.pause = true;
        }
        else
        {
            // Unpaused state: normal time, cursor locked and hidden, audio running.
            Time.timeScale = 1;
            Screen.lockCursor = true;
            Screen.showCursor = false;
            AudioListener.pause = false;
        } 

    }

    public void OnGUI()
    {
        // Applies the custom skin before any control is drawn in this pass.
        GUI.skin = customGUI;

	    // Nothing is drawn unless the game is paused and canPause allows it. The page flags below
	    // then decide which page appears.
	    if (showPauseMenu && canPause)
        {
            //pause menu
            if (PauseMenu)
            {
                GUI.Box(new Rect(Screen.width, Screen.height, 0, 0), string.Empty);
                // Centred logo: a 600-wide rect starting 300 left of centre. On a 1280-wide screen
                // it starts at x = 340.
                GUI.DrawTexture(new Rect((Screen.width / 2) - 300, 20, 600, 100), nightshadowsLogo);
                GUI.Label(new Rect(30, (Screen.height - 50), Screen.width - 60, 30), currentObjective);

                if (GUI.Button(new Rect((Screen.width / 2) - 100, 150, 200, 30), "Continue"))
                {
                    // Only the flags are cleared here. The next Update sees showPauseMenu false
                    // and restores time scale, cursor lock and audio.
                    showPauseMenu = false;
                    PauseMenu = false;
                }

                if (GUI.Button(new Rect((Screen.width / 2) - 125, 190, 270, 30), "Back to main menu"))
                {
                    // The loading screen, with the tip picked in Start, is drawn in the same OnGUI
                    // pass as the click. The asynchronous load of MainMenu starts after that.
                    Screen.lockCursor = true;
                    showPauseMenu = false;
                    GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), backIMG);
                    GUI.DrawTexture(new Rect(20, 20, 256, 128), myLogo);
                    GUI.Label(new Rect(50, (Screen.height - 100), Screen.width - 50, 35), "loading...");
                    GUI.Label(new Rect(50, (Screen.height - 50), Screen.width - 50, 35), tipString);
                    Application.LoadLevelAsync("MainMenu");
                }

                if (GUI.Button(new Rect((Screen.width / 2) - 100, 230, 200, 30), "Options"))
                {
                    // Options opens on the audio/general page, not the graphics page.
                    PauseMenuOptionsAudio = true;
                    PauseMenu = false;
                }

                if (GUI.Button(new Rect((Screen.width / 2) - 100, 270, 200, 30), "Achievements"))
                {
                    // Achievements and login pass control to the API manager, found by name when
                    // the button is clicked. The game stays paused meanwhile.
                    GameJoltAPIManager myGJScript = (GameJoltAPIManager)GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager));
                    myGJScript.ShowTrophiesWindow();
                }

                if (GUI.Button(new Rect((Screen.width / 2) - 135, 340, 270, 30), "Login to GameJolt"))
                {
                    GameJoltAPIManager myGJScript = (GameJoltAPIManager)GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager));
                    myGJScript.ShowLoginWindow(true);
                }

                if (GUI.Button(new Rect((Screen.width / 2) - 100, 380, 200, 30), "Exit"))
                {
                    // Application.Quit has no effect when running inside the Unity editor.
                    Application.Quit();
                }
            }


            //Audio
            if (PauseMenuOptionsAudio)
            {
                // 500x500 panel centred on screen, starting 250 left of and 250 above the centre.
                GUI.Box(new Rect((Screen.width / 2) - 250, (Screen.height / 2) - 250, 500, 500), string.Empty);

                // Back clears every options flag and returns to the main pause page.
                if (GUI.Button(new Rect((Screen.width / 2) - 240, (Screen.height / 2) - 240, 150, 30), "< Back"))
                {
                    PauseMenuOptionsAudio = false;
                    PauseMenuOptionsGraphics = false;
                    PauseMenuOptionsControls = false;
                    PauseMenu = true;
                }

                // General and Graphics switch tabs by setting exactly one options flag. The same
                // pair of buttons appears on the graphics page, so the user can move either way.
                if (GUI.Button(new Rect((Screen.width / 2) - 225, (Screen.height / 2) - 200, 150, 30), "General"))
                {
                    PauseMenuOptionsAudio = true;
                    PauseMenuOptionsGraphics = false;
                    PauseMenuOptionsControls = false;
                }
                if (GUI.Button(new Rect((Screen.width / 2) - 115, (Screen.height / 2) - 200, 200, 30), "Graphics"))
                {
                    PauseMenuOptionsAudio = false;
                    PauseMenuOptionsGraphics = true;
                    PauseMenuOptionsControls = false;
                }

                GUI.Label(new Rect((Screen.width / 2) - 210, (Screen.height / 2) - 140, 100, 30), "Sound");
                // Volume runs from 0 to 1. It is applied to AudioListener, then written and saved
                // to PlayerPrefs on every OnGUI pass while this page is shown, whether or not the
                // slider moved.
                AudioListener.volume = GUI.HorizontalSlider(new Rect((Screen.width / 2) - 130, (Screen.height / 2) - 140, 150, 30), AudioListener.volume, 0, 1);
                PlayerPrefs.SetFloat("Volume", AudioListener.volume);
                PlayerPrefs.Save();

                GUI.Label(new Rect((Screen.width / 2) - 210, (Screen.height / 2) - 100, 200, 30), "Quality Level");
                // Each quality button applies a level and stores the lowercase name that Start
                // reads back. From 'Good' upward the labels sit one step below the level names:
                // 'Good' sets Simple and stores 'simple', 'Great' sets Good, and 'High' sets
                // Beautiful.
                if (GUI.Button(new Rect((Screen.width / 2) - 210, (Screen.height / 2) - 60, 150, 30), "Lowest"))
                {
                    QualitySettings.currentLevel = QualityLevel.Fastest;
                    PlayerPrefs.SetString("Quality", "fastest");
                    PlayerPrefs.Save();
                }
                if (GUI.Button(new Rect((Screen.width / 2) - 50, (Screen.height / 2) - 60, 110, 30), "Low"))
                {
                    QualitySettings.currentLevel = QualityLevel.Fast;
                    PlayerPrefs.SetString("Quality", "fast");
                    PlayerPrefs.Save();
                }
                if (GUI.Button(new Rect((Screen.width / 2) + 70, (Screen.height / 2) - 60, 120, 30), "Good"))
                {
                    QualitySettings.currentLevel = QualityLevel.Simple;
                    PlayerPrefs.SetString("Quality", "simple");
                    PlayerPrefs.Save();
                }
                if (GUI.Button(new Rect((Screen.width / 2) - 210, (Screen.height / 2) - 30, 110, 30), "Great"))
                {
                    QualitySettings.currentLevel = QualityLevel.Good;
                    PlayerPrefs.SetString("Quality", "good");
                    PlayerPrefs.Save();
                }
                if (GUI.Button(new Rect((Screen.width / 2) - 90, (Screen.height / 2) - 30, 110, 30), "High"))
                {
                    QualitySettings.currentLevel = QualityLevel.Beautiful;
                    PlayerPrefs.SetString("Quality", "beautiful");
                    PlayerPrefs.Save();
                }
                if (GUI.Button(new Rect((Screen.width / 2) + 30, (Screen.height / 2) - 30, 150, 30), "Highest"))
                {
                    QualitySettings.currentLevel = QualityLevel.Fantastic;
                    PlayerPrefs.SetString("Quality", "fantastic");
                    PlayerPrefs.Save();
                }


                GUI.Label(new Rect((Screen.width / 2) - 210, (Screen.height / 2) + 10, 200, 30), "Screen resolution");
                // Resolution buttons always set fullscreen. They store the same 'WIDTHxHEIGHT'
                // string that Start matches against its six cases.
                if (GUI.Button(new Rect((Screen.width / 2) - 210, (Screen.height / 2) + 45, 130, 30), "800x600"))
                {
                    Screen.SetResolution(800, 600, true);
                    PlayerPrefs.SetString("ScreenResolution", "800x600");
                    PlayerPrefs.Save();
                }
                if (GUI.Button(new Rect((Screen.width / 2) - 70, (Screen.height / 2) + 45, 130, 30), "1024x768"))
                {
                    Screen.SetResolution(1024, 768, true);
                    PlayerPrefs.SetString("ScreenResolution", "1024x768");
                    PlayerPrefs.Save();
                }
                if (GUI.Button(new Rect((Screen.width / 2) + 90, (Screen.height / 2) + 45, 130, 30), "1280x800"))
                {
                    Screen.SetResolution(1280, 800, true);
                    PlayerPrefs.SetString("ScreenResolution", "1280x800");
                    PlayerPrefs.Save();
                }
                if (GUI.Button(new Rect((Screen.width / 2) - 210, (Screen.height / 2) + 85, 130, 30), "1280x1024"))
                {
                    Screen.SetResolution(1280, 1024, true);
                    PlayerPrefs.SetString("ScreenResolution", "1280x1024");
                    PlayerPrefs.Save();
                }
                if (GUI.Button(new Rect((Screen.width / 2) - 70, (Screen.height / 2) + 85, 130, 30), "1366x768"))
                {
                    Screen.SetResolution(1366, 768, true);
                    PlayerPrefs.SetString("ScreenResolution", "1366x768");
                    PlayerPrefs.Save();
                }
                if (GUI.Button(new Rect((Screen.width / 2) + 90, (Screen.height / 2) + 85, 130, 30), "1920x1080"))
                {
                    Screen.SetResolution(1920, 1080, true);
                    PlayerPrefs.SetString("ScreenResolution", "1920x1080");
                    PlayerPrefs.Save();
                }
            }

            //Graphics
            if (PauseMenuOptionsGraphics)
            {
                // Same centred 500x500 panel and tab buttons as the audio page, so switching tabs
                // keeps the layout in place.
                GUI.Box(new Rect((Screen.width / 2) - 250, (Screen.height / 2) - 250, 500, 500), string.Empty);

                if (GUI.Button(new Rect((Screen.width / 2) - 240, (Screen.height / 2) - 240, 150, 30), "< Back"))
                {
                    PauseMenuOptionsAudio = false;
                    PauseMenuOptionsGraphics = false;
                    PauseMenuOptionsControls = false;
                    PauseMenu = true;
                }

                if (GUI.Button(new Rect((Screen.width / 2) - 225, (Screen.height / 2) - 200, 150, 30), "General"))
                {
                    PauseMenuOptionsAudio = true;
                    PauseMenuOptionsGraphics = false;
                    PauseMenuOptionsControls = false;
                }
                if (GUI.Button(new Rect((Screen.width / 2) - 115, (Screen.height / 2) - 200, 200, 30), "Graphics"))
                {
                    PauseMenuOptionsAudio = false;
                    PauseMenuOptionsGraphics = true;
                    PauseMenuOptionsControls = false;
                }

                // Each YES/NO pair writes 'true' or 'false' under the key Start reads. It also
                // switches the component on myFPSCam at once, so the change shows without
                // reloading the level.
                GUI.Label(new Rect((Screen.width / 2) - 220, (Screen.height / 2) - 120, 400, 30), "Motion Blur:");
                if (GUI.Button(new Rect((Screen.width / 2) - 50, (Screen.height / 2) - 130, 70, 30), "YES"))
                {
                    PlayerPrefs.SetString("ActiveMotionBlur", "true");
                    PlayerPrefs.Save();
                    CameraMotionBlur myCameraMotionBlurScript = (CameraMotionBlur)myFPSCam.GetComponent("CameraMotionBlur");
                    myCameraMotionBlurScript.enabled = true;
                }
                if (GUI.Button(new Rect((Screen.width / 2) + 20, (Screen.height / 2) - 130, 70, 30), "NO"))
                {
                    PlayerPrefs.SetString("ActiveMotionBlur", "false");
                    PlayerPrefs.Save();
                    CameraMotionBlur myCameraMotionBlurScript = (CameraMotionBlur)myFPSCam.GetComponent("CameraMotionBlur");
                    myCameraMotionBlurScript.enabled = false;
                }

                GUI.Label(new Rect((Screen.width / 2) - 220, (Screen.height / 2) - 90, 400, 30), "Sun Shafts:");
                if (GUI.Button(new Rect((Screen.width / 2) - 50, (Screen.height / 2) - 100, 70, 30), "YES"))
                {
                    PlayerPrefs.SetString("ActiveSunShafts", "true");
                    PlayerPrefs.Save();
                    SunShafts mySunShaftsScript = (SunShafts)myFPSCam.GetComponent("SunShafts");
                    mySunShaftsScript.enabled = true;
                }
                if (GUI.Button(new Rect((Screen.width / 2) + 20, (Screen.height / 2) - 100, 70, 30), "NO"))
                {
                    PlayerPrefs.SetString("ActiveSunShafts", "false");
                    PlayerPrefs.Save();
                    SunShafts mySunShaftsScript = (SunShafts)myFPSCam.GetComponent("SunShafts");
                    mySunShaftsScript.enabled = false;
                }

                // The row labelled Environment toggles the Bloom component and the ActiveBloom
                // key.
                GUI.Label(new Rect((Screen.width / 2) - 220, (Screen.height / 2) - 60, 400, 50), "Environment");
                if (GUI.Button(new Rect((Screen.width / 2) - 50, (Screen.height / 2) - 70, 70, 30), "YES"))
                {
                    PlayerPrefs.SetString("ActiveBloom", "true");
                    PlayerPrefs.Save();
                    Bloom myBloomScript = (Bloom)myFPSCam.GetComponent("Bloom");
                    myBloomScript.enabled = true;
                }
                if (GUI.Button(new Rect((Screen.width / 2) + 20, (Screen.height / 2) - 70, 70, 30), "NO"))
                {
                    PlayerPrefs.SetString("ActiveBloom", "false");
                    PlayerPrefs.Save();
                    Bloom myBloomScript = (Bloom)myFPSCam.GetComponent("Bloom");
                    myBloomScript.enabled = false;
                }


            }
        }
        
    }
}
