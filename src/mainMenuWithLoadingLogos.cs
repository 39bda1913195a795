/*
 * Runs the game's front end: a timed logo sequence, then an IMGUI main menu with chapter, options,
 * stats and extras panels, and a loading screen once a level starts loading. Start is a coroutine
 * that applies saved settings from PlayerPrefs, shows two logos for six seconds each, then opens
 * the main menu and checks startup trophies. Menu state lives in bool flags that OnGUI reads on
 * each GUI pass to decide what to draw, and that button clicks and the Escape key in Update flip.
 * Settings chosen in the options panel are written to PlayerPrefs under the same keys and string
 * values that Start reads on the next launch, and trophies go through the GameJoltAPIManager
 * object in the scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainMenuWithLoadingLogos : MonoBehaviour {
	/// <summary>
	/// Panel flags. OnGUI tests each one in its own if block, so several can be true at once;
	/// opening a panel therefore means clearing the one it replaces.
	/// </summary>
	public bool isMainMenu;
	public bool isChaptersMenu;
	public bool isOptionsMenu;
	public bool isExtraMenu;
	public bool isStatsMenu;
	/// <summary>
	/// When true, OnGUI draws the title logo, version label and social buttons. Start sets it true
	/// when the logo sequence ends, and it is set false once a level load begins, which makes OnGUI
	/// show the loading screen instead.
	/// </summary>
	public bool keepPub;
	public bool isAudioGraphicsMenu;
	public bool isKeybindingsMenu;
	/// <summary>
	/// True only during the Start logo sequence. It blocks the Escape reset, selects the stronger
	/// camera distortion range in Update, and makes OnGUI draw currentLogo.
	/// </summary>
	public bool isLogoLoading = true;
	public Texture unityLogo;
	public Texture BAlogo;
	/// <summary>
	/// Logo shown during the sequence. Start switches it between the two textures and sets it to
	/// null once the menu opens.
	/// </summary>
	public Texture currentLogo;
	public GUISkin mySkin;
	public Texture logo;
	public Texture FBtex;public Texture TWtex;public Texture GGtex;public Texture YTBtex;
	public Texture ControlsTex;
	/// <summary>
	/// Chosen in Start and used only to pick tipString, which the loading screen shows.
	/// </summary>
	public int tipIndex;
	public string tipString;
	public Texture backIMG;
	public Texture myLogo;
	public Texture lvl0Img;public Texture lvl1Img;public Texture lvl2Img;public Texture lvl3Img;public Texture lvl4Img;public Texture lvl5Img;
	public AudioClip menuBackMusic;
	public AudioClip extraAudio01;
	public Texture extraLetter01;public Texture extraLetter02;
	/// <summary>
	/// Set by the Audio 01 button. While true, the extras panel keeps the extra clip on the audio
	/// source; Back or Escape restore the looping menu music.
	/// </summary>
	public bool isExtraAudio01;
	public bool isExtraLetter01;public bool isExtraLetter02;
	/// <summary>
	/// When true, the next Update copies the GameJolt user name and token into PlayerPrefs and then
	/// clears itself, so the copy happens once per instance.
	/// </summary>
	public bool checkUserInfo = true;

	// Use this for initialization
	IEnumerator Start () {
		// On first launch only, writes default key names for the keybinding settings and marks
		// FirstStart false, so later launches keep any rebinding.
		if (PlayerPrefs.GetString("FirstStart", "true") == "true"){
			PlayerPrefs.SetString("UpKey", "W");
			PlayerPrefs.SetString("DownKey", "S");
			PlayerPrefs.SetString("LeftKey", "A");
			PlayerPrefs.SetString("RightKey", "D");
			PlayerPrefs.SetString("RunKey", "LSHIFT");
			PlayerPrefs.SetString("OpenCloseKey", "MMB");
			PlayerPrefs.SetString("ZoomKey", "RMB");
			PlayerPrefs.SetString("PauseKey", "ESC");
			PlayerPrefs.SetString("InteractKey", "LMB");
			
			PlayerPrefs.SetString("FirstStart","false");
			PlayerPrefs.Save();
		}
		
		//Volume config
		AudioListener.volume = PlayerPrefs.GetFloat("Volume", 1.0f);
		
		// Maps the saved quality string back to a level; the strings are the ones the quality
		// buttons in OnGUI write. An unknown string matches no branch and leaves the current level
		// unchanged.
		string savedQualitySetting = PlayerPrefs.GetString("Quality", "good");
		if (savedQualitySetting=="fastest")
			QualitySettings.currentLevel = QualityLevel.Fastest;
			
		if (savedQualitySetting=="fast")
			QualitySettings.currentLevel = QualityLevel.Fast;
			
		if (savedQualitySetting=="simple")
			QualitySettings.currentLevel = QualityLevel.Simple;
			
		if (savedQualitySetting=="good")
			QualitySettings.currentLevel = QualityLevel.Good;
			
		if (savedQualitySetting=="beautiful")
			QualitySettings.currentLevel = QualityLevel.Beautiful;
			
		if (savedQualitySetting=="fantastic")
			QualitySettings.currentLevel = QualityLevel.Fantastic;
		
		// The default is the current size. With no saved value, nothing changes unless the current
		// size equals a listed one, in which case it is reapplied fullscreen. Saved values come
		// from the resolution buttons in OnGUI.
		string savedScreenResolutionSetting = PlayerPrefs.GetString("ScreenResolution", Screen.width + "x" + Screen.height);
		if (savedScreenResolutionSetting=="800x600")
			Screen.SetResolution(800, 600, true);
			
		if (savedScreenResolutionSetting=="1024x768")
			Screen.SetResolution(1024, 768, true);
			
		if (savedScreenResolutionSetting=="1280x800")
			Screen.SetResolution(1280, 800, true);
			
		if (savedScreenResolutionSetting=="1280x1024")
			Screen.SetResolution(1280, 1024, true);
			
		if (savedScreenResolutionSetting=="1366x768")
			Screen.SetResolution(1366, 768, true);
			
		if (savedScreenResolutionSetting=="1920x1080")
			Screen.SetResolution(1920, 1080, true);
			
		// The cursor stays hidden and locked during the logos and is released when the menu opens.
		Screen.lockCursor = true;
		Screen.showCursor = false;
		currentLogo = unityLogo;
		// Each logo stays for six seconds, twelve in all, before the menu flags are set.
		yield return new WaitForSeconds(6);
		currentLogo = BAlogo;
		yield return new WaitForSeconds(6);
		currentLogo = null;
		isMainMenu = true;
		keepPub = true;
		isLogoLoading = false;
		Screen.lockCursor = false;
		Screen.showCursor = true;
		// Ensures the Start button always has a scene name to load; a fresh profile begins at
		// lvl0a.
		if(!PlayerPrefs.HasKey("lastLvl")){
			PlayerPrefs.SetString("lastLvl", "lvl0a");
			PlayerPrefs.Save();
		}
		
		//Start Tip
		tipIndex = Random.Range(0, 4);
		// Random.Range with int arguments excludes the maximum, so tipIndex is 0 to 3 and exactly
		// one of these four strings is chosen.
		if (tipIndex == 0)
			tipString = "Hint: Avoid looking SlenderMan too long or he will kill you.";
			
		if (tipIndex == 1)
			tipString = "Hint: The 8 are pages which are randomly placed in the level 'alone'";
			
		if (tipIndex == 2)
			tipString = "Hint: Extras are hidden in levels, finding it will give you informations about the case";
		
		if (tipIndex == 3)
			tipString = "Hint: The Slenderman was created by Jordan Sample for an horror photo contest !";
		
		//Trophy
		GameJoltAPIManager myGJScript = GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager)) as GameJoltAPIManager;
		//AddStartupTrophie
		PlayerPrefs.SetInt("StartupCount", PlayerPrefs.GetInt("StartupCount", 0) + 1);
		PlayerPrefs.Save();
		// The test uses equality, so the startup trophy is requested only on the start that brings
		// the count to exactly 20. For example, a stored 19 becomes 20 here and triggers it, while
		// the 21st start skips it.
		if (PlayerPrefs.GetInt("StartupCount", 0) == 20)
			myGJScript.UnlockTrophy(36697);
		
		//Add 'All extras' trophie
		if (PlayerPrefs.GetString("unlockedAudio01", "false") == "true" && PlayerPrefs.GetString("unlockedLetter01", "false") == "true" && PlayerPrefs.GetString("unlockedLetter02", "false") == "true" && PlayerPrefs.GetString("GetAllExtras", "false") == "false")
		{
			// The GetAllExtras guard above, together with this flag, means the extras trophy is
			// requested once. The read-back below checks that the flag was stored before
			// unlocking.
			PlayerPrefs.SetString("GetAllExtras", "true");
			PlayerPrefs.Save();
			if (PlayerPrefs.GetString("GetAllExtras", "false") == "true")
				myGJScript.UnlockTrophy(36698);
		}
		
		//AddAllTropiheTest
		if (PlayerPrefs.GetInt("StartupCount", 0) >= 20 
				&& PlayerPrefs.GetInt("KillsCount", 0) >= 1
				&& PlayerPrefs.GetInt("CadenasClicksCount", 0) >= 10
				&& PlayerPrefs.GetInt("FinishCount", 0) >= 1
				&& PlayerPrefs.GetString("Collected8pages", "false") == "true"
				&& PlayerPrefs.GetString("Beginlvl2", "false") == "true"
				&& PlayerPrefs.GetString("LvlSecretUnlock", "false") == "true"
				&& PlayerPrefs.GetString("GetAllExtras", "false") == "true"
				&& PlayerPrefs.GetString("SetHighConfig", "false") == "true"
				&& PlayerPrefs.GetString("GetAllTrophies", "false") == "false")
		{
			// Same once-only pattern as the extras trophy. It requires every progress counter and
			// flag checked above, including this launch's StartupCount.
			PlayerPrefs.SetString("GetAllTrophies", "true");
			PlayerPrefs.Save();
			if (PlayerPrefs.GetString("GetAllTrophies", "false") == "true")
				myGJScript.UnlockTrophy(36702);
		}
		
	}
	
	/// <summary>
	/// Runs every frame. It makes a one-time copy of the GameJolt credentials, handles the Escape
	/// reset of the menu, and applies a random camera distortion whose range differs between the
	/// logo phase and the menu.
	/// </summary>
	void Update (){		
		
		//Save GameJolt User in PrefsPlayer
		GameJoltAPIManager myGJScript = GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager)) as GameJoltAPIManager;
		
		if (checkUserInfo){
			PlayerPrefs.SetString("GameJoltUserName", myGJScript.userName);
			PlayerPrefs.SetString("GameJoltUserToken", myGJScript.userToken);
			PlayerPrefs.Save();
			checkUserInfo = false;
		}
		//Save GameJolt User in PrefsPlayer END
		
		if (Input.GetKeyDown (KeyCode.Escape) && !isLogoLoading && keepPub == true){
			isExtraLetter01 = false;
			isExtraLetter02 = false;
			isChaptersMenu = false;
			isOptionsMenu = false;
			isExtraMenu = false;
			isStatsMenu = false;
			isMainMenu = true;
			isAudioGraphicsMenu = false;
			isKeybindingsMenu = false;
			//Hide keybindings menu
			Keybindings bindingsScript = GameObject.Find("Main Camera").GetComponent("Keybindings") as Keybindings;
			bindingsScript.isKeybindingsMenu = false;
			// An extra audio clip plays without looping, so the looping menu music is put back and
			// restarted.
			if (isExtraAudio01){
				audio.clip = menuBackMusic;
				audio.loop = true;
				audio.Play();
				isExtraAudio01 = false;
			}
		}
		
		// Random.Range with ints excludes the maximum, so during the logos the chromatic
		// aberration is 200 to 999 and the field of view 60 to 69. Both are re-rolled each frame,
		// giving a strong flicker.
		if (isLogoLoading){
			GameObject camVignetting = GameObject.Find("Main Camera");
			Vignetting vignettingScript = camVignetting.GetComponent(typeof(Vignetting)) as Vignetting;
			vignettingScript.intensity = 4;
			int creepyness = Random.Range(200, 1000);
			vignettingScript.chromaticAberration = creepyness;
			Camera cameraScript = camVignetting.GetComponent(typeof(Camera)) as Camera;
			int fovCam = Random.Range(60, 70);
			cameraScript.fieldOfView = fovCam;
		}
		else{
			// After the logos, the aberration drops to 50 to 149 while the field of view swings
			// wider, from 45 to 74.
			GameObject camVignetting = GameObject.Find("Main Camera");
			Vignetting vignettingScript = camVignetting.GetComponent(typeof(Vignetting)) as Vignetting;
			vignettingScript.intensity = 4;
			int creepyness = Random.Range(50, 150);
			vignettingScript.chromaticAberration = creepyness;
			Camera cameraScript = camVignetting.GetComponent(typeof(Camera)) as Camera;
			int fovCam = Random.Range(45, 75);
			cameraScript.fieldOfView = fovCam;
		}
	}
	
	/// <summary>
	/// OnGUI runs at least once per frame, once for each GUI event, so the flags decide the screen
	/// on every pass and a button body runs on the pass that reports the click. The branding,
	/// loading and logo branches exclude each other; the panel blocks below are independent.
	/// </summary>
	void OnGUI(){
		//Get 'Keybindings Script
		Keybindings bindingsScript = GameObject.Find("Main Camera").GetComponent("Keybindings") as Keybindings;
		//Get 'Keybindings Script' END
		GUI.skin = mySkin;
		if (keepPub){
			//Logo
			GUI.DrawTexture(new Rect((Screen.width / 2) - 300, 20, 600, 100), logo);
			//Version
			GUI.Label(new Rect(Screen.width - 125, Screen.height - 50, 200, 30), "Version 1.3.1");
			//Friends buttons
			if (GUI.Button(new Rect(Screen.width - 60, 10, 48, 50), FBtex))
				Application.OpenURL("http://social.example/facebook/");	
			if (GUI.Button(new Rect(Screen.width - 60, 63, 48, 50), TWtex))
				Application.OpenURL("http://social.example/twitter/");
			if (GUI.Button(new Rect(Screen.width - 60, 116, 48, 50), GGtex))
				Application.OpenURL("http://social.example/googleplus/");
			if (GUI.Button(new Rect(Screen.width - 60, 169, 48, 50), YTBtex))
				Application.OpenURL("http://social.example/youtube/");
		}
		else if (!isLogoLoading){
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), backIMG);
			GUI.DrawTexture(new Rect(20, 20, 256, 128), myLogo);
			GUI.Label(new Rect(50, Screen.height - 100, Screen.width - 50, 35), "loading...");
			GUI.Label(new Rect(50, Screen.height - 50, Screen.width - 50, 35), tipString);
		}
		else{
			// Either logo is centred at its own pixel size. For example, a 256-wide texture on a
			// 1280-wide screen gets x = 640 - 128 = 512.
			if (currentLogo == unityLogo)
				GUI.DrawTexture(new Rect((Screen.width / 2) - (currentLogo.width / 2), (Screen.height / 2) - (currentLogo.height / 2), currentLogo.width, currentLogo.height), currentLogo);
			else
				GUI.DrawTexture(new Rect((Screen.width / 2) - (currentLogo.width / 2), (Screen.height / 2) - (currentLogo.height / 2), currentLogo.width, currentLogo.height), currentLogo);
				
		}
		if(isMainMenu){
			//Start button
			if (GUI.Button(new Rect((Screen.width / 2) - 100, 160, 200, 30), "Start")) {
				// Clearing keepPub switches OnGUI to the loading screen while lastLvl, which Start
				// sets if absent, loads in the background.
				isMainMenu = false;
				keepPub = false;
				Application.LoadLevelAsync(PlayerPrefs.GetString("lastLvl"));
			}
			//Chapter Button
			if (GUI.Button(new Rect((Screen.width / 2) - 100, 200, 200, 30), "Chapters")){
				isChaptersMenu = true;
				isMainMenu = false;
			}
			
			//Options button
			if (GUI.Button(new Rect((Screen.width / 2) - 100, 240, 200, 30), "Options")){
				isOptionsMenu = true;
				// Opening Options shows the Audio/Graphics tab by default.
				isAudioGraphicsMenu = true;
				isMainMenu = false;
			}
			
			//Trophies button
			if (GUI.Button(new Rect((Screen.width / 2) - 100, 280, 200, 30), "Achievements")){
				GameJoltAPIManager myTrophiesScript = GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager)) as GameJoltAPIManager;
				myTrophiesScript.ShowTrophiesWindow();
			}
			
			//Stats button		
			if (GUI.Button(new Rect((Screen.width / 2) - 100, 320, 200, 30), "Stats")){
				isStatsMenu = true;
				isMainMenu = false;
			}
			
			if (GUI.Button(new Rect((Screen.width / 2) - 100, 360, 200, 30), "Extras")){
				isExtraMenu = true;
				isMainMenu = false;
			}
			
			//login/Sync button
			if (GUI.Button(new Rect((Screen.width / 2) - 130, Screen.height - 90, 270, 30), "Login to GameJolt")){
				GameJoltAPIManager myGameJoltScript = GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager)) as GameJoltAPIManager;
				myGameJoltScript.ShowLoginWindow(true);
			}
			
			//Exit button
			if (GUI.Button(new Rect((Screen.width / 2) - 100, Screen.height - 50, 200, 30), "Exit")) {
				Application.Quit();
			}
		}
		
		if (isChaptersMenu){
			// Chapter tiles form a 3 by 2 grid of 150-pixel buttons around the screen centre. Each
			// tile appears only when its unlock key holds the string true, and clicking one loads
			// that scene and switches to the loading screen.
			GUI.Box (new Rect((Screen.width / 2) - 250, (Screen.height / 2) - 250, 500, 500), string.Empty);
			if (GUI.Button(new Rect((Screen.width / 2) - 240, (Screen.height / 2) - 240, 150, 30), "< Back")) {
				isChaptersMenu = false;
				isMainMenu = true;
			}
			//Prologue
			if (PlayerPrefs.GetString("LvlPrologueUnlock", "false") == "true"){
				if (GUI.Button(new Rect((Screen.width / 2) - 230, (Screen.height / 2) - 200, 150, 150), lvl0Img)) {
					isMainMenu = false;
					isChaptersMenu = false;
					keepPub = false;
					Application.LoadLevelAsync("lvl0a");
				}
				GUI.Label(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 75, 100, 30), "Prologue");
				
			}

			//Alone
			if (PlayerPrefs.GetString("LvlAloneUnlock", "false") == "true"){
				if (GUI.Button(new Rect((Screen.width / 2) - 90, (Screen.height / 2) - 200, 150, 150), lvl1Img)) {
					isMainMenu = false;
					isChaptersMenu = false;
					keepPub = false;
					Application.LoadLevelAsync("lvl1");
				}
				GUI.Label(new Rect((Screen.width / 2) - 40, (Screen.height / 2) - 75, 100, 30), "Alone");
			}
			//The investigator
			if (PlayerPrefs.GetString("LvlTheInvestigatorUnlock", "false") == "true"){
				if (GUI.Button(new Rect((Screen.width / 2) + 50, (Screen.height / 2) - 200, 150, 150), lvl2Img)) {
					isMainMenu = false;
					isChaptersMenu = false;
					keepPub = false;
					Application.LoadLevelAsync("lvl2");
				}
				GUI.Label(new Rect((Screen.width / 2) + 85, (Screen.height / 2) - 75, 200, 30), "Searching");
			}

			//Sewers
			if (PlayerPrefs.GetString("LvlSewersUnlock", "false") == "true"){
				if (GUI.Button(new Rect((Screen.width / 2) - 230, (Screen.height / 2) - 80, 150, 150), lvl3Img)) {
					isMainMenu = false;
					isChaptersMenu = false;
					keepPub = false;
					Application.LoadLevelAsync("lvl3");
				}
				GUI.Label(new Rect((Screen.width / 2) - 190, (Screen.height / 2) + 50, 100, 30), "Sewers");
			}

			//Home
			if (PlayerPrefs.GetString("lvlHomeUnlock", "false") == "true"){
				if (GUI.Button(new Rect((Screen.width / 2) - 90, (Screen.height / 2) - 80, 150, 150), lvl4Img)) {
					isMainMenu = false;
					isChaptersMenu = false;
					keepPub = false;
					Application.LoadLevelAsync("lvl4");
				}
				GUI.Label(new Rect((Screen.width / 2) - 35, (Screen.height / 2) + 50, 100, 30), "Home");
			}
			
			//Away
			if (PlayerPrefs.GetString("LvlAwayUnlock", "false") == "true"){
				if (GUI.Button(new Rect((Screen.width / 2) + 50, (Screen.height / 2) - 80, 150, 150), lvl5Img)) {
					isMainMenu = false;
					isChaptersMenu = false;
					keepPub = false;
					Application.LoadLevelAsync("lvl5");
				}
				GUI.Label(new Rect((Screen.width / 2) + 95, (Screen.height / 2) + 50, 200, 30), "Away");
			}
			
		}
		
		if (isOptionsMenu){
			GUI.Box (new Rect((Screen.width / 2) - 250, (Screen.height / 2) - 250, 500, 500), string.Empty);
			if (GUI.Button(new Rect((Screen.width / 2) - 240, (Screen.height / 2) - 240, 150, 30), "< Back")) {
				// Back clears both tabs, so neither is drawn over the main menu.
				isOptionsMenu = false;
				isAudioGraphicsMenu = false;
				isKeybindingsMenu = false;
				isMainMenu = true;
			}
			if (GUI.Button(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 200, 250, 30), "Audio/Graphics")) {
				isAudioGraphicsMenu = true;
				isKeybindingsMenu = false;
			}
			
			if (GUI.Button(new Rect((Screen.width / 2) + 50, (Screen.height / 2) - 200, 170, 30), "Keybindings")) {
				isAudioGraphicsMenu = false;
				isKeybindingsMenu = true;
			}
		}
		
		if (isAudioGraphicsMenu){
			GUI.Label(new Rect((Screen.width / 2) - 210, (Screen.height / 2) - 140, 100, 30), "Sound");
			// The slider and the save run on every GUI pass while this tab is open. The stored
			// Volume therefore always tracks the slider, and Start restores it on the next launch.
			AudioListener.volume = GUI.HorizontalSlider (new Rect((Screen.width / 2) - 130, (Screen.height / 2) - 140, 150, 30), AudioListener.volume, 0.0f, 1.0f);
			
			PlayerPrefs.SetFloat("Volume", AudioListener.volume);
			PlayerPrefs.Save();
			
			GUI.Label(new Rect((Screen.width / 2) - 210, (Screen.height / 2) - 100, 200, 30), "Quality Level");
			// Button labels differ from the stored names: Good stores simple, Great stores good
			// and High stores beautiful. Start reads these stored names back.
			if (GUI.Button(new Rect((Screen.width / 2) - 210, (Screen.height / 2) - 60, 150, 30), "Lowest")) {
				QualitySettings.currentLevel = QualityLevel.Fastest;
				PlayerPrefs.SetString("Quality", "fastest");
				PlayerPrefs.Save();
			}
			if (GUI.Button(new Rect((Screen.width / 2) - 50, (Screen.height / 2) - 60, 110, 30), "Low")) {
				QualitySettings.currentLevel = QualityLevel.Fast;
				PlayerPrefs.SetString("Quality", "fast");
				PlayerPrefs.Save();
			}
			if (GUI.Button(new Rect((Screen.width / 2) + 70, (Screen.height / 2) - 60, 120, 30), "Good")) {
				QualitySettings.currentLevel = QualityLevel.Simple;
				PlayerPrefs.SetString("Quality", "simple");
				PlayerPrefs.Save();
			}
			if (GUI.Button(new Rect((Screen.width / 2) - 210, (Screen.height / 2) - 30, 110, 30), "Great")) {
				QualitySettings.currentLevel = QualityLevel.Good;
				PlayerPrefs.SetString("Quality", "good");
				PlayerPrefs.Save();
			}
			if (GUI.Button(new Rect((Screen.width / 2) - 90, (Screen.height / 2) - 30, 110, 30), "High")) {
				QualitySettings.currentLevel = QualityLevel.Beautiful;
				PlayerPrefs.SetString("Quality", "beautiful");
				PlayerPrefs.Save();
			}
			if (GUI.Button(new Rect((Screen.width / 2) + 30, (Screen.height / 2) - 30, 150, 30), "Highest")) {
				QualitySettings.currentLevel = QualityLevel.Fantastic;
				PlayerPrefs.SetString("Quality", "fantastic");
				PlayerPrefs.Save();
				GameJoltAPIManager myFantastichMan = GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager)) as GameJoltAPIManager;
				//Trophie
				if (PlayerPrefs.GetString("SetHighConfig", "false") == "false"){
					PlayerPrefs.SetString("SetHighConfig", "true");
					PlayerPrefs.Save();
					if (PlayerPrefs.GetString("SetHighConfig", "false") == "true")
						myFantastichMan.UnlockTrophy(36699); //Fantastichman !
				}
			}
			
			//Resolution
			GUI.Label(new Rect((Screen.width / 2) - 210, (Screen.height / 2) + 10, 200, 30), "Screen resolution");
			
			// Each resolution is applied fullscreen and saved as the string that Start compares
			// against.
			if (GUI.Button(new Rect((Screen.width / 2) - 210, (Screen.height / 2) + 45, 130, 30), "800x600")) {
				Screen.SetResolution(800, 600, true);
				PlayerPrefs.SetString("ScreenResolution", "800x600");
				PlayerPrefs.Save();
			}
			
			if (GUI.Button(new Rect((Screen.width / 2) - 70, (Screen.height / 2) + 45, 130, 30), "1024x768")) {
				Screen.SetResolution(1024, 768, true);
				PlayerPrefs.SetString("ScreenResolution", "1024x768");
				PlayerPrefs.Save();
			}
			
			if (GUI.Button(new Rect((Screen.width / 2) + 90, (Screen.height / 2) + 45, 130, 30), "1280x800")) {
				Screen.SetResolution(1280, 800, true);
				PlayerPrefs.SetString("ScreenResolution", "1280x800");
				PlayerPrefs.Save();
			}
			
			if (GUI.Button(new Rect((Screen.width / 2) - 210, (Screen.height / 2) + 85, 130, 30), "1280x1024")) {
				Screen.SetResolution(1280, 1024, true);
				PlayerPrefs.SetString("ScreenResolution", "1280x1024");
				PlayerPrefs.Save();
			}
			
			if (GUI.Button(new Rect((Screen.width / 2) - 70, (Screen.height / 2) + 85, 130, 30), "1366x768")) {
				Screen.SetResolution(1366, 768, true);
				PlayerPrefs.SetString("ScreenResolution", "1366x768");
				PlayerPrefs.Save();
			}
			if (GUI.Button(new Rect((Screen.width / 2) + 90, (Screen.height / 2) + 85, 130, 30), "1920x1080")) {
				Screen.SetResolution(1920, 1080, true);
				PlayerPrefs.SetString("ScreenResolution", "1920x1080");
				PlayerPrefs.Save();
			}
		}
		
		// Keybindings are drawn by the Keybindings component. This block hands over to it by
		// setting its flag and hiding the options box and the audio tab. isKeybindingsMenu stays
		// true, so the flag is set again on each pass until Escape clears both.
		if (isKeybindingsMenu){
			bindingsScript.isKeybindingsMenu = true;
			isOptionsMenu = false;
			isAudioGraphicsMenu = false;
		}
		
		if (isExtraMenu){
			// Back also resets the extra views and restarts the looping menu music in case Audio
			// 01 was playing.
			if (GUI.Button(new Rect((Screen.width / 2) - 240, (Screen.height / 2) - 240, 150, 30), "< Back")) {
				isExtraMenu = false;
				isMainMenu = true;
				isExtraLetter01 = false;
				isExtraLetter02 = false;
				isExtraAudio01 = false;
				audio.clip = menuBackMusic;
				audio.loop = true;
				audio.Play();
			}
			GUI.Box (new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 200, 400, 400), string.Empty);
			GUILayout.BeginArea(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 200, 400, 400));
			GUILayout.BeginHorizontal();
			// Each extra button appears only once its unlocked key holds true; the same three keys
			// feed the extras trophy in Start.
			if (PlayerPrefs.GetString("unlockedAudio01", "false") == "true"){
				if (GUILayout.Button("Audio 01")) {
					isExtraAudio01 = true;
					audio.clip = extraAudio01;
					audio.loop = false;
					audio.Play();
				}
			}

			if (PlayerPrefs.GetString("unlockedLetter01", "false") == "true"){
				if (GUILayout.Button("Lettre 01")) {
					isExtraLetter01 = true;
				}
			}
			if (PlayerPrefs.GetString("unlockedLetter02", "false") == "true"){
				if (GUILayout.Button("Lettre 02")) {
					isExtraLetter02 = true;
				}
			}
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
			// Reassigned on each pass, so the source holds the extra clip while it is selected and
			// the menu music otherwise.
			if (isExtraAudio01){
				audio.clip = extraAudio01;
				audio.loop = false;
			}
			else{
				audio.clip = menuBackMusic;
				audio.loop = true;
			}
			// Letters cover the whole screen, including the Back button drawn earlier; Escape in
			// Update clears them.
			if (isExtraLetter01)
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), extraLetter01);
			if (isExtraLetter02)
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), extraLetter02);
		}
		if (isStatsMenu){
			GUI.Box (new Rect((Screen.width / 2) - 250, (Screen.height / 2) - 250, 500, 500), string.Empty);
			if (GUI.Button(new Rect((Screen.width / 2) - 240, (Screen.height / 2) - 240, 150, 30), "< Back")) {
				isMainMenu = true;
				isStatsMenu = false;
			}
			// Counters default to 0 when the key is absent; StartupCount is the one incremented in
			// Start.
			GUI.Label(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 120, 400, 30), "You started the game " + PlayerPrefs.GetInt("StartupCount", 0) + " times.");	
			GUI.Label(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 80, 400, 30), "You died " + PlayerPrefs.GetInt("KillsCount", 0) + " times.");
			GUI.Label(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 40, 400, 50), "You clicked " + PlayerPrefs.GetInt("CadenasClicksCount", 0) + " times the padlock in lvl2.");
			GUI.Label(new Rect((Screen.width / 2) - 200, (Screen.height / 2) + 20, 400, 50), "You Finished the game " + PlayerPrefs.GetInt("FinishCount", 0) + " times.");
		}
	}
}
