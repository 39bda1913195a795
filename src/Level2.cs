/*
 * Runs the level's scene logic. On start it records progress, reapplies the saved volume, quality,
 * resolution and camera effect settings from PlayerPrefs, picks a random loading hint and posts
 * the opening objective. Each frame, Update watches the generator counter and the pause key, and
 * sets time scale, cursor and audio pause from showPauseMenu. OnGUI draws the end-of-level loading
 * screen and the pause menu; which menu panel appears depends on the PauseMenu and
 * PauseMenuOptions flags. Settings changed in the options panels are written back under the same
 * PlayerPrefs keys that Start reads, so both sides must agree on the exact strings.
 */
using UnityEngine;

[System.Serializable]
public class Level2 : MonoBehaviour
{
	public GameObject myFPSCam;
	public AudioClip newObjectiveSound;

	/// <summary>
	/// Master pause flag. Update flips it on the pause key and derives time scale, cursor and audio
	/// pause from it every frame, so clearing it from a button is enough to resume the game.
	/// </summary>
	public bool showPauseMenu;
	/// <summary>
	/// Chooses the pause panel shown while showPauseMenu is set: this flag shows the main buttons,
	/// and the Options flags below show the settings panels. The pause toggle and the panel buttons
	/// leave at most one of them true.
	/// </summary>
	public bool PauseMenu;
	public bool PauseMenuOptionsAudio;
	public bool PauseMenuOptionsGraphics;
	public bool PauseMenuOptionsControls;
	public Texture nightshadowsLogo;
	public GUISkin customGUI;
	public bool isEndLvl;
	/// <summary>
	/// Latch for the end screen, so the async load is requested on the first OnGUI call only, even
	/// though OnGUI runs for several events each frame.
	/// </summary>
	private bool isEndLvlLoading;
	/// <summary>
	/// Text shown along the bottom of the main pause panel.
	/// </summary>
	public string currentObjective;

	public GUISkin mySkin;
	/// <summary>
	/// Update compares this to exactly 2. On a match the one-time opening block runs and the value
	/// jumps to 4, so the block does not run again on later frames; any other value does nothing.
	/// </summary>
	public int generators_activated = 0;
	public GameObject fence;
	public GameObject myBackScreams;
	public GameObject axeObject;
	public bool axeTaken;
	public int tipIndex;
	/// <summary>
	/// Random hint chosen in Start and drawn on the loading screen when the player leaves for the
	/// main menu.
	/// </summary>
	public string tipString;

	public Texture backIMG;
	public Texture myLogo;
	public bool canPause;

	/// <summary>
	/// Gives canPause its default of true; a value serialized in the inspector is applied after
	/// construction and can override it.
	/// </summary>
	public Level2()
	{
		canPause = true;
	}

