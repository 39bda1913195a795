/*
 * Runs the third level's settings and pause menu. Start records this level as last played,
 * re-applies the saved volume, quality, resolution and camera effects from PlayerPrefs, picks a
 * tip, and sends the first objective to the notifier. Update toggles pause on the configured key
 * and freezes or resumes time, cursor and audio to match. OnGUI draws the page chosen by the page
 * flags. Its buttons apply a setting at once and save it under the same keys Start reads, so
 * choices carry into the next load.
 */
using UnityEngine;

[System.Serializable]
public class Level3Controller : MonoBehaviour 
{
	//GAME OBJ
	public GameObject myFPSCam;
	
	//SOUNDS
	public AudioClip newObjectiveSound;
	
	//PAUSE STUFF
	public bool showPauseMenu = false;
	/// <summary>
	/// PauseMenu, PauseMenuOptionsAudio and PauseMenuOptionsGraphics choose which page OnGUI draws
	/// while showPauseMenu is true. The button handlers and Update keep at most one of them true at
	/// a time.
	/// </summary>
	public bool PauseMenu = false;
	public bool PauseMenuOptionsAudio = false;
	public bool PauseMenuOptionsGraphics = false;
	public bool PauseMenuOptionsControls = false;
			
	//GRAPHICS
	public Texture nightshadowsLogo;
	public GUISkin customGUI ;
	
	//SCRIPT
	public string currentObjective = "";
	
	//TIPS
	public int tipIndex = 0;
	public string tipString = "";
	public Texture backIMG;
	public Texture myLogo;
	
	//PAUSE ACTIVE
	public bool canPause = true;
		

