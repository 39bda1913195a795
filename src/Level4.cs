/*
 * Runs one level's settings, pause menu and options pages. Start records progress in PlayerPrefs,
 * reapplies the saved volume, quality, resolution and three camera effects, picks a loading hint
 * and hands the first objective to a notifier. Update flips showPauseMenu when the stored pause
 * key is pressed and, every frame, sets time scale, cursor and audio pause from that flag. OnGUI
 * draws the page whose flag is set. Its buttons apply each setting at once and save it under the
 * same PlayerPrefs keys Start reads, so choices carry over to later loads.
 */
using System;
using UnityEngine;

[Serializable]
public class Level4 : MonoBehaviour
{
    // Component defaults
    public Level4() { this.canPause = true; }

    /// <summary>
    /// Camera object expected to carry CameraMotionBlur, SunShafts and Bloom components, which
    /// Start and the graphics page enable or disable by type name.
    /// </summary>
    public GameObject myFPSCam;
    public AudioClip newObjectiveSound;
    /// <summary>
    /// Master pause flag: toggled by the pause key in Update and cleared by Continue and Back to
    /// main menu; Update derives time scale, cursor and audio pause from it each frame.
    /// </summary>
    public bool showPauseMenu;
    /// <summary>
    /// Page flags: PauseMenu shows the main pause page and the two options flags show the general
    /// and graphics pages; each page-switching button sets one flag and clears the others.
    /// </summary>
    public bool PauseMenu;
    public bool PauseMenuOptionsAudio;
    public bool PauseMenuOptionsGraphics;
    public bool PauseMenuOptionsControls;
    public Texture nightshadowsLogo;
    public GUISkin customGUI;
    public string currentObjective;
    /// <summary>
    /// Chosen at random in Start and used only to pick which hint goes into tipString.
    /// </summary>
    public int tipIndex;
    public string tipString;
    public Texture backIMG;
    public Texture myLogo;
    /// <summary>
    /// OnGUI draws nothing while this is false, even when showPauseMenu is set.
    /// </summary>
    public bool canPause;

