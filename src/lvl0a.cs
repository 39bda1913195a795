/// <summary>
/// Sets up and runs the in-level pause menu for the lvl0a scene. Start restores saved settings from
/// PlayerPrefs: volume, quality level, screen resolution, and the camera's motion blur, sun shafts
/// and bloom components. It also records this level as the last one played and picks a random
/// loading hint. Update reads showPauseMenu every frame to freeze or resume time, audio and the
/// cursor. OnGUI draws the menu page selected by the PauseMenu flags and writes each change
/// straight back to PlayerPrefs, under the same keys and string values Start reads, so a choice
/// made here is applied again the next time the level starts.
/// </summary>
[System.Serializable]
public class lvl0a : UnityEngine.MonoBehaviour {
	/// <summary>
	/// First-person camera that must carry the CameraMotionBlur, SunShafts and Bloom components;
	/// Start and the Graphics page look them up on it by type name.
	/// </summary>
	public UnityEngine.GameObject myFPSCam;
	public UnityEngine.GameObject myJeepObject;
	public UnityEngine.GUISkin mySkin;
	/// <summary>
	/// Master pause switch: while it is true, Update stops time, pauses audio and frees the cursor,
	/// and OnGUI draws the menu pages; clearing it undoes all of that on the next Update.
	/// </summary>
	public bool showPauseMenu = false;
	/// <summary>
	/// Page flags: PauseMenu shows the main pause page, PauseMenuOptionsAudio the General options
	/// page, PauseMenuOptionsGraphics the Graphics page and PauseMenuOptionsControls the
	/// Keybindings page; the buttons below set them so that one page is on at a time.
	/// </summary>
	public bool PauseMenu = false;
	public bool PauseMenuOptionsAudio = false;
	public bool PauseMenuOptionsGraphics = false;
	public bool PauseMenuOptionsControls = false;
	/// <summary>
	/// Drawn centered at the top of the main pause page.
	/// </summary>
	public UnityEngine.Texture nightshadowsLogo;
	public UnityEngine.GUISkin customGUI;
	/// <summary>
	/// Set in Start and shown along the bottom of the main pause page.
	/// </summary>
	public string currentObjective;
	/// <summary>
	/// Random value from 0 to 3, chosen in Start, that selects tipString.
	/// </summary>
	public int tipIndex;
	public string tipString;
	/// <summary>
	/// backIMG and myLogo make up the loading screen drawn when the player chooses to return to the
	/// main menu.
	/// </summary>
	public UnityEngine.Texture backIMG;
	public UnityEngine.Texture myLogo;
	public void Start () {
		// Records this scene as the last level and unlocks the prologue; Save writes the keys to
		// disk right away instead of waiting for the application to quit.
		UnityEngine.PlayerPrefs.SetString( "lastLvl", "lvl0a" );
		UnityEngine.PlayerPrefs.SetString( "LvlPrologueUnlock", "true" );
		UnityEngine.PlayerPrefs.Save();
		// Volume defaults to 1.0 (full) when the key was never written; the General page's slider
		// stores it under the same key.
		UnityEngine.AudioListener.volume = UnityEngine.PlayerPrefs.GetFloat("Volume", 1.0F);
		
		//Initialisation of qualityLevel
		System.String qualityTmp = UnityEngine.PlayerPrefs.GetString("Quality", "good");
		// Only these six strings change the level; the default "good" maps to QualityLevel.Good,
		// and any other stored value leaves the current quality as it is.
		if(qualityTmp == "fastest")
			UnityEngine.QualitySettings.currentLevel = UnityEngine.QualityLevel.Fastest;
		if(qualityTmp == "fast")
			UnityEngine.QualitySettings.currentLevel = UnityEngine.QualityLevel.Fast;
		if(qualityTmp == "simple")
			UnityEngine.QualitySettings.currentLevel = UnityEngine.QualityLevel.Simple;
		if(qualityTmp == "good")
			UnityEngine.QualitySettings.currentLevel = UnityEngine.QualityLevel.Good;
		if(qualityTmp == "beautiful")
			UnityEngine.QualitySettings.currentLevel = UnityEngine.QualityLevel.Beautiful;
		if(qualityTmp == "fantastic")
			UnityEngine.QualitySettings.currentLevel = UnityEngine.QualityLevel.Fantastic;

		//Initialisation of screenresolution
		System.String resolutionTmp = UnityEngine.PlayerPrefs.GetString("ScreenResolution", UnityEngine.Screen.width+"x"+UnityEngine.Screen.height);
		// The default is the current screen size, e.g. "1600x900"; since that matches none of the
		// six listed sizes, no SetResolution call is made and the display stays as it is. A
		// matching value is applied full screen.
		if(resolutionTmp == "800x600")
			UnityEngine.Screen.SetResolution(800,600,true);
		if(resolutionTmp == "1024x768")
			UnityEngine.Screen.SetResolution(1024,768,true);
		if(resolutionTmp == "1280x800")
			UnityEngine.Screen.SetResolution(1280,800,true);
		if(resolutionTmp == "1280x1024")
			UnityEngine.Screen.SetResolution(1280,1024,true);
		if(resolutionTmp == "1366x768")
			UnityEngine.Screen.SetResolution(1366,768,true);
		if(resolutionTmp == "1920x1080")
			UnityEngine.Screen.SetResolution(1920,1080,true);

		//Initialisation of ingame graphics
		System.String motionTmp = UnityEngine.PlayerPrefs.GetString("ActiveMotionBlur", "true");
		System.String sunTmp = UnityEngine.PlayerPrefs.GetString("ActiveSunShafts", "true");
		System.String bloomTmp = UnityEngine.PlayerPrefs.GetString("ActiveBloom", "true");
		System.String antialiasingTmp = UnityEngine.PlayerPrefs.GetString("ActiveAntialiasing", "true");
		// Each effect is enabled only when its stored string is exactly "true"; any other value,
		// such as the "false" written by the NO buttons, disables it. Missing keys default to
		// "true", so all three effects start on.
		if(motionTmp == "true")
		{
			CameraMotionBlur motionComponent = (CameraMotionBlur) myFPSCam.GetComponent("CameraMotionBlur");
			motionComponent.enabled = true;	
		}
		else
		{
			CameraMotionBlur motionComponent = (CameraMotionBlur) myFPSCam.GetComponent("CameraMotionBlur");
			motionComponent.enabled = false;	
		}
		if(sunTmp == "true")
		{
			SunShafts sunComponent = (SunShafts) myFPSCam.GetComponent("SunShafts");
			sunComponent.enabled = true;	
		}
		else
		{
			SunShafts sunComponent = (SunShafts) myFPSCam.GetComponent("SunShafts");
			sunComponent.enabled = false;	
		}
		if(bloomTmp == "true")
		{
			Bloom bloomComponent = (Bloom) myFPSCam.GetComponent("Bloom");
			bloomComponent.enabled = true;	
		}
		else
		{
			Bloom bloomComponent = (Bloom) myFPSCam.GetComponent("Bloom");
			bloomComponent.enabled = false;	
		}
		if(antialiasingTmp == "true")
		{
		}

		
		// for the tips (loading)
		tipIndex = UnityEngine.Random.Range(0, 4);
		if(tipIndex == 0)
			tipString = "Hint: Avoid looking SlenderMan too long or he will kill you.";
		if(tipIndex == 1)
			tipString = "Hint: The 8 are pages which are randomly placed in the level 'alone'";
		if(tipIndex == 2)
			tipString = "Hint: Extras are hidden in levels, finding it will give you informations about the case";
		if(tipIndex == 3)
			tipString = "Hint: The Slenderman was created by Victor Surge for an horror photo contest !";

		currentObjective = "Goal - Listen to the radio";
	
		// Locks and hides the cursor for play; Update applies the same state again each frame
		// while the game is not paused.
		UnityEngine.Screen.lockCursor = true;
		UnityEngine.Screen.showCursor = false;

		GameJoltAPIManager gameJoltManager = (GameJoltAPIManager) UnityEngine.GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager));
	}
	public void Update () {
		// Runs every frame, so the pause state is enforced continuously: timeScale 0 stops
		// time-based movement and fixed physics steps, AudioListener.pause silences audio, and the
		// cursor is freed for the menu. Resuming sets the scale back to 1.0 and locks the cursor
		// again.
		if(showPauseMenu == true)
		{
			UnityEngine.Time.timeScale = 0.0f;
			UnityEngine.Screen.lockCursor = false;
			UnityEngine.Screen.showCursor = true;
			UnityEngine.AudioListener.pause = true;
		}
		else
		{
			UnityEngine.Time.timeScale = 1.0f;
			UnityEngine.Screen.lockCursor = true;
			UnityEngine.Screen.showCursor = false;	
			UnityEngine.AudioListener.pause = false;
		}
	}
	public void OnGUI () {
		// GUI.skin applies to the GUI calls that follow it, so it is set at the start of each
		// OnGUI pass before anything is drawn.
		UnityEngine.GUI.skin = customGUI;
		// Every page below, the options pages included, sits inside this check, so none of them is
		// drawn while the game is running.
		if(showPauseMenu == true)
		{
			// Main pause page: logo, objective line and buttons, each placed relative to the
			// screen's horizontal center; e.g. on a 1280-wide screen the Continue button spans x
			// 540 to 740.
			if(PauseMenu == true)
		{
			// Pause Menu
			UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width,UnityEngine.Screen.height,0,0),"");	
			
			// Logo
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect((UnityEngine.Screen.width/2)-300,20,600,100),nightshadowsLogo);
			
			// Objective
			UnityEngine.GUI.Label(new UnityEngine.Rect(30,UnityEngine.Screen.height-50,UnityEngine.Screen.width-60,30), currentObjective);
			
			// Pause | Resume
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-100,150,200,30),"Continue"))
			{
				// Clearing both flags closes the menu; Update then resumes time and audio and
				// locks the cursor on the next frame.
				showPauseMenu = false;
				PauseMenu = false;
			}
			// Pause | Back To Main Menu
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-125,190,270,30),"Back to main menu"))
			{
				// Clearing showPauseMenu lets Update set timeScale back to 1.0 and unpause audio
				// while the next scene loads.
				UnityEngine.Screen.lockCursor = true;
				showPauseMenu = false;
				
				// For imagemenu
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0,0,UnityEngine.Screen.width,UnityEngine.Screen.height),backIMG);
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(20,20,256,128),myLogo);
				
				UnityEngine.GUI.Label(new UnityEngine.Rect(50,UnityEngine.Screen.height-100,UnityEngine.Screen.width-50,35), "loading...");
				
				UnityEngine.GUI.Label(new UnityEngine.Rect(50,UnityEngine.Screen.height-50,UnityEngine.Screen.width-50,35), tipString);
				
				// LoadLevelAsync loads MainMenu in the background; this scene keeps running until
				// the load completes.
				UnityEngine.Application.LoadLevelAsync("MainMenu");
			}
			// Pause | Optionsmenu
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-100,230,200,30),"Options"))
			{
				// Switches from the main page to the General options page; turning PauseMenu off
				// hides the main page's buttons.
				PauseMenuOptionsAudio = true;
				PauseMenu = false;
			}
			// Pause | Achievements
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-100,270,200,30),"Achievements"))
			{
				// The manager is found by the GameObject name "_GameJoltAPIManager" on each click,
				// so that object must exist in the scene; otherwise Find returns null and the call
				// fails.
				GameJoltAPIManager gameJoltManager = (GameJoltAPIManager) UnityEngine.GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager));
				gameJoltManager.ShowTrophiesWindow();
			}
			// Pause | Register To Gamejolt
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-135,340,270,30),"Login to GameJolt"))
			{
				GameJoltAPIManager gameJoltManager = (GameJoltAPIManager) UnityEngine.GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager));
				gameJoltManager.ShowLoginWindow(true);
			}
			// Pause | Exit
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-100,380,200,30),"Exit"))
				UnityEngine.Application.Quit();
		}
		
		// Pause | OptionsMenu - Audio
		if(PauseMenuOptionsAudio == true)
		{
			// General page: a 500x500 box centered on the screen, e.g. from (390,110) to (890,610)
			// on a 1280x720 screen.
			UnityEngine.GUI.Box(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-250,(UnityEngine.Screen.height / 2)-250,500,500),"");	
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-240,(UnityEngine.Screen.height / 2)-240,150,30),"< Back"))
			{
				// Back clears all three option flags and returns to the main pause page.
				PauseMenuOptionsAudio = false;
				PauseMenuOptionsGraphics = false;
				PauseMenuOptionsControls = false;
				PauseMenu = true;
			}
			// This page has only General and Graphics tabs; the Keybindings page is reached from
			// the Graphics page.
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-225,(UnityEngine.Screen.height / 2)-200,150,30),"General"))
			{
				PauseMenuOptionsAudio = true;
				PauseMenuOptionsGraphics = false;
				PauseMenuOptionsControls = false;
			}
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-115,(UnityEngine.Screen.height / 2)-200,200,30),"Graphics"))
			{
				PauseMenuOptionsAudio = false;
				PauseMenuOptionsGraphics = true;
				PauseMenuOptionsControls = false;
			}

			// Audio
			UnityEngine.GUI.Label(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-210,(UnityEngine.Screen.height / 2)-140,100,30),"Sound");
			// The slider reads and writes AudioListener.volume directly in the 0 to 1 range, so
			// changes are heard at once.
			UnityEngine.AudioListener.volume = UnityEngine.GUI.HorizontalSlider(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-130,(UnityEngine.Screen.height / 2)-140,150,30),UnityEngine.AudioListener.volume,0.0F,1.0F);
			// The volume is stored and saved on every OnGUI pass while this page is open, not only
			// when the slider moves.
			UnityEngine.PlayerPrefs.SetFloat("Volume", UnityEngine.AudioListener.volume);
			UnityEngine.PlayerPrefs.Save();
			
			// Quality
			UnityEngine.GUI.Label(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-210,(UnityEngine.Screen.height / 2)-100,200,30),"Quality Level");
			// Captions map to QualityLevel as Lowest→Fastest, Low→Fast, Good→Simple, Great→Good,
			// High→Beautiful, Highest→Fantastic; each stores the lowercase level name, which Start
			// turns back into the same level.
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-210,(UnityEngine.Screen.height / 2)-60,150,30),"Lowest"))
			{
				UnityEngine.QualitySettings.currentLevel = UnityEngine.QualityLevel.Fastest;
				UnityEngine.PlayerPrefs.SetString( "Quality", "fastest" );
				UnityEngine.PlayerPrefs.Save();
			}
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-50,(UnityEngine.Screen.height / 2)-60,110,30),"Low"))
			{
				UnityEngine.QualitySettings.currentLevel = UnityEngine.QualityLevel.Fast;
				UnityEngine.PlayerPrefs.SetString( "Quality", "fast" );
				UnityEngine.PlayerPrefs.Save();
			}
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)+70,(UnityEngine.Screen.height / 2)-60,120,30),"Good"))
			{
				UnityEngine.QualitySettings.currentLevel = UnityEngine.QualityLevel.Simple;
				UnityEngine.PlayerPrefs.SetString( "Quality", "simple" );
				UnityEngine.PlayerPrefs.Save();
			}			
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-210,(UnityEngine.Screen.height / 2)-30,110,30),"Great"))
			{
				UnityEngine.QualitySettings.currentLevel = UnityEngine.QualityLevel.Good;
				UnityEngine.PlayerPrefs.SetString( "Quality", "good" );
				UnityEngine.PlayerPrefs.Save();
			}
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-90,(UnityEngine.Screen.height / 2)-30,110,30),"High"))
			{
				UnityEngine.QualitySettings.currentLevel = UnityEngine.QualityLevel.Beautiful;
				UnityEngine.PlayerPrefs.SetString( "Quality", "beautiful" );
				UnityEngine.PlayerPrefs.Save();
			}
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)+30,(UnityEngine.Screen.height / 2)-30,150,30),"Highest"))
			{
				UnityEngine.QualitySettings.currentLevel = UnityEngine.QualityLevel.Fantastic;
				UnityEngine.PlayerPrefs.SetString( "Quality", "fantastic" );
				UnityEngine.PlayerPrefs.Save();
			}
			// Resolution
			UnityEngine.GUI.Label(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-210,(UnityEngine.Screen.height / 2)+10,200,30),"Screen resolution");
			// Each size is applied full screen and stored as "WIDTHxHEIGHT", the exact form Start
			// compares against.
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-210,(UnityEngine.Screen.height / 2)+45,130,30),"800x600"))
			{
				UnityEngine.Screen.SetResolution(800,600,true);
				UnityEngine.PlayerPrefs.SetString("ScreenResolution","800x600");
				UnityEngine.PlayerPrefs.Save();
			}
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-70,(UnityEngine.Screen.height / 2)+45,130,30),"1024x768"))
			{
				UnityEngine.Screen.SetResolution(1024,768,true);
				UnityEngine.PlayerPrefs.SetString("ScreenResolution","1024x768");
				UnityEngine.PlayerPrefs.Save();
			}
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)+90,(UnityEngine.Screen.height / 2)+45,130,30),"1280x800"))
			{
				UnityEngine.Screen.SetResolution(1280,800,true);
				UnityEngine.PlayerPrefs.SetString("ScreenResolution","1280x800");
				UnityEngine.PlayerPrefs.Save();
			}
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-210,(UnityEngine.Screen.height / 2)+85,130,30),"1280x1024"))
			{
				UnityEngine.Screen.SetResolution(1280,1024,true);
				UnityEngine.PlayerPrefs.SetString("ScreenResolution","1280x1024");
				UnityEngine.PlayerPrefs.Save();
			}
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-70,(UnityEngine.Screen.height / 2)+85,130,30),"1366x768"))
			{
				UnityEngine.Screen.SetResolution(1366,768,true);
				UnityEngine.PlayerPrefs.SetString("ScreenResolution","1366x768");
				UnityEngine.PlayerPrefs.Save();
			}
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)+90,(UnityEngine.Screen.height / 2)+85,130,30),"1920x1080"))
			{
				UnityEngine.Screen.SetResolution(1920,1080,true);
				UnityEngine.PlayerPrefs.SetString("ScreenResolution","1920x1080");
				UnityEngine.PlayerPrefs.Save();
			}
		}
		
		// Pause | OptionsMenu - Graphics
		if(PauseMenuOptionsGraphics == true)
		{
			// Graphics page: the same box and tab layout as the General page, plus a Keybindings
			// tab.
			UnityEngine.GUI.Box(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-250,(UnityEngine.Screen.height / 2)-250,500,500),"");	
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-240,(UnityEngine.Screen.height / 2)-240,150,30),"< Back"))
			{
				PauseMenuOptionsAudio = false;
				PauseMenuOptionsGraphics = false;
				PauseMenuOptionsControls = false;
				PauseMenu = true;
			}
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-225,(UnityEngine.Screen.height / 2)-200,150,30),"General"))
			{
				PauseMenuOptionsAudio = true;
				PauseMenuOptionsGraphics = false;
				PauseMenuOptionsControls = false;
			}
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-115,(UnityEngine.Screen.height / 2)-200,200,30),"Graphics"))
			{
				PauseMenuOptionsAudio = false;
				PauseMenuOptionsGraphics = true;
				PauseMenuOptionsControls = false;
			}
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)+75,(UnityEngine.Screen.height / 2)-200,170,30),"Keybindings"))
			{
				PauseMenuOptionsAudio = false;
				PauseMenuOptionsGraphics = false;
				PauseMenuOptionsControls = true;
			}
			
			// Motion Blur
			UnityEngine.GUI.Label(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-220,(UnityEngine.Screen.height / 2)-120,400,30),"Motion Blur:");
			// Each YES/NO pair writes "true" or "false" under the key Start reads, saves it, and
			// switches the matching component on myFPSCam at once.
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-50,(UnityEngine.Screen.height / 2)-130,70,30),"YES"))
			{
				UnityEngine.PlayerPrefs.SetString("ActiveMotionBlur","true");
				UnityEngine.PlayerPrefs.Save();
				CameraMotionBlur motionComponent = (CameraMotionBlur) myFPSCam.GetComponent("CameraMotionBlur");
				motionComponent.enabled = true;
			}
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)+20,(UnityEngine.Screen.height / 2)-130,70,30),"NO"))
			{
				UnityEngine.PlayerPrefs.SetString("ActiveMotionBlur","false");
				UnityEngine.PlayerPrefs.Save();
				CameraMotionBlur motionComponent = (CameraMotionBlur) myFPSCam.GetComponent("CameraMotionBlur");
				motionComponent.enabled = false;
			}

			// SunShafts
			UnityEngine.GUI.Label(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-220,(UnityEngine.Screen.height / 2)-90,400,30),"Sun Shafts:");
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-50,(UnityEngine.Screen.height / 2)-100,70,30),"YES"))
			{
				UnityEngine.PlayerPrefs.SetString("ActiveSunShafts","true");
				UnityEngine.PlayerPrefs.Save();
				SunShafts sunComponent = (SunShafts) myFPSCam.GetComponent("SunShafts");
				sunComponent.enabled = true;
			}
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)+20,(UnityEngine.Screen.height / 2)-100,70,30),"NO"))
			{
				UnityEngine.PlayerPrefs.SetString("ActiveSunShafts","false");
				UnityEngine.PlayerPrefs.Save();
				SunShafts sunComponent = (SunShafts) myFPSCam.GetComponent("SunShafts");
				sunComponent.enabled = false;
			}
			
			// Environment
			UnityEngine.GUI.Label(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-220,(UnityEngine.Screen.height / 2)-60,400,50),"Environment");
			// The Environment row controls the Bloom component through the ActiveBloom key.
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-50,(UnityEngine.Screen.height / 2)-70,70,30),"YES"))
			{
				UnityEngine.PlayerPrefs.SetString("ActiveBloom","true");
				UnityEngine.PlayerPrefs.Save();
				Bloom bloomComponent = (Bloom) myFPSCam.GetComponent("Bloom");
				bloomComponent.enabled = true;
			}
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)+20,(UnityEngine.Screen.height / 2)-70,70,30),"NO"))
			{
				UnityEngine.PlayerPrefs.SetString("ActiveBloom","false");
				UnityEngine.PlayerPrefs.Save();
				Bloom bloomComponent = (Bloom) myFPSCam.GetComponent("Bloom");
				bloomComponent.enabled = false;
			}
		}
		
		// Pause | OptionsMenu - Keybindings: its box and the way back to the main pause page
		if(PauseMenuOptionsControls == true)
		{
			UnityEngine.GUI.Box(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-250,(UnityEngine.Screen.height / 2)-250,500,500),"");	
			if(UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2)-240,(UnityEngine.Screen.height / 2)-240,150,30),"< Back"))
			{
				// As on the other pages, Back clears every option flag before setting PauseMenu,
				// so no option page stays drawn under the main page.
				PauseMenuOptionsAudio = false;
				PauseMenuOptionsGraphics = false;
				PauseMenuOptionsControls = false;
				PauseMenu = true;
			}
		}
		}
	}
}