	//on start
	public void Start()
	{

		// PlayerPrefs.Save writes these to disk as soon as the level starts, not only when the
		// game quits.
		PlayerPrefs.SetString("lastLvl", "lvl3");        
		PlayerPrefs.SetString("LvlSewersUnlock", "true");
        PlayerPrefs.Save();
        
        
        // Volume defaults to 1 (full) when nothing has been saved yet. The options slider writes
        // this same key.
        AudioListener.volume = PlayerPrefs.GetFloat("Volume", 1);
		
		//quality
		string myqualitysetting = PlayerPrefs.GetString("Quality", "good");
		// A stored string that matches none of the six names leaves the current quality level
		// untouched. The default "good" is what the "Great" button stores.
		if(myqualitysetting == "fastest")
		{
		QualitySettings.currentLevel = QualityLevel.Fastest;
		}
		if(myqualitysetting == "fast")
		{
		QualitySettings.currentLevel = QualityLevel.Fast;
		}
		if(myqualitysetting == "simple")
		{
		QualitySettings.currentLevel = QualityLevel.Simple;
		}
		if(myqualitysetting == "good")
		{
		QualitySettings.currentLevel = QualityLevel.Good;
		}
		if(myqualitysetting == "beautiful")
		{
		QualitySettings.currentLevel = QualityLevel.Beautiful;
		}
		if(myqualitysetting == "fantastic")
		{
		QualitySettings.currentLevel = QualityLevel.Fantastic;
		}
		
		//screen size
		string myscreensetting = PlayerPrefs.GetString("ScreenResolution", Screen.width + "x" + Screen.height);
		// The default is the current size, such as "1600x900". If that value or the stored one is
		// not one of the six listed sizes, no branch runs and the resolution stays as it is. Every
		// listed size is applied fullscreen.
		if(myscreensetting == "800x600")
		{
			Screen.SetResolution(800, 600, true);
		}
		if(myscreensetting == "1024x768")
		{
			Screen.SetResolution(1024, 768, true);
		}
		if(myscreensetting == "1280x800")
		{
			Screen.SetResolution(1280, 800, true);
		}
		if(myscreensetting == "1280x1024")
		{
			Screen.SetResolution(1280, 1024, true);
		}
		if(myscreensetting == "1366x768")
		{
			Screen.SetResolution(1366, 768, true);
		}
		if(myscreensetting == "1920x1080")
		{
			Screen.SetResolution(1920, 1080, true);
		}
		
		//graphics
		string activeblur = PlayerPrefs.GetString("ActiveMotionBlur", "true");
		string activesunshafts	= PlayerPrefs.GetString("ActiveSunShafts","true");
		string activebloom = PlayerPrefs.GetString("ActiveBloom","true");
		string myantialiasing = PlayerPrefs.GetString("ActiveAntialiasing", "true");
		
		// Each effect is on by default, and any stored value other than exactly "true" turns it
		// off. The components are fetched by type name from myFPSCam.
		if(activeblur == "true")
		{
			CameraMotionBlur myblur = (CameraMotionBlur) myFPSCam.GetComponent("CameraMotionBlur");
			myblur.enabled = true;
		}
		else	
		{
			CameraMotionBlur myblurto = (CameraMotionBlur) myFPSCam.GetComponent("CameraMotionBlur");
			myblurto.enabled = false;
		}
		
		if(activesunshafts == "true")
		{
			SunShafts mysunshafts = (SunShafts) myFPSCam.GetComponent("SunShafts");
			mysunshafts.enabled = true;
		}
		else	
		{
			SunShafts mysunshaftsto = (SunShafts) myFPSCam.GetComponent("SunShafts");
			mysunshaftsto.enabled = false;
		}
		if(activebloom == "true")
		{
			Bloom mybloom = (Bloom) myFPSCam.GetComponent("Bloom");
			mybloom.enabled = true;
		}
		else	
		{
			Bloom mybloomto = (Bloom) myFPSCam.GetComponent("Bloom");
			mybloomto.enabled = false;
		}

		// With int arguments Random.Range excludes the upper bound, so tipIndex is 0 to 3 and
		// exactly one of the four hints is picked.
		tipIndex = Random.Range(0,4);
		if(tipIndex == 0)
		{
			tipString = "Hint: Avoid looking SlenderMan too long or he will kill you.";
		}
		if(tipIndex == 1)
		{
			tipString = "Hint: The 8 are pages which are randomly placed in the level 'alone'";
		}
		if(tipIndex == 2)
		{
			tipString = "Hint: Extras are hidden in levels, finding it will give you informations about the case";
		}
		if(tipIndex == 3)
		{
			tipString = "Hint: The Slenderman was created by Dana Holt for an horror photo contest !";
		}
		
		//objective
		currentObjective = "Find a way out";
		
		//Achievement
		GameJoltAPIManager _GJAM =  (GameJoltAPIManager)GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager));
		
		//objective
		NewObjectiveLvl0 _myObj = (NewObjectiveLvl0)GameObject.Find("ObjectiveNotificator").GetComponent(typeof(NewObjectiveLvl0));
		// The notifier is found by the object name "ObjectiveNotificator". gText is assigned
		// before UpdateObjective so the call works with the new text.
		_myObj.gText = "Find a way out";
		_myObj.UpdateObjective();
	}
	
	//on update
	public void Update()
	{
		//controls
		
		myInputs _inputManager = (myInputs)GameObject.Find("InputManager").GetComponent(typeof(myInputs));
		// The pause key is stored as a string under "PauseKey" and turned into a key code by the
		// input manager, which is looked up by name every frame.
		if(Input.GetKeyDown(_inputManager.GetStringKeyToKeyCode(PlayerPrefs.GetString("PauseKey"))))
		{
			showPauseMenu = !showPauseMenu;
			// PauseMenu copies the new state so opening always lands on the main page. The option
			// flags are cleared so closing and reopening never resumes inside a sub-page.
			PauseMenu = showPauseMenu;
			
			PauseMenuOptionsAudio = false;
			PauseMenuOptionsGraphics = false;
			PauseMenuOptionsControls = false;
		}
		
		if(showPauseMenu)
		{
			// These are applied every frame, not only on a toggle, so buttons that just clear
			// showPauseMenu take effect on the next Update. A time scale of 0 stops scaled time
			// and physics, and the cursor is freed for clicking.
			Time.timeScale = 0.0f;
			Screen.lockCursor = false;
			Screen.showCursor = true;
			AudioListener.pause = true;
		}
		else
		{
			Time.timeScale = 1.0f;
			Screen.lockCursor = true;
			Screen.showCursor = false;
			AudioListener.pause = false;
		}
	}
	
	//on GUI
	public void OnGUI () {
		//personalized Skin
		GUI.skin = customGUI;


		//show pause menu
		if(showPauseMenu && canPause)
		{
			//MAIN
			if(PauseMenu)
			{
			GUI.Box(new Rect(Screen.width, Screen.height, 0, 0),string.Empty);
			// The 600-pixel logo is centred by subtracting half its width. On a 1280-wide screen,
			// for example, it starts at x = 340.
			GUI.DrawTexture(new Rect(Screen.width / 2 - 300, 20, 600, 100), nightshadowsLogo);
			GUI.Label(new Rect(30, Screen.height - 50, Screen.width - 60, 30), currentObjective);
			// An immediate-mode button returns true in the GUI pass that handles its click, so
			// each if-block is that button's handler.
			if(GUI.Button(new Rect(Screen.width / 2 - 100, 150, 200, 30),
			"Continue"))
			{
			// Continue only clears flags. Update then restores time scale, cursor lock and audio
			// on the next frame.
			showPauseMenu = false;
			PauseMenu = false;

			}
			if(GUI.Button(new Rect(Screen.width / 2 - 125, 190, 200+50+20, 30),
			"Back to main menu"))
			{
				Screen.lockCursor = true;
				showPauseMenu = false;
				GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), backIMG);

				GUI.DrawTexture(new Rect(20,20,256,128),myLogo);
				GUI.Label(new Rect(50, Screen.height - 100, Screen.width - 50, 35),"loading...");

				GUI.Label(new Rect(50,Screen.height - 50, Screen.width - 50,35),tipString);

				// The main menu loads in the background. Clearing showPauseMenu above lets Update
				// set the time scale back to 1 rather than leave time frozen.
				Application.LoadLevelAsync("MainMenu");

			}
			if(GUI.Button(new Rect(Screen.width / 2 - 100, 230, 200, 30),
			"Options"))
			{
			// PauseMenu is cleared in this same pass, so the page checks below draw the general
			// page at once.
			PauseMenuOptionsAudio = true;
			PauseMenu=false;

			}
			if(GUI.Button(new Rect(Screen.width / 2 - 100, 230+40, 200, 30),
			"Achievements"))
				{
					// The achievements manager is found by object name on each click, and the
					// login button repeats the same lookup.
					GameJoltAPIManager _GJAM =  (GameJoltAPIManager)GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager));
				_GJAM.ShowTrophiesWindow();
				}
			if(GUI.Button(new Rect(Screen.width / 2 - 135, 230+40+40+30, 200+70, 30),
			"Login to GameJolt")){
			GameJoltAPIManager _GJAM =  (GameJoltAPIManager)GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager));
			_GJAM.ShowLoginWindow(true);
			}
			if(GUI.Button(new Rect(Screen.width / 2 - 100, 230+40+40+40+30, 200, 30),
			"Exit"))
			{
				Application.Quit();
			}
			}
			
			// The general page holds volume, quality and resolution in a 500-pixel box centred on
			// screen. Back returns to the main page, while General and Graphics switch tabs.
			if(PauseMenuOptionsAudio)
			{
				GUI.Box(new Rect(Screen.width/2 - 250, Screen.height/2 - 250, 500, 500),string.Empty);
				if(GUI.Button(new Rect(Screen.width / 2 - 240, Screen.height/2-240, 150, 30),
				"< Back"))
				{
				PauseMenuOptionsAudio = false;
				PauseMenuOptionsGraphics = false;
				PauseMenuOptionsControls=false;
				PauseMenu=true;
				}
				if(GUI.Button(new Rect(Screen.width / 2 - 225, Screen.height/2 -200, 150, 30),
				"General"))
				{
				PauseMenuOptionsAudio = true;
				PauseMenuOptionsGraphics = false;
				PauseMenuOptionsControls=false;
				}
				if(GUI.Button(new Rect(Screen.width / 2 -115, Screen.height/2 -200, 200, 30),
				"Graphics"))
				{
				PauseMenuOptionsAudio = false;
				PauseMenuOptionsGraphics = true;
				PauseMenuOptionsControls=false;
				}
			//SHOW MASTER VOLUME	
			GUI.Label(new Rect(Screen.width/2 -210, Screen.height/2 -140, 100, 30),
			"Sound");
			
			// The slider edits the listener volume directly over 0 to 1. The value is stored under
			// "Volume" on every GUI pass while this page is open, so Start restores it on the next
			// load.
			AudioListener.volume = GUI.HorizontalSlider(new Rect(Screen.width/2 - 130, Screen.height/2 -140, 150, 30), AudioListener.volume, 0.0f, 1.0f);
			
			PlayerPrefs.SetFloat("Volume", AudioListener.volume);
			PlayerPrefs.Save();
			
			GUI.Label(new Rect(Screen.width/2 -210,Screen.height/2 - 100,200,30),
			"Quality Level");
			
			// Each quality button applies a level and stores its lowercase name, the same strings
			// Start matches. The labels differ from those names: "Good" stores "simple", "Great"
			// stores "good" and "High" stores "beautiful".
			if(GUI.Button(new Rect(Screen.width/2 - 210, Screen.height/2 -60, 150, 30),"Lowest")) {
		QualitySettings.currentLevel = QualityLevel.Fastest;
		PlayerPrefs.SetString("Quality","fastest");
		PlayerPrefs.Save();
		}
		if(GUI.Button(new Rect(Screen.width/2 - 50, Screen.height/2 -60, 110, 30),"Low")) {
		QualitySettings.currentLevel = QualityLevel.Fast;
		PlayerPrefs.SetString("Quality","fast");
		PlayerPrefs.Save();
		}
		if(GUI.Button(new Rect(Screen.width/2 + 70, Screen.height/2 -60, 120, 30),"Good")) {
		QualitySettings.currentLevel = QualityLevel.Simple;
		PlayerPrefs.SetString("Quality","simple");
		PlayerPrefs.Save();
		}

		if(GUI.Button(new Rect(Screen.width/2 - 210, Screen.height/2 -30, 110, 30),"Great")) {
		QualitySettings.currentLevel = QualityLevel.Good;
		PlayerPrefs.SetString("Quality","good");
		PlayerPrefs.Save();
		}
		if(GUI.Button(new Rect(Screen.width/2 - 90, Screen.height/2 -30, 110, 30),"High")) {
		QualitySettings.currentLevel = QualityLevel.Beautiful;
		PlayerPrefs.SetString("Quality","beautiful");
		PlayerPrefs.Save();
		}
		if(GUI.Button(new Rect(Screen.width/2 + 30, Screen.height/2 -30, 150, 30), "Highest"))
		{
		
		QualitySettings.currentLevel = QualityLevel.Fantastic;
		PlayerPrefs.SetString("Quality","fantastic");
		PlayerPrefs.Save();
		}
		
		GUI.Label(new Rect(Screen.width/2 - 210,Screen.height/2 + 10,200,30),
			"Screen resolution");
			
			// These buttons store the same "WxH" strings that Start compares. They sit in two rows
			// of three, 40 pixels apart.
			if(GUI.Button(new Rect(Screen.width / 2 - 210, Screen.height / 2 + 45, 130, 30),
		"800x600"))
		{
			Screen.SetResolution(800,600,true);
			PlayerPrefs.SetString("ScreenResolution", "800x600");
			PlayerPrefs.Save();
		}
		if(GUI.Button(new Rect(Screen.width / 2 - 70, Screen.height / 2 + 45, 130, 30),
		"1024x768"))
		{
			Screen.SetResolution(1024,768,true);
			PlayerPrefs.SetString("ScreenResolution", "1024x768");
			PlayerPrefs.Save();
		}
		if(GUI.Button(new Rect(Screen.width / 2 + 90, Screen.height / 2 + 45, 130, 30),
		"1280x800"))
		{
			Screen.SetResolution(1280,800,true);
			PlayerPrefs.SetString("ScreenResolution", "1280x800");
			PlayerPrefs.Save();
		}
		
		if(GUI.Button(new Rect(Screen.width / 2 - 210, Screen.height / 2 + 85, 130, 30),
		"1280x1024"))
		{
			Screen.SetResolution(1280,1024,true);
			PlayerPrefs.SetString("ScreenResolution", "1280x1024");
			PlayerPrefs.Save();
		}
		
		if(GUI.Button(new Rect(Screen.width / 2 - 70, Screen.height / 2 + 85, 130, 30),
		"1366x768"))
		{
			Screen.SetResolution(1366,768,true);
			PlayerPrefs.SetString("ScreenResolution", "1366x768");
			PlayerPrefs.Save();
		}
		if(GUI.Button(new Rect(Screen.width / 2 + 90, Screen.height / 2 + 85, 130, 30),
		"1920x1080"))
		{
			Screen.SetResolution(1920,1080,true);
			PlayerPrefs.SetString("ScreenResolution", "1920x1080");
			PlayerPrefs.Save();
		}	
			
			}
			
			// The graphics page repeats the tab buttons, then offers YES/NO pairs that save "true"
			// or "false" and switch the camera component immediately.
			if(PauseMenuOptionsGraphics)
			{
				GUI.Box(new Rect(Screen.width/2 - 250, Screen.height/2 - 250, 500, 500),string.Empty);
				if(GUI.Button(new Rect(Screen.width / 2 - 240, Screen.height/2-240, 150, 30),
				"< Back"))
				{
				PauseMenuOptionsAudio = false;
				PauseMenuOptionsGraphics = false;
				PauseMenuOptionsControls=false;
				PauseMenu=true;
				}
				if(GUI.Button(new Rect(Screen.width / 2 - 225, Screen.height/2 -200, 150, 30),
				"General"))
				{
				PauseMenuOptionsAudio = true;
				PauseMenuOptionsGraphics = false;
				PauseMenuOptionsControls=false;
				}
				if(GUI.Button(new Rect(Screen.width / 2 -115, Screen.height/2 -200, 200, 30),
				"Graphics"))
				{
				PauseMenuOptionsAudio = false;
				PauseMenuOptionsGraphics = true;
				PauseMenuOptionsControls=false;
				}				
			
			GUI.Label(new Rect(Screen.width/2 - 220,Screen.height/2 - 120,400,30),
			"Motion Blur:");
			
			if(GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 130, 70, 30),
			"YES"))
			{
			PlayerPrefs.SetString("ActiveMotionBlur", "true");
			PlayerPrefs.Save();
			CameraMotionBlur myblur = (CameraMotionBlur) myFPSCam.GetComponent("CameraMotionBlur");
			myblur.enabled = true;
			
			}
			if(GUI.Button(new Rect(Screen.width / 2 + 20, Screen.height/ 2 - 130 , 70, 30),
			"NO"))
			{
			PlayerPrefs.SetString("ActiveMotionBlur", "false");
			PlayerPrefs.Save();
			CameraMotionBlur myblurto = (CameraMotionBlur) myFPSCam.GetComponent("CameraMotionBlur");
			myblurto.enabled = false;
			
			}
			
			GUI.Label(new Rect(Screen.width/2 - 220,Screen.height/2 - 90,400,30),
			"Sun Shafts:");
			
			if(GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 100, 70, 30),
			"YES"))
			{
			PlayerPrefs.SetString("ActiveSunShafts", "true");
			PlayerPrefs.Save();
			SunShafts mysunshafts = (SunShafts) myFPSCam.GetComponent("SunShafts");
			mysunshafts.enabled = true;
			}
			if(GUI.Button(new Rect(Screen.width / 2 + 20, Screen.height / 2 - 100, 70, 30),
			"NO"))
			{
			PlayerPrefs.SetString("ActiveSunShafts", "false");
			PlayerPrefs.Save();
			SunShafts mysunshaftsto = (SunShafts) myFPSCam.GetComponent("SunShafts");
			mysunshaftsto.enabled = false;
			
			}
			
			GUI.Label(new Rect(Screen.width/2 - 220,Screen.height/2 - 60,400,50),
			"Environment");
			
			// "Environment" is the label for the Bloom toggle, which is stored under
			// "ActiveBloom".
			if(GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 70, 70, 30),
			"YES"))
			{
			PlayerPrefs.SetString("ActiveBloom", "true");
			PlayerPrefs.Save();
			Bloom mybloom = (Bloom) myFPSCam.GetComponent("Bloom");
			mybloom.enabled = true;
			
			}
			if(GUI.Button(new Rect(Screen.width / 2 + 20, Screen.height/ 2 - 70 , 70, 30),
			"NO"))
			{
			PlayerPrefs.SetString("ActiveBloom", "false");
			PlayerPrefs.Save();
			Bloom mybloomto = (Bloom) myFPSCam.GetComponent("Bloom");
			mybloomto.enabled = false;
			
			}
		}
		}
	}
}
