/*
 * Drives one level of the game. At start it saves progress keys and reapplies the saved volume,
 * quality, resolution and camera-effect choices from PlayerPrefs. It also picks a loading hint,
 * hides extras whose unlock flag is set and activates eight randomly chosen pages. Each frame
 * Update toggles pause from the configured key, freezes or resumes time, cursor and audio to
 * match, and reacts to the collectedall, isSafe and isDead flags set from elsewhere. OnGUI draws
 * the pause menu as pages picked by four booleans; its option buttons apply a setting and save the
 * same PlayerPrefs key that Start reads back.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelController : MonoBehaviour
{
    /// <summary>
    /// Holds the CameraMotionBlur, SunShafts and Bloom components, which Start and the graphics
    /// page look up by type name, cast and switch on or off.
    /// </summary>
    public GameObject myFPSCam;
    public GameObject woodShelter;
    public GameObject theEnemy;
    public GameObject playerObject;
    public GameObject endingCam;
    public GameObject deadCam;
    public AudioClip newObjectiveSound;
    public AudioClip doorClosingSound;
    public AudioClip SlenderSounds;
    /// <summary>
    /// Master pause flag. Update derives timeScale, cursor and audio pause from it every frame, and
    /// OnGUI draws nothing unless both it and canPause are true.
    /// </summary>
    public bool showPauseMenu;
    /// <summary>
    /// This flag and the next three choose which pause page OnGUI draws. Each transition shown sets
    /// the others false, and the pause key resets the menu to the main page.
    /// </summary>
    public bool PauseMenu;
    /// <summary>
    /// Despite its name, this flag shows the page whose tab is labelled General, holding volume,
    /// quality and resolution.
    /// </summary>
    public bool PauseMenuOptionsAudio;
    public bool PauseMenuOptionsGraphics;
    public bool PauseMenuOptionsControls;
    public Texture quaravelLogo;
    public GUISkin customGUI;
    public string currentObjective;
    /// <summary>
    /// Set true from elsewhere. Update handles it in a single frame and then clears it.
    /// </summary>
    public bool collectedall;
    /// <summary>
    /// Unlike collectedall, isSafe and isDead are never cleared here, so their blocks in Update
    /// repeat every frame while they stay true.
    /// </summary>
    public bool isSafe;
    public bool isDead;
    public GameObject extraAudio01;
    public GameObject extraLetter01;
    public GameObject extraLetter02;
    public GameObject theDeadObj;
    public bool isEndLvl;
    /// <summary>
    /// Ranges 0 to 3. Start uses it to choose tipString, which the main-menu loading screen shows.
    /// </summary>
    public int tipIndex;
    public string tipString;
    public Texture backIMG;
    public Texture myLogo;
    /// <summary>
    /// Gates only the pause menu drawing in OnGUI. Update still applies the pause effects from
    /// showPauseMenu regardless.
    /// </summary>
    public bool canPause;
    /// <summary>
    /// Candidate page objects. Start activates eight of them at random.
    /// </summary>
    public GameObject[] pages;

    public LevelController()
    {
        // Unity serialization may replace this default with the inspector value after
        // construction.
        this.canPause = true;
    }

    public virtual void Start()
    {
        // Records this level as the last one played and sets its unlock flag, saving both
        // immediately.
        PlayerPrefs.SetString("lastLvl", "lvl1");
        PlayerPrefs.SetString("LvlAloneUnlock", "true");
        PlayerPrefs.Save();
        // Falls back to full volume, 1, when no volume has been saved.
        AudioListener.volume = PlayerPrefs.GetFloat("Volume", 1f);
        // Default is "good". Only these six lowercase names change the level, and they match what
        // the General page buttons save; any other string leaves quality as it is.
        string quality = PlayerPrefs.GetString("Quality", "good");
        if (quality == "fastest") QualitySettings.currentLevel = QualityLevel.Fastest;
        if (quality == "fast") QualitySettings.currentLevel = QualityLevel.Fast;
        if (quality == "simple") QualitySettings.currentLevel = QualityLevel.Simple;
        if (quality == "good") QualitySettings.currentLevel = QualityLevel.Good;
        if (quality == "beautiful") QualitySettings.currentLevel = QualityLevel.Beautiful;
        if (quality == "fantastic") QualitySettings.currentLevel = QualityLevel.Fantastic;

        // The default is built from the current size: a 1600x900 screen gives "1600x900", which
        // matches none of the six cases, so the resolution stays unchanged.
        string resolution = PlayerPrefs.GetString("ScreenResolution", Screen.width.ToString() + "x" + Screen.height.ToString());
        if (resolution == "800x600") Screen.SetResolution(800, 600, true);
        if (resolution == "1024x768") Screen.SetResolution(1024, 768, true);
        if (resolution == "1280x800") Screen.SetResolution(1280, 800, true);
        if (resolution == "1280x1024") Screen.SetResolution(1280, 1024, true);
        if (resolution == "1366x768") Screen.SetResolution(1366, 768, true);
        if (resolution == "1920x1080") Screen.SetResolution(1920, 1080, true);

        // Only the exact string "true" enables an effect; any other stored value turns it off.
        string motionBlurSetting = PlayerPrefs.GetString("ActiveMotionBlur", "true");
        string sunShaftsSetting = PlayerPrefs.GetString("ActiveSunShafts", "true");
        string bloomSetting = PlayerPrefs.GetString("ActiveBloom", "true");

        // Both branches fetch the same component by type name; they differ only in the enabled
        // value.
        if (motionBlurSetting == "true") { CameraMotionBlur motionBlur = (CameraMotionBlur)myFPSCam.GetComponent("CameraMotionBlur"); motionBlur.enabled = true; }
        else { CameraMotionBlur motionBlur = (CameraMotionBlur)myFPSCam.GetComponent("CameraMotionBlur"); motionBlur.enabled = false; }

        if (sunShaftsSetting == "true") { SunShafts sunShafts = (SunShafts)myFPSCam.GetComponent("SunShafts"); sunShafts.enabled = true; }
        else { SunShafts sunShafts = (SunShafts)myFPSCam.GetComponent("SunShafts"); sunShafts.enabled = false; }

        if (bloomSetting == "true") { Bloom bloom = (Bloom)myFPSCam.GetComponent("Bloom"); bloom.enabled = true; }
        else { Bloom bloom = (Bloom)myFPSCam.GetComponent("Bloom"); bloom.enabled = false; }

        // The int overload of Random.Range excludes its maximum, so tipIndex is 0 to 3, one hint
        // for each.
        tipIndex = UnityEngine.Random.Range(0, 4);
        if (tipIndex == 0) tipString = "Hint: Avoid looking SlenderMan too long or he will kill you.";
        if (tipIndex == 1) tipString = "Hint: The 8 are pages which are randomly placed in the level 'alone'";
        if (tipIndex == 2) tipString = "Hint: Extras are hidden in levels, finding it will give you informations about the case";
        if (tipIndex == 3) tipString = "Hint: The Slenderman was created by Victor Surge for an horror photo contest !";

        // Extra flags are stored as "true"/"false" strings, and the matching object is deactivated
        // once its flag is "true".
        if (PlayerPrefs.GetString("unlockedAudio01", "false") == "true") extraAudio01.SetActive(false);
        if (PlayerPrefs.GetString("unlockedLetter01", "false") == "true") extraLetter01.SetActive(false);
        if (PlayerPrefs.GetString("unlockedLetter02", "false") == "true") extraLetter02.SetActive(false);
        // The count of 8 in this text matches the number of pages the loop below activates.
        currentObjective = "Goal - Find the notes (8 remaining)";

        // Each pass draws a random index and activates the page only if it is inactive. Only newly
        // activated pages are counted, and the loop stops at 8. For example, draws 3, 5, 3 count
        // 2, because the second 3 changes nothing; pages already active beforehand are never
        // counted.
        int placedPages = 0;
        while (true)
        {
            int index = UnityEngine.Random.Range(0, pages.Length);
            if (!pages[index].active)
            {
                pages[index].SetActive(true);
                placedPages++;
            }
            // Logs the running count on every pass, including draws that hit an already active
            // page.
            Debug.Log(placedPages);
            if (placedPages >= 8) break;
        }

        GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager));
    }

    public virtual void Update()
    {
        // Looks up the InputManager object by name on every frame.
        myInputs inputs = (myInputs)GameObject.Find("InputManager").GetComponent(typeof(myInputs));

        // myInputs converts the saved key name to a KeyCode. Toggling also clears every options
        // page, so reopening always lands on the main page.
        if (Input.GetKeyDown(inputs.GetStringKeyToKeyCode(PlayerPrefs.GetString("PauseKey"))))
        {
            showPauseMenu = !showPauseMenu;
            PauseMenu = showPauseMenu;
            PauseMenuOptionsAudio = false;
            PauseMenuOptionsGraphics = false;
            PauseMenuOptionsControls = false;
        }

        // Applied every frame, so a change made by OnGUI, such as Continue, takes effect in the
        // next Update.
        if (showPauseMenu == true)
        {
            Time.timeScale = 0f;
            Screen.lockCursor = false;
            Screen.showCursor = true;
            AudioListener.pause = true;
        }
        else
        {
            Time.timeScale = 1f;
            Screen.lockCursor = true;
            Screen.showCursor = false;
            AudioListener.pause = false;
        }

        // One-shot transition to the second objective. The flag is cleared at the end of this
        // block.
        if (collectedall == true)
        {
            currentObjective = "Goal - Find a shelter near the water tower";
            AudioSource.PlayClipAtPoint(newObjectiveSound, transform.position);
            // Disables the MusicManager on this same GameObject.
            MusicManager musicManager = (MusicManager)GetComponent(typeof(MusicManager));
            musicManager.enabled = false;
            woodShelter.SetActive(true);

            GameJoltAPIManager gjm = (GameJoltAPIManager)GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager));
            // The saved Collected8pages key limits the trophy call to the first time across all
            // sessions. The key is read again after saving, and the trophy id is passed as is.
            if (PlayerPrefs.GetString("Collected8pages", "false") == "false")
            {
                PlayerPrefs.SetString("Collected8pages", "true");
                PlayerPrefs.Save();
                if (PlayerPrefs.GetString("Collected8pages", "false") == "true") gjm.UnlockTrophy(36694);
            }
            // Clearing the flag stops the sound, objective change and trophy check from repeating
            // on the next frame.
            collectedall = false;
        }

        // Swaps the player and enemy out for the ending camera, and blocks the pause menu from
        // being drawn.
        if (isSafe == true)
        {
            theEnemy.SetActive(false);
            playerObject.SetActive(false);
            endingCam.SetActive(true);
            canPause = false;
        }

        // Shows the death object and blocks the pause menu. The player and enemy are left active.
        if (isDead == true)
        {
            theDeadObj.SetActive(true);
            canPause = false;
        }
    }

    public virtual void OnGUI()
    {
        // OnGUI can run several times per frame, once per GUI event. GUI.Button returns true only
        // during the event of the click itself.
        GUI.skin = customGUI;
        if (showPauseMenu && canPause)
        {
            if (PauseMenu)
            {
                GUI.Box(new Rect(Screen.width, Screen.height, 0f, 0f), string.Empty);
                // Centres the 600-wide logo: on a 1280-wide screen, x = 640 - 300 = 340.
                GUI.DrawTexture(new Rect(Screen.width / 2 - 300, 20f, 600f, 100f), quaravelLogo);
                GUI.Label(new Rect(30f, Screen.height - 50f, Screen.width - 60f, 30f), currentObjective);

                if (GUI.Button(new Rect(Screen.width / 2 - 100, 150f, 200f, 30f), "Continue"))
                {
                    // Only clears the flags. Update restores time, cursor and audio on its next
                    // run.
                    showPauseMenu = false;
                    PauseMenu = false;
                }
                if (GUI.Button(new Rect(Screen.width / 2 - 125, 190f, 270f, 30f), "Back to main menu"))
                {
                    // These textures and labels are drawn only during the click event.
                    // LoadLevelAsync then starts loading MainMenu, and with showPauseMenu false,
                    // Update resumes time meanwhile.
                    Screen.lockCursor = true;
                    showPauseMenu = false;
                    GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), backIMG);
                    GUI.DrawTexture(new Rect(20f, 20f, 256f, 128f), myLogo);
                    GUI.Label(new Rect(50, Screen.height - 100, Screen.width - 50f, 35f), "loading...");
                    GUI.Label(new Rect(50, Screen.height - 50, Screen.width - 50f, 35f), tipString);
                    Application.LoadLevelAsync("MainMenu");
                }
                if (GUI.Button(new Rect(Screen.width / 2 - 100, 230f, 200f, 30f), "Options"))
                {
                    // Options opens the General page, which is driven by the Audio flag.
                    PauseMenuOptionsAudio = true;
                    PauseMenu = false;
                }
                if (GUI.Button(new Rect(Screen.width / 2 - 100, 270f, 200f, 30f), "Achievements"))
                {
                    // The manager is looked up by name on each click.
                    GameJoltAPIManager gjm = (GameJoltAPIManager)GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager));
                    gjm.ShowTrophiesWindow();
                }
                if (GUI.Button(new Rect(Screen.width / 2 - 135, 340f, 270f, 30f), "Login to GameJolt"))
                {
                    GameJoltAPIManager gjm = (GameJoltAPIManager)GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager));
                    gjm.ShowLoginWindow(true);
                }
                // Application.Quit has no effect when running inside the Unity editor.
                if (GUI.Button(new Rect(Screen.width / 2 - 100, 380f, 200f, 30f), "Exit"))
                    Application.Quit();
            }

            if (PauseMenuOptionsAudio)
            {
                GUI.Box(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 250, 500f, 500f), string.Empty);
                // The Back, General and Graphics tab buttons are repeated on each options page,
                // and each one sets the same flag combination wherever it appears.
                if (GUI.Button(new Rect(Screen.width / 2 - 240, Screen.height / 2 - 240, 150f, 30f), "< Back"))
                {
                    PauseMenuOptionsAudio = false;
                    PauseMenuOptionsGraphics = false;
                    PauseMenuOptionsControls = false;
                    PauseMenu = true;
                }
                if (GUI.Button(new Rect(Screen.width / 2 - 225, Screen.height / 2 - 200, 150f, 30f), "General"))
                {
                    PauseMenuOptionsAudio = true;
                    PauseMenuOptionsGraphics = false;
                    PauseMenuOptionsControls = false;
                }
                if (GUI.Button(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 200, 200f, 30f), "Graphics"))
                {
                    PauseMenuOptionsAudio = false;
                    PauseMenuOptionsGraphics = true;
                    PauseMenuOptionsControls = false;
                }
                if (GUI.Button(new Rect(Screen.width / 2 + 75, Screen.height / 2 - 200, 170f, 30f), "Keybindings"))
                {
                    PauseMenuOptionsAudio = false;
                    PauseMenuOptionsGraphics = false;
                    PauseMenuOptionsControls = true;
                }

                GUI.Label(new Rect(Screen.width / 2 - 210, Screen.height / 2 - 140, 100f, 30f), "Sound");
                // The slider returns its current value on every call, so the volume is written and
                // saved on each OnGUI pass while this page is open.
                AudioListener.volume = GUI.HorizontalSlider(new Rect(Screen.width / 2 - 130, Screen.height / 2 - 140, 150f, 30f), AudioListener.volume, 0f, 1f);
                PlayerPrefs.SetFloat("Volume", AudioListener.volume);
                PlayerPrefs.Save();

                GUI.Label(new Rect(Screen.width / 2 - 210, Screen.height / 2 - 100, 200f, 30f), "Quality Level");
                // Button labels map to quality levels one step apart from their names:
                // Lowest→Fastest, Low→Fast, Good→Simple, Great→Good, High→Beautiful,
                // Highest→Fantastic. Each saves the lowercase level name that Start compares
                // against.
                if (GUI.Button(new Rect(Screen.width / 2 - 210, Screen.height / 2 - 60, 150f, 30f), "Lowest"))
                {
                    QualitySettings.currentLevel = QualityLevel.Fastest;
                    PlayerPrefs.SetString("Quality", "fastest");
                    PlayerPrefs.Save();
                }
                if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 60, 110f, 30f), "Low"))
                {
                    QualitySettings.currentLevel = QualityLevel.Fast;
                    PlayerPrefs.SetString("Quality", "fast");
                    PlayerPrefs.Save();
                }
                if (GUI.Button(new Rect(Screen.width / 2 + 70, Screen.height / 2 - 60, 120f, 30f), "Good"))
                {
                    QualitySettings.currentLevel = QualityLevel.Simple;
                    PlayerPrefs.SetString("Quality", "simple");
                    PlayerPrefs.Save();
                }
                if (GUI.Button(new Rect(Screen.width / 2 - 210, Screen.height / 2 - 30, 110f, 30f), "Great"))
                {
                    QualitySettings.currentLevel = QualityLevel.Good;
                    PlayerPrefs.SetString("Quality", "good");
                    PlayerPrefs.Save();
                }
                if (GUI.Button(new Rect(Screen.width / 2 - 90, Screen.height / 2 - 30, 110f, 30f), "High"))
                {
                    QualitySettings.currentLevel = QualityLevel.Beautiful;
                    PlayerPrefs.SetString("Quality", "beautiful");
                    PlayerPrefs.Save();
                }
                if (GUI.Button(new Rect(Screen.width / 2 + 30, Screen.height / 2 - 30, 150f, 30f), "Highest"))
                {
                    QualitySettings.currentLevel = QualityLevel.Fantastic;
                    PlayerPrefs.SetString("Quality", "fantastic");
                    PlayerPrefs.Save();
                }

                GUI.Label(new Rect(Screen.width / 2 - 210, Screen.height / 2 + 10, 200f, 30f), "Screen resolution");
                // Each button switches to fullscreen at that size and saves the same "WxH" string
                // Start matches on.
                if (GUI.Button(new Rect(Screen.width / 2 - 210, Screen.height / 2 + 45, 130f, 30f), "800x600"))
                {
                    Screen.SetResolution(800, 600, true);
                    PlayerPrefs.SetString("ScreenResolution", "800x600");
                    PlayerPrefs.Save();
                }
                if (GUI.Button(new Rect(Screen.width / 2 - 70, Screen.height / 2 + 45, 130f, 30f), "1024x768"))
                {
                    Screen.SetResolution(1024, 768, true);
                    PlayerPrefs.SetString("ScreenResolution", "1024x768");
                    PlayerPrefs.Save();
                }
                if (GUI.Button(new Rect(Screen.width / 2 + 90, Screen.height / 2 + 45, 130f, 30f), "1280x800"))
                {
                    Screen.SetResolution(1280, 800, true);
                    PlayerPrefs.SetString("ScreenResolution", "1280x800");
                    PlayerPrefs.Save();
                }
                if (GUI.Button(new Rect(Screen.width / 2 - 210, Screen.height / 2 + 85, 130f, 30f), "1280x1024"))
                {
                    Screen.SetResolution(1280, 1024, true);
                    PlayerPrefs.SetString("ScreenResolution", "1280x1024");
                    PlayerPrefs.Save();
                }
                if (GUI.Button(new Rect(Screen.width / 2 - 70, Screen.height / 2 + 85, 130f, 30f), "1366x768"))
                {
                    Screen.SetResolution(1366, 768, true);
                    PlayerPrefs.SetString("ScreenResolution", "1366x768");
                    PlayerPrefs.Save();
                }
                if (GUI.Button(new Rect(Screen.width / 2 + 90, Screen.height / 2 + 85, 130f, 30f), "1920x1080"))
                {
                    Screen.SetResolution(1920, 1080, true);
                    PlayerPrefs.SetString("ScreenResolution", "1920x1080");
                    PlayerPrefs.Save();
                }
            }

            // This page has no Keybindings tab button, so it is left only through Back or General.
            if (PauseMenuOptionsGraphics)
            {
                GUI.Box(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 250, 500f, 500f), string.Empty);
                if (GUI.Button(new Rect(Screen.width / 2 - 240, Screen.height / 2 - 240, 150f, 30f), "< Back"))
                {
                    PauseMenuOptionsAudio = false;
                    PauseMenuOptionsGraphics = false;
                    PauseMenuOptionsControls = false;
                    PauseMenu = true;
                }
                if (GUI.Button(new Rect(Screen.width / 2 - 225, Screen.height / 2 - 200, 150f, 30f), "General"))
                {
                    PauseMenuOptionsAudio = true;
                    PauseMenuOptionsGraphics = false;
                    PauseMenuOptionsControls = false;
                }
                if (GUI.Button(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 200, 200f, 30f), "Graphics"))
                {
                    PauseMenuOptionsAudio = false;
                    PauseMenuOptionsGraphics = true;
                    PauseMenuOptionsControls = false;
                }

                GUI.Label(new Rect(Screen.width / 2 - 220, Screen.height / 2 - 120, 400f, 30f), "Motion Blur:");
                // Each YES/NO pair saves the key first and then toggles the same component Start
                // configures, so the live state and the saved state agree.
                if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 130, 70f, 30f), "YES"))
                {
                    PlayerPrefs.SetString("ActiveMotionBlur", "true"); PlayerPrefs.Save();
                    CameraMotionBlur motionBlur = (CameraMotionBlur)myFPSCam.GetComponent("CameraMotionBlur"); motionBlur.enabled = true;
                }
                if (GUI.Button(new Rect(Screen.width / 2 + 20, Screen.height / 2 - 130, 70f, 30f), "NO"))
                {
                    PlayerPrefs.SetString("ActiveMotionBlur", "false"); PlayerPrefs.Save();
                    CameraMotionBlur motionBlur = (CameraMotionBlur)myFPSCam.GetComponent("CameraMotionBlur"); motionBlur.enabled = false;
                }

                GUI.Label(new Rect(Screen.width / 2 - 220, Screen.height / 2 - 90, 400f, 30f), "Sun Shafts:");
                if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 100, 70f, 30f), "YES"))
                {
                    PlayerPrefs.SetString("ActiveSunShafts", "true"); PlayerPrefs.Save();
                    SunShafts sunShafts = (SunShafts)myFPSCam.GetComponent("SunShafts"); sunShafts.enabled = true;
                }
                if (GUI.Button(new Rect(Screen.width / 2 + 20, Screen.height / 2 - 100, 70f, 30f), "NO"))
                {
                    PlayerPrefs.SetString("ActiveSunShafts", "false"); PlayerPrefs.Save();
                    SunShafts sunShafts = (SunShafts)myFPSCam.GetComponent("SunShafts"); sunShafts.enabled = false;
                }

                // The row labelled Environment controls the Bloom component and the ActiveBloom
                // key.
                GUI.Label(new Rect(Screen.width / 2 - 220, Screen.height / 2 - 60, 400f, 50f), "Environment");
                if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 70, 70f, 30f), "YES"))
                {
                    PlayerPrefs.SetString("ActiveBloom", "true"); PlayerPrefs.Save();
                    Bloom bloom = (Bloom)myFPSCam.GetComponent("Bloom"); bloom.enabled = true;
                }
                if (GUI.Button(new Rect(Screen.width / 2 + 20, Screen.height / 2 - 70, 70f, 30f), "NO"))
                {
                    PlayerPrefs.SetString("ActiveBloom", "false"); PlayerPrefs.Save();
                    Bloom bloom = (Bloom)myFPSCam.GetComponent("Bloom"); bloom.enabled = false;
                }
            }

            // The Keybindings page: its box and the way back to the main pause page.
            if (PauseMenuOptionsControls)
            {
                // The Keybindings page holds only its box and Back button.
                GUI.Box(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 250, 500f, 500f), string.Empty);
                if (GUI.Button(new Rect(Screen.width / 2 - 240, Screen.height / 2 - 240, 150f, 30f), "< Back"))
                {
                    PauseMenuOptionsAudio = false;
                    PauseMenuOptionsGraphics = false;
                    PauseMenuOptionsControls = false;
                    PauseMenu = true;
                }
            }
        }
    }

    /// <summary>
    /// Must be run through StartCoroutine. WaitForSeconds counts scaled time, so while the pause
    /// menu holds timeScale at 0 the wait does not advance.
    /// </summary>
    public virtual System.Collections.IEnumerator Wait(float time)
    {
        Debug.Log("time started");
        yield return new WaitForSeconds(time);
        Debug.Log("time ended");
    }
}