    public void Start()
    {
        string quality;
        string resolution;
        CameraMotionBlur cameraMotionBlur;
        CameraMotionBlur cameraMotionBlur2;
        SunShafts sunShafts;
        SunShafts sunShafts2;
        Bloom bloom;
        Bloom bloom2;
        string motionBlurSetting;
        string sunShaftsSetting;
        string bloomSetting;
        GameJoltAPIManager gameJoltAPIManager;
        NewObjectiveLvl0 newObjectiveLvl;
        // Stores this level as the last one played and sets the unlock flag, saving immediately so
        // the values are written without waiting for the game to quit.
        PlayerPrefs.SetString("lastLvl", "lvl4");
        PlayerPrefs.SetString("lvlHomeUnlock", "true");
        PlayerPrefs.Save();
        // Uses the saved volume, or full volume 1 when no value has been saved.
        AudioListener.volume = PlayerPrefs.GetFloat("Volume", 1f);
        // These names match the ones the quality buttons in OnGUI save; an unrecognised string
        // matches no branch and leaves the current quality level in place.
        quality = PlayerPrefs.GetString("Quality", "good");
		if (quality == "fastest") { QualitySettings.currentLevel = QualityLevel.Fastest; }
		if (quality == "fast") { QualitySettings.currentLevel = QualityLevel.Fast; }
		if (quality == "simple") { QualitySettings.currentLevel = QualityLevel.Simple; }
		if (quality == "good") { QualitySettings.currentLevel = QualityLevel.Good; }
		if (quality == "beautiful") { QualitySettings.currentLevel = QualityLevel.Beautiful; }
		if (quality == "fantastic") { QualitySettings.currentLevel = QualityLevel.Fantastic; }
        // The default is the current size, for example "1600x900" on a 1600x900 screen. Only the
        // six listed strings cause a change, each applied fullscreen, so any other value keeps the
        // current mode.
        resolution = PlayerPrefs.GetString("ScreenResolution", Screen.width + "x" + Screen.height);
		if (resolution == "800x600") { Screen.SetResolution(800, 600, true); }
		if (resolution == "1024x768") { Screen.SetResolution(1024, 768, true); }
		if (resolution == "1280x800") { Screen.SetResolution(1280, 800, true); }
		if (resolution == "1280x1024") { Screen.SetResolution(1280, 1024, true); }
		if (resolution == "1366x768") { Screen.SetResolution(1366, 768, true); }
		if (resolution == "1920x1080") { Screen.SetResolution(1920, 1080, true); }
        // Each effect is enabled only when its saved value is exactly "true". A missing key
        // defaults to "true", while "false" or any other text disables the effect.
        motionBlurSetting = PlayerPrefs.GetString("ActiveMotionBlur", "true");
        sunShaftsSetting = PlayerPrefs.GetString("ActiveSunShafts", "true");
        bloomSetting = PlayerPrefs.GetString("ActiveBloom", "true");
		if (motionBlurSetting == "true")
		{
            // Components are fetched by type name and cast, so the camera object must carry
            // components with exactly these names.
            cameraMotionBlur = (CameraMotionBlur)this.myFPSCam.GetComponent("CameraMotionBlur");
            cameraMotionBlur.enabled = true;
		}
		else
		{
            cameraMotionBlur2 = (CameraMotionBlur)this.myFPSCam.GetComponent("CameraMotionBlur");
            cameraMotionBlur2.enabled = false;
		}
		if (sunShaftsSetting == "true")
		{
            sunShafts = (SunShafts)this.myFPSCam.GetComponent("SunShafts");
            sunShafts.enabled = true;
		}
		else
		{
            sunShafts2 = (SunShafts)this.myFPSCam.GetComponent("SunShafts");
            sunShafts2.enabled = false;
		}
		if (bloomSetting == "true")
		{
            bloom = (Bloom)this.myFPSCam.GetComponent("Bloom");
            bloom.enabled = true;
		}
		else
		{
            bloom2 = (Bloom)this.myFPSCam.GetComponent("Bloom");
            bloom2.enabled = false;
		}
        // With int bounds Range excludes the maximum, so tipIndex is 0, 1, 2 or 3 and exactly one
        // hint below is chosen.
        this.tipIndex = UnityEngine.Random.Range(0, 4);
		if (this.tipIndex == 0) { this.tipString = "Hint: Avoid looking SlenderMan too long or he will kill you."; }
		if (this.tipIndex == 1) { this.tipString = "Hint: The 8 are pages which are randomly placed in the level 'alone'"; }
		if (this.tipIndex == 2) { this.tipString = "Hint: Extras are hidden in levels, finding it will give you informations about the case"; }
		if (this.tipIndex == 3) { this.tipString = "Hint: The Slenderman was created by Martin Kessler for an horror photo contest !"; }
        // currentObjective is the text the pause page shows along its bottom edge; the same text
        // is also given to the ObjectiveNotificator component before UpdateObjective runs.
        this.currentObjective = "Open the door";
        // Both lookups go by scene object name, and GameObject.Find returns null when no active
        // object has that name.
        gameJoltAPIManager = (GameJoltAPIManager)GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager));
        newObjectiveLvl = (NewObjectiveLvl0)GameObject.Find("ObjectiveNotificator").GetComponent(typeof(NewObjectiveLvl0));
        newObjectiveLvl.gText = "Open the door";
        newObjectiveLvl.UpdateObjective();
    }

    /// <summary>
    /// Runs every frame: looks up the input manager, toggles the pause state on the saved pause
    /// key, then applies either the paused or the running state.
    /// </summary>
    public void Update()
    {
        myInputs myInputs;
        // The InputManager object is searched for by name every frame, and its
        // GetStringKeyToKeyCode turns the stored PauseKey string into a key code.
        myInputs = (myInputs)GameObject.Find("InputManager").GetComponent(typeof(myInputs));
        if (Input.GetKeyDown(myInputs.GetStringKeyToKeyCode(PlayerPrefs.GetString("PauseKey"))))
        {
            // Opening or closing always lands on the main pause page. PauseMenu follows
            // showPauseMenu and every options flag is cleared, so a menu reopened later never
            // starts inside Options.
            this.showPauseMenu = !this.showPauseMenu;
            this.PauseMenu = this.showPauseMenu;
            this.PauseMenuOptionsAudio = false;
            this.PauseMenuOptionsGraphics = false;
            this.PauseMenuOptionsControls = false;
        }
		// This runs every frame rather than only on a toggle, so changes made in OnGUI, such as
		// Continue clearing showPauseMenu, take effect on the next Update.
		if (this.showPauseMenu)
		{
            // A time scale of 0 stops time-driven movement while paused; the cursor is freed and
            // shown for the menu, and all audio is paused.
            Time.timeScale = 0;
            Screen.lockCursor = false;
            Screen.showCursor = true;
            AudioListener.pause = true;
		}
		else
		{
            Time.timeScale = 1;
            Screen.lockCursor = true;
            Screen.showCursor = false;
            AudioListener.pause = false;
		}
    }
    
    /// <summary>
    /// Unity may call this several times per frame for layout and input events. GUI.Button returns
    /// true only during the event that completes a click, so each button body runs once per click.
    /// </summary>
    public void OnGUI()
    {
        GUI.skin = this.customGUI;
        // The page blocks below are separate ifs, so a button that switches pages lets the newly
        // chosen page draw in the same pass.
        if (this.showPauseMenu && this.canPause)
        {
			if (this.PauseMenu)
			{
				GUI.Box(new Rect(Screen.width, Screen.height, 0, 0), "");
				// Centres the 600-wide logo: on a 1920-wide screen x is 960 - 300 = 660.
				GUI.DrawTexture(new Rect(Screen.width / 2 - 300, 20, 600, 100), this.nightshadowsLogo);
				GUI.Label(new Rect(30, Screen.height - 50, Screen.width - 60, 30), this.currentObjective);
				if (GUI.Button(new Rect(Screen.width / 2 - 100, 150, 200, 30), "Continue"))
				{
                    // Clearing showPauseMenu lets the next Update restore time scale 1, lock the
                    // cursor and unpause audio.
                    this.showPauseMenu = false;
                    this.PauseMenu = false;
				}
				if (GUI.Button(new Rect(Screen.width / 2 - 125, 190, 270, 30), "Back to main menu"))
				{
                    // Hides the menu so that Update resumes time and audio, draws the loading
                    // background, logo, loading text and hint, then starts loading MainMenu
                    // asynchronously.
                    Screen.lockCursor = true;
                    this.showPauseMenu = false;
                    GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.backIMG);
                    GUI.DrawTexture(new Rect(20, 20, 256, 128), this.myLogo);
                    GUI.Label(new Rect(50, Screen.height - 100, Screen.width - 50, 35), "loading...");
                    GUI.Label(new Rect(50, Screen.height - 50, Screen.width - 50, 35), this.tipString);
                    Application.LoadLevelAsync("MainMenu");
				}
				// Options opens the general page, which holds the volume, quality and resolution
				// controls.
				if (GUI.Button(new Rect(Screen.width / 2 - 100, 230, 200, 30), "Options"))
				{
                    this.PauseMenuOptionsAudio = true;
                    this.PauseMenu = false;
				}
				if (GUI.Button(new Rect(Screen.width / 2 - 100, 270, 200, 30), "Achievements"))
				{
                    GameJoltAPIManager gameJoltAPIManager = (GameJoltAPIManager)GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager));
                    gameJoltAPIManager.ShowTrophiesWindow();
				}
				if (GUI.Button(new Rect(Screen.width / 2 - 135, 340, 270, 30), "Login to GameJolt"))
				{
                    GameJoltAPIManager gameJoltAPIManager2 = (GameJoltAPIManager)GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager));
                    gameJoltAPIManager2.ShowLoginWindow(true);
				}
				if (GUI.Button(new Rect(Screen.width / 2 - 100, 380, 200, 30), "Exit"))
				{
                    // Application.Quit has no effect while running inside the Unity editor.
                    Application.Quit();
				}
			}
			// General page: a 500x500 box centred on screen, for example x = 960 - 250 = 710 on a
			// 1920-wide screen.
			if (this.PauseMenuOptionsAudio)
			{
                GUI.Box(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 250, 500, 500), "");
				if (GUI.Button(new Rect(Screen.width / 2 - 240, Screen.height / 2 - 240, 150, 30), "< Back"))
				{
                    this.PauseMenuOptionsAudio = false;
                    this.PauseMenuOptionsGraphics = false;
                    this.PauseMenuOptionsControls = false;
                    this.PauseMenu = true;
				}
				if (GUI.Button(new Rect(Screen.width / 2 - 225, Screen.height / 2 - 200, 150, 30), "General"))
				{
                    this.PauseMenuOptionsAudio = true;
                    this.PauseMenuOptionsGraphics = false;
                    this.PauseMenuOptionsControls = false;
				}
				if (GUI.Button(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 200, 200, 30), "Graphics"))
				{
                    this.PauseMenuOptionsAudio = false;
                    this.PauseMenuOptionsGraphics = true;
                    this.PauseMenuOptionsControls = false;
				}
				GUI.Label(new Rect(Screen.width / 2 - 210, Screen.height / 2 - 140, 100, 30), "Sound");
				// The slider keeps volume between 0 and 1. The value is written to Volume and
				// saved on each GUI pass while this page is open, not only when the slider moves.
				AudioListener.volume = GUI.HorizontalSlider(new Rect(Screen.width / 2 - 130, Screen.height / 2 - 140, 150, 30), AudioListener.volume, 0f, 1f);
                PlayerPrefs.SetFloat("Volume", AudioListener.volume);
                PlayerPrefs.Save();
				GUI.Label(new Rect(Screen.width / 2 - 210, Screen.height / 2 - 100, 200, 30), "Quality Level");
				// The six buttons map in order to Unity's quality levels and save the lower-case
				// name Start reads: Lowest fastest, Low fast, Good simple, Great good, High
				// beautiful, Highest fantastic.
				if (GUI.Button(new Rect(Screen.width / 2 - 210, Screen.height / 2 - 60, 150, 30), "Lowest"))
				{
                    QualitySettings.currentLevel = QualityLevel.Fastest;
                    PlayerPrefs.SetString("Quality", "fastest");
                    PlayerPrefs.Save();
				}
				if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 60, 110, 30), "Low"))
				{
                    QualitySettings.currentLevel = QualityLevel.Fast;
                    PlayerPrefs.SetString("Quality", "fast");
                    PlayerPrefs.Save();
				}
				if (GUI.Button(new Rect(Screen.width / 2 + 70, Screen.height / 2 - 60, 120, 30), "Good"))
				{
                    QualitySettings.currentLevel = QualityLevel.Simple;
                    PlayerPrefs.SetString("Quality", "simple");
                    PlayerPrefs.Save();
				}
				if (GUI.Button(new Rect(Screen.width / 2 - 210, Screen.height / 2 - 30, 110, 30), "Great"))
				{
                    QualitySettings.currentLevel = QualityLevel.Good;
                    PlayerPrefs.SetString("Quality", "good");
                    PlayerPrefs.Save();
				}
				if (GUI.Button(new Rect(Screen.width / 2 - 90, Screen.height / 2 - 30, 110, 30), "High"))
				{
                    QualitySettings.currentLevel = QualityLevel.Beautiful;
                    PlayerPrefs.SetString("Quality", "beautiful");
                    PlayerPrefs.Save();
				}
				if (GUI.Button(new Rect(Screen.width / 2 + 30, Screen.height / 2 - 30, 150, 30), "Highest"))
				{
                    QualitySettings.currentLevel = QualityLevel.Fantastic;
                    PlayerPrefs.SetString("Quality", "fantastic");
                    PlayerPrefs.Save();
				}
				GUI.Label(new Rect(Screen.width / 2 - 210, Screen.height / 2 + 10, 200, 30), "Screen resolution");
				// Each resolution button applies a fullscreen size and saves the same "WxH" string
				// that Start compares against, so the choice is reapplied on later loads.
				if (GUI.Button(new Rect(Screen.width / 2 - 210, Screen.height / 2 + 45, 130, 30), "800x600"))
				{
                    Screen.SetResolution(800, 600, true);
                    PlayerPrefs.SetString("ScreenResolution", "800x600");
                    PlayerPrefs.Save();
				}
				if (GUI.Button(new Rect(Screen.width / 2 - 70, Screen.height / 2 + 45, 130, 30), "1024x768"))
				{
                    Screen.SetResolution(1024, 768, true);
                    PlayerPrefs.SetString("ScreenResolution", "1024x768");
                    PlayerPrefs.Save();
				}
				if (GUI.Button(new Rect(Screen.width / 2 + 90, Screen.height / 2 + 45, 130, 30), "1280x800"))
				{
                    Screen.SetResolution(1280, 800, true);
                    PlayerPrefs.SetString("ScreenResolution", "1280x800");
                    PlayerPrefs.Save();
				}
				if (GUI.Button(new Rect(Screen.width / 2 - 210, Screen.height / 2 + 85, 130, 30), "1280x1024"))
				{
                    Screen.SetResolution(1280, 1024, true);
                    PlayerPrefs.SetString("ScreenResolution", "1280x1024");
                    PlayerPrefs.Save();
				}
				if (GUI.Button(new Rect(Screen.width / 2 - 70, Screen.height / 2 + 85, 130, 30), "1366x768"))
				{
                    Screen.SetResolution(1366, 768, true);
                    PlayerPrefs.SetString("ScreenResolution", "1366x768");
                    PlayerPrefs.Save();
				}
				if (GUI.Button(new Rect(Screen.width / 2 + 90, Screen.height / 2 + 85, 130, 30), "1920x1080"))
				{
                    Screen.SetResolution(1920, 1080, true);
                    PlayerPrefs.SetString("ScreenResolution", "1920x1080");
                    PlayerPrefs.Save();
				}
			}
			// Graphics page: the same frame and tab buttons as the general page, followed by YES
			// and NO pairs for the three camera effects.
			if (this.PauseMenuOptionsGraphics)
			{
                GUI.Box(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 250, 500, 500), "");
				if (GUI.Button(new Rect(Screen.width / 2 - 240, Screen.height / 2 - 240, 150, 30), "< Back"))
				{
                    this.PauseMenuOptionsAudio = false;
                    this.PauseMenuOptionsGraphics = false;
                    this.PauseMenuOptionsControls = false;
                    this.PauseMenu = true;
				}
				if (GUI.Button(new Rect(Screen.width / 2 - 225, Screen.height / 2 - 200, 150, 30), "General"))
				{
                    this.PauseMenuOptionsAudio = true;
                    this.PauseMenuOptionsGraphics = false;
                    this.PauseMenuOptionsControls = false;
				}
				if (GUI.Button(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 200, 200, 30), "Graphics"))
				{
                    this.PauseMenuOptionsAudio = false;
                    this.PauseMenuOptionsGraphics = true;
                    this.PauseMenuOptionsControls = false;
				}
				GUI.Label(new Rect(Screen.width / 2 - 220, Screen.height / 2 - 120, 400, 30), "Motion Blur:");
				// Each YES/NO pair saves "true" or "false" under the key Start reads, and enables
				// or disables the matching component on myFPSCam at once.
				if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 130, 70, 30), "YES"))
				{
                    PlayerPrefs.SetString("ActiveMotionBlur", "true");
                    PlayerPrefs.Save();
                    CameraMotionBlur cameraMotionBlur = (CameraMotionBlur)this.myFPSCam.GetComponent("CameraMotionBlur");
                    cameraMotionBlur.enabled = true;
				}
				if (GUI.Button(new Rect(Screen.width / 2 + 20, Screen.height / 2 - 130, 70, 30), "NO"))
				{
                    PlayerPrefs.SetString("ActiveMotionBlur", "false");
                    PlayerPrefs.Save();
                    CameraMotionBlur cameraMotionBlur2 = (CameraMotionBlur)this.myFPSCam.GetComponent("CameraMotionBlur");
                    cameraMotionBlur2.enabled = false;
				}
				GUI.Label(new Rect(Screen.width / 2 - 220, Screen.height / 2 - 90, 400, 30), "Sun Shafts:");
				if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 100, 70, 30), "YES"))
				{
                    PlayerPrefs.SetString("ActiveSunShafts", "true");
                    PlayerPrefs.Save();
                    SunShafts sunShafts = (SunShafts)this.myFPSCam.GetComponent("SunShafts");
                    sunShafts.enabled = true;
				}
				if (GUI.Button(new Rect(Screen.width / 2 + 20, Screen.height / 2 - 100, 70, 30), "NO"))
				{
                    PlayerPrefs.SetString("ActiveSunShafts", "false");
                    PlayerPrefs.Save();
                    SunShafts sunShafts2 = (SunShafts)this.myFPSCam.GetComponent("SunShafts");
                    sunShafts2.enabled = false;
				}
				// The row labelled Environment controls the Bloom component and the ActiveBloom
				// key.
				GUI.Label(new Rect(Screen.width / 2 - 220, Screen.height / 2 - 60, 400, 50), "Environment");
				if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 70, 70, 30), "YES"))
				{
                    PlayerPrefs.SetString("ActiveBloom", "true");
                    PlayerPrefs.Save();
                    Bloom bloom = (Bloom)this.myFPSCam.GetComponent("Bloom");
                    bloom.enabled = true;
				}
				if (GUI.Button(new Rect(Screen.width / 2 + 20, Screen.height / 2 - 70, 70, 30), "NO"))
				{
                    PlayerPrefs.SetString("ActiveBloom", "false");
                    PlayerPrefs.Save();
                    Bloom bloom2 = (Bloom)this.myFPSCam.GetComponent("Bloom");
                    bloom2.enabled = false;
				}
			}
        }
    }
}
