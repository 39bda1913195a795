/*
 * Runs a timed scene. On start it records progress in PlayerPrefs, reapplies the saved volume,
 * quality, resolution and camera effect choices, picks a loading hint and sets the objective text,
 * then loads lvl5 after 45 seconds. Each frame, Update turns showPauseMenu into a paused or
 * running game, and OnGUI draws the pause pages chosen by PauseMenu and the three PauseMenuOptions
 * flags. The options pages write the same PlayerPrefs keys and values that Start reads, so a
 * choice made here is restored the next time Start runs. Effect toggles act on components found on
 * myFPSCam, which must carry them.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LevelFourController : MonoBehaviour
{
	/// <summary>
	/// Camera whose CameraMotionBlur, SunShafts and Bloom components are switched on and off by
	/// Start and by the graphics page. Each lookup assumes the component is present; if it is
	/// missing, setting enabled fails on a null reference.
	/// </summary>
	public GameObject myFPSCam;

	public GameObject myJeepObject;

	public GUISkin mySkin;

	/// <summary>
	/// Master pause switch read by Update and OnGUI. While it is true, time is stopped, the cursor
	/// is freed and audio is paused.
	/// </summary>
	public bool showPauseMenu;

	/// <summary>
	/// Selects the main pause page, which is drawn only while showPauseMenu is also true.
	/// </summary>
	public bool PauseMenu;

	/// <summary>
	/// Selects the general options page holding volume, quality and resolution, not an audio-only
	/// page.
	/// </summary>
	public bool PauseMenuOptionsAudio;

	public bool PauseMenuOptionsGraphics;

	public bool PauseMenuOptionsControls;

	public Texture quaravelLogo;

	public GUISkin customGUI;

	public string currentObjective;

	/// <summary>
	/// Index from 0 to 3, set in Start, choosing one of four hints for tipString.
	/// </summary>
	public int tipIndex;

	/// <summary>
	/// Hint text shown under the loading label when returning to the main menu.
	/// </summary>
	public string tipString;

	public Texture backIMG;

	public Texture myLogo;

	public IEnumerator Start()
	{
		// Progress markers are written before anything else, so they are stored even if the level
		// is left before the timer below ends.
		PlayerPrefs.SetString("lastLvl", "lvl0a");
		PlayerPrefs.SetString("LvlPrologueUnlock", "true");
		PlayerPrefs.Save();
		// Volume defaults to full (1) when no value has been saved.
		AudioListener.volume = PlayerPrefs.GetFloat("Volume", 1f);
		// Each branch below maps a saved name to a quality level, and a name matching none of them
		// leaves the current level as it is. The names are the ones written by the quality buttons
		// in OnGUI.
		string savedQualitySetting = PlayerPrefs.GetString("Quality", "good");
		if (savedQualitySetting == "fastest")
		{
			QualitySettings.currentLevel = QualityLevel.Fastest;
		}
		if (savedQualitySetting == "fast")
		{
			QualitySettings.currentLevel = QualityLevel.Fast;
		}
		if (savedQualitySetting == "simple")
		{
			QualitySettings.currentLevel = QualityLevel.Simple;
		}
		if (savedQualitySetting == "good")
		{
			QualitySettings.currentLevel = QualityLevel.Good;
		}
		if (savedQualitySetting == "beautiful")
		{
			QualitySettings.currentLevel = QualityLevel.Beautiful;
		}
		if (savedQualitySetting == "fantastic")
		{
			QualitySettings.currentLevel = QualityLevel.Fantastic;
		}
		// The default is the current size, for example "1600x900" on a 1600 by 900 screen. That
		// matches none of the six sizes below, so nothing changes unless a resolution button saved
		// a value. Every listed size is applied fullscreen.
		string savedScreenResolutionSetting = PlayerPrefs.GetString("ScreenResolution", Screen.width + "x" + Screen.height);
		if (savedScreenResolutionSetting == "800x600")
		{
			Screen.SetResolution(800, 600, fullscreen: true);
		}
		if (savedScreenResolutionSetting == "1024x768")
		{
			Screen.SetResolution(1024, 768, fullscreen: true);
		}
		if (savedScreenResolutionSetting == "1280x800")
		{
			Screen.SetResolution(1280, 800, fullscreen: true);
		}
		if (savedScreenResolutionSetting == "1280x1024")
		{
			Screen.SetResolution(1280, 1024, fullscreen: true);
		}
		if (savedScreenResolutionSetting == "1366x768")
		{
			Screen.SetResolution(1366, 768, fullscreen: true);
		}
		if (savedScreenResolutionSetting == "1920x1080")
		{
			Screen.SetResolution(1920, 1080, fullscreen: true);
		}
		// Effects default to on, and any stored value other than the exact string "true" turns the
		// effect off.
		string activeMotionBlurEffect = PlayerPrefs.GetString("ActiveMotionBlur", "true");
		string activeSunShaftsEffect = PlayerPrefs.GetString("ActiveSunShafts", "true");
		string activeBloomEffect = PlayerPrefs.GetString("ActiveBloom", "true");
		string activeAntialiasingEffect = PlayerPrefs.GetString("ActiveAntialiasing", "true");
		if (activeMotionBlurEffect == "true")
		{
			CameraMotionBlur cameraMotionBlur = (CameraMotionBlur)myFPSCam.GetComponent("CameraMotionBlur");
			cameraMotionBlur.enabled = true;
		}
		else
		{
			CameraMotionBlur cameraMotionBlur = (CameraMotionBlur)myFPSCam.GetComponent("CameraMotionBlur");
			cameraMotionBlur.enabled = false;
		}
		if (activeSunShaftsEffect == "true")
		{
			SunShafts sunShafts = (SunShafts)myFPSCam.GetComponent("SunShafts");
			sunShafts.enabled = true;
		}
		else
		{
			SunShafts sunShafts = (SunShafts)myFPSCam.GetComponent("SunShafts");
			sunShafts.enabled = false;
		}
		if (activeBloomEffect == "true")
		{
			Bloom bloom = (Bloom)myFPSCam.GetComponent("Bloom");
			bloom.enabled = true;
		}
		else
		{
			Bloom bloom = (Bloom)myFPSCam.GetComponent("Bloom");
			bloom.enabled = false;
		}
		if (activeAntialiasingEffect == "true")
		{
		}
		// The integer overload excludes the upper bound, so the result is 0, 1, 2 or 3 and exactly
		// one hint below is picked.
		tipIndex = UnityEngine.Random.Range(0, 4);
		if (tipIndex == 0)
		{
			tipString = "Hint: Avoid looking SlenderMan too long or he will kill you.";
		}
		if (tipIndex == 1)
		{
			tipString = "Hint: The 8 are pages which are randomly placed in the level 'alone'";
		}
		if (tipIndex == 2)
		{
			tipString = "Hint: Extras are hidden in levels, finding it will give you informations about the case";
		}
		if (tipIndex == 3)
		{
			tipString = "Hint: The Slenderman was created by Alex Marlow for an horror photo contest !";
		}
		currentObjective = "Goal - Listen to the radio";
		// The cursor is captured for play. Update reapplies this every frame according to the
		// pause flag.
		Screen.lockCursor = true;
		Screen.showCursor = false;
		GameJoltAPIManager myGJScript = (GameJoltAPIManager)GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager));
		// WaitForSeconds runs on scaled time. While the pause menu holds timeScale at 0 this
		// countdown stops, so the load of lvl5 is delayed by the time spent paused.
		yield return new WaitForSeconds(45);
		Application.LoadLevel("lvl5");
	}

	/// <summary>
	/// Applies the pause state every frame rather than on change, so time scale, cursor and audio
	/// always follow showPauseMenu, even if other code alters them in between.
	/// </summary>
	public void Update()
	{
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
	}

	/// <summary>
	/// Unity may call this several times per frame, and each GUI.Button returns true only in the
	/// pass that handles the click. Pages are chosen by flags checked in order. A flag set by a
	/// button earlier in the pass can draw its page in the same pass, while a page checked earlier
	/// waits for the next pass.
	/// </summary>
	public void OnGUI()
	{
		GUI.skin = customGUI;
		if (showPauseMenu == true)
		{
			if (PauseMenu == true)
			{
				GUI.Box(new Rect(Screen.width, Screen.height, 0f, 0f), string.Empty);
				GUI.DrawTexture(new Rect(Screen.width / 2 - 300, 20f, 600f, 100f), quaravelLogo);
				GUI.Label(new Rect(30f, Screen.height - 50, Screen.width - 60, 30f), currentObjective);
				// Clearing both flags resumes play, and Update restores time scale, cursor lock
				// and audio on its next run.
				if (GUI.Button(new Rect(Screen.width / 2 - 100, 150f, 200f, 30f), "Continue"))
				{
					showPauseMenu = false;
					PauseMenu = false;
				}
				// The loading screen drawn here exists only for the pass in which the click is
				// handled; LoadLevelAsync starts the scene change. Clearing showPauseMenu lets
				// Update set timeScale back to 1 while the new scene loads.
				if (GUI.Button(new Rect(Screen.width / 2 - 125, 190f, 270f, 30f), "Back to main menu"))
				{
					Screen.lockCursor = true;
					showPauseMenu = false;
					GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), backIMG);
					GUI.DrawTexture(new Rect(20f, 20f, 256f, 128f), myLogo);
					GUI.Label(new Rect(50f, Screen.height - 100, Screen.width - 50, 35f), "loading...");
					GUI.Label(new Rect(50f, Screen.height - 50, Screen.width - 50, 35f), tipString);
					Application.LoadLevelAsync("MainMenu");
				}
				// Switches from the main page to the general options page. That page is checked
				// just below, so it is drawn in this same pass.
				if (GUI.Button(new Rect(Screen.width / 2 - 100, 230f, 200f, 30f), "Options"))
				{
					PauseMenuOptionsAudio = true;
					PauseMenu = false;
				}
				if (GUI.Button(new Rect(Screen.width / 2 - 100, 270f, 200f, 30f), "Achievements"))
				{
					// The manager is looked up by object name on each click, so an object named
					// _GameJoltAPIManager must exist in the scene.
					GameJoltAPIManager myGJScript = (GameJoltAPIManager)GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager));
					myGJScript.ShowTrophiesWindow();
				}
				if (GUI.Button(new Rect(Screen.width / 2 - 135, 340f, 270f, 30f), "Login to GameJolt"))
				{
					GameJoltAPIManager myGJScript = (GameJoltAPIManager)GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager));
					myGJScript.ShowLoginWindow(true);
				}
				if (GUI.Button(new Rect(Screen.width / 2 - 100, 380f, 200f, 30f), "Exit"))
				{
					Application.Quit();
				}
			}
			if (PauseMenuOptionsAudio)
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
				GUI.Label(new Rect(Screen.width / 2 - 210, Screen.height / 2 - 140, 100f, 30f), "Sound");
				// The slider value is applied at once and written under the Volume key that Start
				// reads. This runs on every GUI pass while the page is open, not only when the
				// slider moves.
				AudioListener.volume = GUI.HorizontalSlider(new Rect(Screen.width / 2 - 130, Screen.height / 2 - 140, 150f, 30f), AudioListener.volume, 0f, 1f);
				PlayerPrefs.SetFloat("Volume", AudioListener.volume);
				PlayerPrefs.Save();
				GUI.Label(new Rect(Screen.width / 2 - 210, Screen.height / 2 - 100, 200f, 30f), "Quality Level");
				// Button labels and quality levels differ: Lowest is Fastest, Low is Fast, Good is
				// Simple, Great is Good, High is Beautiful and Highest is Fantastic. The stored
				// strings match those Start compares against.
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
				// Each size button stores the same "WxH" string that Start compares, so the choice
				// is reapplied the next time the level starts.
				if (GUI.Button(new Rect(Screen.width / 2 - 210, Screen.height / 2 + 45, 130f, 30f), "800x600"))
				{
					Screen.SetResolution(800, 600, fullscreen: true);
					PlayerPrefs.SetString("ScreenResolution", "800x600");
					PlayerPrefs.Save();
				}
				if (GUI.Button(new Rect(Screen.width / 2 - 70, Screen.height / 2 + 45, 130f, 30f), "1024x768"))
				{
					Screen.SetResolution(1024, 768, fullscreen: true);
					PlayerPrefs.SetString("ScreenResolution", "1024x768");
					PlayerPrefs.Save();
				}
				if (GUI.Button(new Rect(Screen.width / 2 + 90, Screen.height / 2 + 45, 130f, 30f), "1280x800"))
				{
					Screen.SetResolution(1280, 800, fullscreen: true);
					PlayerPrefs.SetString("ScreenResolution", "1280x800");
					PlayerPrefs.Save();
				}
				if (GUI.Button(new Rect(Screen.width / 2 - 210, Screen.height / 2 + 85, 130f, 30f), "1280x1024"))
				{
					Screen.SetResolution(1280, 1024, fullscreen: true);
					PlayerPrefs.SetString("ScreenResolution", "1280x1024");
					PlayerPrefs.Save();
				}
				if (GUI.Button(new Rect(Screen.width / 2 - 70, Screen.height / 2 + 85, 130f, 30f), "1366x768"))
				{
					Screen.SetResolution(1366, 768, fullscreen: true);
					PlayerPrefs.SetString("ScreenResolution", "1366x768");
					PlayerPrefs.Save();
				}
				if (GUI.Button(new Rect(Screen.width / 2 + 90, Screen.height / 2 + 85, 130f, 30f), "1920x1080"))
				{
					Screen.SetResolution(1920, 1080, fullscreen: true);
					PlayerPrefs.SetString("ScreenResolution", "1920x1080");
					PlayerPrefs.Save();
				}
			}
			// The same tab row as the options panel, with an extra Keybindings tab that opens the
			// Keybindings page below.
			if (PauseMenuOptionsGraphics)
			{
				// Back, General and Graphics behave as on the general page, and Graphics only
				// keeps this page selected.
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
				if (GUI.Button(new Rect(Screen.width / 2 + 75, Screen.height / 2 - 200, 170f, 30f), "Keybindings"))
				{
					PauseMenuOptionsAudio = false;
					PauseMenuOptionsGraphics = false;
					PauseMenuOptionsControls = true;
				}
				// Each YES/NO pair saves "true" or "false" under the key Start reads and toggles
				// the matching camera component immediately.
				GUI.Label(new Rect(Screen.width / 2 - 220, Screen.height / 2 - 120, 400f, 30f), "Motion Blur:");
				if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 130, 70f, 30f), "YES"))
				{
					PlayerPrefs.SetString("ActiveMotionBlur", "true");
					PlayerPrefs.Save();
					CameraMotionBlur cameraMotionBlur = (CameraMotionBlur)myFPSCam.GetComponent("CameraMotionBlur");
					cameraMotionBlur.enabled = true;
				}
				if (GUI.Button(new Rect(Screen.width / 2 + 20, Screen.height / 2 - 130, 70f, 30f), "NO"))
				{
					PlayerPrefs.SetString("ActiveMotionBlur", "false");
					PlayerPrefs.Save();
					CameraMotionBlur cameraMotionBlur = (CameraMotionBlur)myFPSCam.GetComponent("CameraMotionBlur");
					cameraMotionBlur.enabled = false;
				}
				GUI.Label(new Rect(Screen.width / 2 - 220, Screen.height / 2 - 90, 400f, 30f), "Sun Shafts:");
				if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 100, 70f, 30f), "YES"))
				{
					PlayerPrefs.SetString("ActiveSunShafts", "true");
					PlayerPrefs.Save();
					SunShafts sunShafts = (SunShafts)myFPSCam.GetComponent("SunShafts");
					sunShafts.enabled = true;
				}
				if (GUI.Button(new Rect(Screen.width / 2 + 20, Screen.height / 2 - 100, 70f, 30f), "NO"))
				{
					PlayerPrefs.SetString("ActiveSunShafts", "false");
					PlayerPrefs.Save();
					SunShafts sunShafts = (SunShafts)myFPSCam.GetComponent("SunShafts");
					sunShafts.enabled = false;
				}
				// The Environment row controls the Bloom component and the ActiveBloom key.
				GUI.Label(new Rect(Screen.width / 2 - 220, Screen.height / 2 - 60, 400f, 50f), "Environment");
				if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 70, 70f, 30f), "YES"))
				{
					PlayerPrefs.SetString("ActiveBloom", "true");
					PlayerPrefs.Save();
					Bloom bloom = (Bloom)myFPSCam.GetComponent("Bloom");
					bloom.enabled = true;
				}
				if (GUI.Button(new Rect(Screen.width / 2 + 20, Screen.height / 2 - 70, 70f, 30f), "NO"))
				{
					PlayerPrefs.SetString("ActiveBloom", "false");
					PlayerPrefs.Save();
					Bloom bloom = (Bloom)myFPSCam.GetComponent("Bloom");
					bloom.enabled = false;
				}
			}
			// The Keybindings page: its box and the way back to the main pause page.
			if (PauseMenuOptionsControls)
			{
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
}