	public virtual void  Start()
	{
		// Save flushes these progress keys to disk right away, so they persist even if the game
		// exits soon after.
		PlayerPrefs.SetString("lastLvl", "lvl2");
		PlayerPrefs.SetString("LvlTheInvestigatorUnlock", "true");
		PlayerPrefs.Save();
		// Load audio settings
		AudioListener.volume = PlayerPrefs.GetFloat("Volume",1);

		// Load graphics setting
		var myQuality = PlayerPrefs.GetString("Quality", "good");
		// Exact-match chain: a stored string that matches none of the six leaves the quality level
		// unchanged. The strings must match the ones the quality buttons in OnGUI store.
		if (myQuality == "fastest")
			QualitySettings.currentLevel = QualityLevel.Fastest;
		if (myQuality == "fast")
			QualitySettings.currentLevel = QualityLevel.Fast;
		if (myQuality == "simple")
			QualitySettings.currentLevel = QualityLevel.Simple;
		if (myQuality == "good")
			QualitySettings.currentLevel = QualityLevel.Good;
		if (myQuality == "beautiful")
			QualitySettings.currentLevel = QualityLevel.Beautiful;
		if (myQuality == "fantastic")
			QualitySettings.currentLevel = QualityLevel.Fantastic;
		// Load graphics setting
		var myResolution = PlayerPrefs.GetString("ScreenResolution", Screen.width+"x"+Screen.height);
		// The default is the current size. On a 1600x900 screen, for example, it is "1600x900",
		// which matches none of these cases, so with nothing saved the resolution stays as it is.
		// Every match switches to fullscreen.
		if (myResolution == "800x600")
			Screen.SetResolution(800, 600, true);
		if (myResolution == "1024x768")
			Screen.SetResolution(1024, 768, true);
		if (myResolution == "1280x800")
			Screen.SetResolution(1280, 800, true);
		if (myResolution == "1280x1024")
			Screen.SetResolution(1280, 1024, true);
		if (myResolution == "1366x768")
			Screen.SetResolution(1366, 768, true);
		if (myResolution == "1920x1080")
			Screen.SetResolution(1920, 1080, true);
		// Effect toggles are stored as the strings "true" or "false" and default to "true". Any
		// value other than exactly "true" turns the effect off.
		var ActiveMotionBlur = PlayerPrefs.GetString("ActiveMotionBlur", "true");
		var ActiveSunShafts = PlayerPrefs.GetString("ActiveSunShafts", "true");
		var ActiveBloom = PlayerPrefs.GetString("ActiveBloom", "true");
		var ActiveAntialiasing = PlayerPrefs.GetString("ActiveAntialiasing", "true");
		if (ActiveMotionBlur == "true")
		{
			// myFPSCam must carry CameraMotionBlur, SunShafts and Bloom components. Each is found
			// by type name and used without a null check.
			var myCameraMotionBlur = (CameraMotionBlur)myFPSCam.GetComponent("CameraMotionBlur");
			myCameraMotionBlur.enabled = true;
		}
		else
		{
			var myCameraMotionBlur = (CameraMotionBlur)myFPSCam.GetComponent("CameraMotionBlur");
			myCameraMotionBlur.enabled = false;
		}
		if (ActiveSunShafts == "true")
		{
			var mySunShafts = (SunShafts)myFPSCam.GetComponent("SunShafts");
			mySunShafts.enabled = true;
		}
		else
		{
			var mySunShafts = (SunShafts)myFPSCam.GetComponent("SunShafts");
			mySunShafts.enabled = false;
		}
		if (ActiveBloom == "true")
		{
			var myBloom = (Bloom)myFPSCam.GetComponent("Bloom");
			myBloom.enabled = true;
		}
		else
		{
			var myBloom = (Bloom)myFPSCam.GetComponent("Bloom");
			myBloom.enabled = false;
		}
		// The integer overload of Random.Range excludes its upper bound, so this gives 0 to 3, one
		// value for each of the four hints below.
		tipIndex = Random.Range(0, 4);
		if (tipIndex == 0) tipString = "Hint: Avoid looking SlenderMan too long or he will kill you.";
		if (tipIndex == 1) tipString = "Hint: SlenderMan likes a lot waiting for people in the woods...";
		if (tipIndex == 2) tipString = "Hint: Extras are hidden in levels, finding it will give you informations about the case";
		if (tipIndex == 3) tipString = "Hint: You cannot escape the SlenderMan";

		currentObjective = "Goal - Explore the area";

		// Needs a scene object named _GameJoltAPIManager with this component. It is looked up even
		// when no trophy is unlocked.
		var myGameJolt = ((GameJoltAPIManager)GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager)));
		// Beginlvl2 works as a first-visit flag. Only while it is missing or "false" is it set to
		// "true" and the trophy unlocked, so later visits skip the unlock.
		if (PlayerPrefs.GetString("Beginlvl2", "false") == "false")
		{
			PlayerPrefs.SetString("Beginlvl2", "true");
			PlayerPrefs.Save();
			if (PlayerPrefs.GetString("Beginlvl2", "false") == "true")
			{
				myGameJolt.UnlockTrophy(36695);
			}
		}

		var myObjectiveNotificator = (NewObjectiveLvl0)GameObject.Find("ObjectiveNotificator").GetComponent(typeof(NewObjectiveLvl0));
		// gText is assigned before UpdateObjective is called, so the notificator shows this text.
		// It differs from currentObjective, which appears only in the pause menu.
		myObjectiveNotificator.gText = "Explore the area to find an exit";
		myObjectiveNotificator.UpdateObjective();
	}

	public virtual void  Update()
	{
		// One-shot step. The background music stops looping, so it ends after its current pass;
		// the scream object is enabled and the fence is hidden.
		if (generators_activated == 2)
		{
			GameObject.Find("BackMusic").audio.loop = false;
			myBackScreams.SetActive(true);
			fence.SetActive(false);
			generators_activated = 4;
		}

		// The input manager and the saved PauseKey are looked up every frame, and the stored key
		// name is mapped to a KeyCode. This needs a scene object named InputManager with a
		// myInputs component.
		var myInput = (myInputs)GameObject.Find("InputManager").GetComponent(typeof(myInputs));
		if (Input.GetKeyDown(myInput.GetStringKeyToKeyCode(PlayerPrefs.GetString("PauseKey"))))
		{
			// Each press flips pause and always starts on the main panel with every options panel
			// closed, so reopening the menu never lands inside a settings panel.
			showPauseMenu = !showPauseMenu;
			PauseMenu = showPauseMenu;
			PauseMenuOptionsAudio = false;
			PauseMenuOptionsGraphics = false;
			PauseMenuOptionsControls = false;
		}
		// This runs every frame, not only on a toggle, so buttons that just clear showPauseMenu
		// resume play on the next Update. Update still runs when Time.timeScale is 0, so the pause
		// key keeps working while paused.
		if (showPauseMenu)
		{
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

	public virtual void  OnGUI()
	{
		GUI.skin = customGUI;
		// While isEndLvl is set, the loading screen is drawn on each OnGUI call until the scene
		// switches; the async load of the thanks scene is started once.
		if (isEndLvl)
		{
			// The end screen and the pause menu are not exclusive; if isEndLvl and showPauseMenu
			// are both set, both are drawn in the same pass.
			if (!isEndLvlLoading) Application.LoadLevelAsync("lvlDemoThanks");
			isEndLvlLoading = true;
			GUI.skin = mySkin;
			Screen.lockCursor = true;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), backIMG);
			GUI.DrawTexture(new Rect(20, 20, 256, 128), myLogo);
			GUI.Label(new Rect(50, Screen.height - 100, Screen.width - 50, 35), "loading...");

			GUI.Label(new Rect(50, Screen.height - 50, Screen.width - 50, 35), "Thanks for playing the demo of Night Shadows - More is coming soon !");
		}
		if (showPauseMenu)
		{
			if (PauseMenu)
			{
				GUI.Box(new Rect(Screen.width, Screen.height, 0, 0), string.Empty);

				// Centres a 600-pixel-wide logo. On a 1280-pixel screen, for example, it starts at
				// x = 640 - 300 = 340.
				GUI.DrawTexture(new Rect((Screen.width / 2) - 300, 20, 600, 100), nightshadowsLogo);

				GUI.Label(new Rect(30, Screen.height - 50, Screen.width - 60, 30), currentObjective);

				if (GUI.Button(new Rect((Screen.width / 2) - 100, 150, 200, 30), "Continue"))
				{
					// Only the flags are cleared here. The next Update restores time scale, cursor
					// lock and audio.
					showPauseMenu = false;
					PauseMenu = false;
				}
				if (GUI.Button(new Rect((Screen.width / 2) - 125, 190, 270, 30), "Back to main menu"))
				{
					Screen.lockCursor = true;
					// Clearing showPauseMenu makes the next Update set the time scale back to 1
					// and unpause audio while the MainMenu scene loads asynchronously.
					showPauseMenu = false;
					GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), backIMG);
					GUI.DrawTexture(new Rect(20, 20, 256, 128), myLogo);
					GUI.Label(new Rect(50, Screen.height - 100, Screen.width - 50, 35), "loading...");

					GUI.Label(new Rect(50, Screen.height - 50, Screen.width - 50, 35), tipString);

					Application.LoadLevelAsync("MainMenu");

				}
				if (GUI.Button(new Rect((Screen.width / 2) - 100, 230, 200, 30), "Options"))
				{
					// Options opens the General settings panel and hides the main buttons; its
					// Back button sets PauseMenu true again.
					PauseMenuOptionsAudio = true;
					PauseMenu = false;

				}
				if (GUI.Button(new Rect((Screen.width / 2) - 100, 270, 200, 30), "Achievements"))
				{
					var myGameJolt = ((GameJoltAPIManager)GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager)));
					myGameJolt.ShowTrophiesWindow();
				}
				if (GUI.Button(new Rect((Screen.width / 2) - 135, 340, 270, 30), "Login to GameJolt"))
				{
					var myGameJolt = ((GameJoltAPIManager)GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager)));
					myGameJolt.ShowLoginWindow(true);
				}
				if (GUI.Button(new Rect((Screen.width / 2) - 100, 380, 200, 30), "Exit"))
				{
					// Application.Quit has no effect when running in the editor.
					Application.Quit();
				}
			}
			// General panel: sound volume, quality level and screen resolution. Its header buttons
			// switch panels by setting exactly one Options flag.
			if (PauseMenuOptionsAudio)
			{
				GUI.Box(new Rect((Screen.width / 2) - 250, (Screen.height / 2) - 250, 500, 500), string.Empty);

				// Button back
				if (GUI.Button(new Rect((Screen.width / 2) - 240, (Screen.height / 2) - 240, 150, 30), "< Back"))
				{
					PauseMenuOptionsAudio = false;
					PauseMenuOptionsGraphics = false;
					PauseMenuOptionsControls = false;
					PauseMenu = true;
				}

				// Button audio
				if (GUI.Button(new Rect((Screen.width / 2) - 225, (Screen.height / 2) - 200, 150, 30), "General"))
				{
					PauseMenuOptionsAudio = true;
					PauseMenuOptionsGraphics = false;
					PauseMenuOptionsControls = false;
				}

				// Button graphics
				if (GUI.Button(new Rect((Screen.width / 2) - 115, (Screen.height / 2) - 200, 200, 30), "Graphics"))
				{
					PauseMenuOptionsAudio = false;
					PauseMenuOptionsGraphics = true;
					PauseMenuOptionsControls = false;
				}

				// Audio Settings
				GUI.Label(new Rect((Screen.width / 2) - 210, (Screen.height / 2) - 140, 100, 30), "Sound");
				// The slider starts from the live volume and writes it straight back. The value is
				// stored and saved on every OnGUI call while this panel is open, not only when it
				// changes.
				AudioListener.volume = GUI.HorizontalSlider(new Rect((Screen.width / 2) - 130, (Screen.height / 2) - 140, 150, 30), AudioListener.volume, 0.0F, 1.0F);
				PlayerPrefs.SetFloat("Volume", AudioListener.volume);
				PlayerPrefs.Save();

				// Graphics Settings

				// Quality Level
				GUI.Label(new Rect((Screen.width / 2) - 210, (Screen.height / 2) - 100, 200, 30), "Quality Level");
				// Button labels sit one step off the QualityLevel names: Lowest gives Fastest, Low
				// gives Fast, Good gives Simple, Great gives Good, High gives Beautiful and
				// Highest gives Fantastic. The stored strings are the ones Start parses.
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

				// Resolution Screen
				GUI.Label(new Rect((Screen.width / 2) - 210, (Screen.height / 2) + 10, 200, 30), "Screen resolution");
				// Each resolution button applies fullscreen at once and saves the same "WxH"
				// string that Start compares against on the next load.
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
			// Graphics panel. The Back, General and Graphics header buttons repeat those of the
			// General panel, so either panel can switch to the other.
			if (PauseMenuOptionsGraphics)
			{
				GUI.Box(new Rect((Screen.width / 2) - 250, (Screen.height / 2) - 250, 500, 500), string.Empty);

				// Button back
				if (GUI.Button(new Rect((Screen.width / 2) - 240, (Screen.height / 2) - 240, 150, 30), "< Back"))
				{
					PauseMenuOptionsAudio = false;
					PauseMenuOptionsGraphics = false;
					PauseMenuOptionsControls = false;
					PauseMenu = true;
				}

				// Button audio
				if (GUI.Button(new Rect((Screen.width / 2) - 225, (Screen.height / 2) - 200, 150, 30), "General"))
				{
					PauseMenuOptionsAudio = true;
					PauseMenuOptionsGraphics = false;
					PauseMenuOptionsControls = false;
				}

				// Button graphics
				if (GUI.Button(new Rect((Screen.width / 2) - 115, (Screen.height / 2) - 200, 200, 30), "Graphics"))
				{
					PauseMenuOptionsAudio = false;
					PauseMenuOptionsGraphics = true;
					PauseMenuOptionsControls = false;
				}

				// Graphics Settings
				// Motion Blur
				GUI.Label(new Rect((Screen.width / 2) - 220, (Screen.height / 2) - 120, 400, 30), "Motion Blur:");
				// YES
				if (GUI.Button(new Rect((Screen.width / 2) - 50, (Screen.height / 2) - 130, 70, 30), "YES"))
				{
					// Each YES or NO button saves "true" or "false" under the key Start reads and
					// toggles the camera component at once.
					PlayerPrefs.SetString("ActiveMotionBlur", "true");
					PlayerPrefs.Save();
					var myCameraMotionBlur = (CameraMotionBlur)myFPSCam.GetComponent("CameraMotionBlur");
					myCameraMotionBlur.enabled = true;
				}
				// NO
				if (GUI.Button(new Rect((Screen.width / 2) + 20, (Screen.height / 2) - 130, 70, 30), "NO"))
				{
					PlayerPrefs.SetString("ActiveMotionBlur", "false");
					PlayerPrefs.Save();
					var myCameraMotionBlur = (CameraMotionBlur)myFPSCam.GetComponent("CameraMotionBlur");
					myCameraMotionBlur.enabled = false;
				}

				// Sun Shafts
				GUI.Label(new Rect((Screen.width / 2) - 220, (Screen.height / 2) - 90, 400, 30), "Sun Shafts:");
				// YES
				if (GUI.Button(new Rect((Screen.width / 2) - 50, (Screen.height / 2) - 100, 70, 30), "YES"))
				{
					PlayerPrefs.SetString("ActiveSunShafts", "true");
					PlayerPrefs.Save();
					var mySunShafts = (SunShafts)myFPSCam.GetComponent("SunShafts");
					mySunShafts.enabled = true;
				}
				// NO
				if (GUI.Button(new Rect((Screen.width / 2) + 20, (Screen.height / 2) - 100, 70, 30), "NO"))
				{
					PlayerPrefs.SetString("ActiveSunShafts", "false");
					PlayerPrefs.Save();
					var mySunShafts = (SunShafts)myFPSCam.GetComponent("SunShafts");
					mySunShafts.enabled = false;
				}

				// Bloom
				GUI.Label(new Rect((Screen.width / 2) - 220, (Screen.height / 2) - 60, 400, 50), "Environment");
				// YES
				if (GUI.Button(new Rect((Screen.width / 2) - 50, (Screen.height / 2) - 70, 70, 30), "YES"))
				{
					// The row labelled Environment controls the Bloom component through the
					// ActiveBloom key.
					PlayerPrefs.SetString("ActiveBloom", "true");
					PlayerPrefs.Save();
					var myBloom = (Bloom)myFPSCam.GetComponent("Bloom");
					myBloom.enabled = true;
				}
				// NO
				if (GUI.Button(new Rect((Screen.width / 2) + 20, (Screen.height / 2) - 70, 70, 30), "NO"))
				{
					PlayerPrefs.SetString("ActiveBloom", "false");
					PlayerPrefs.Save();
					var myBloom = (Bloom)myFPSCam.GetComponent("Bloom");
					myBloom.enabled = false;
				}

			}
		}
	}
}
