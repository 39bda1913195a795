/*
 * Runs the level's pause menu and applies the player's saved options. Start records the level in
 * PlayerPrefs and applies the stored volume, quality, resolution and camera effect settings. It
 * then picks a random loading hint, sets the first objective and pushes it to the objective
 * notifier. Update toggles pausing on the configured pause key and, every frame, derives time
 * scale, cursor and audio pause from that state. OnGUI draws the pages whose flags are set: main,
 * general options and graphics. Option buttons apply a setting at once and save the same string
 * that Start reads back.
 */
using UnityEngine;
using System;


    // ------------------ Class LVL0 Main ----------------

	[Serializable] public class LevelController2 : MonoBehaviour {
    
        /// <summary>
        /// Camera that must carry the CameraMotionBlur, SunShafts and Bloom components that Start
        /// and the graphics page switch on and off.
        /// </summary>
        public GameObject myFPSCam;  
        public GameObject myKeyObject;
        	
		public AudioClip newObjectiveSound;
		public AudioClip radioSound;
    
        /// <summary>
        /// Master pause switch; Update derives time scale, cursor lock and audio pause from it on
        /// every frame.
        /// </summary>
        public bool showPauseMenu;
        /// <summary>
        /// Page flags: OnGUI draws every page whose flag is true, so each navigation button clears
        /// the flags of the other pages.
        /// </summary>
        public bool PauseMenu;
        public bool PauseMenuOptionsAudio;
        public bool PauseMenuOptionsGraphics;
        public bool PauseMenuOptionsControls;
        
         public Texture quaravelLogo;
        
        public GUISkin customGUI;  

		/// <summary>
		/// Text shown at the bottom of the main pause page; the key pickup script overwrites it
		/// when the key is taken.
		/// </summary>
		public string currentObjective;	
		
		/// <summary>
		/// Chosen at random in Start and used only to pick tipString.
		/// </summary>
		public int tipIndex;
		
		public string tipString; 
	
		/// <summary>
		/// backIMG, myLogo and tipString are drawn only on the loading screen shown by the Back to
		/// main menu button.
		/// </summary>
		public Texture backIMG;
		public Texture myLogo;
	

	public void Start  () {
	
		PlayerPrefs.SetString("lastLvl", "lvl0");		
		 PlayerPrefs.Save();

		//--- OPTIONS START ---//
		
		AudioListener.volume = PlayerPrefs.GetFloat("Volume", 1.0f);
		
		// Strings are the ones the quality buttons in OnGUI store. A string that matches no branch
		// leaves the current quality level unchanged.
		string quality = PlayerPrefs.GetString("Quality","good");			
		if(quality == "fastest") QualitySettings.currentLevel = QualityLevel.Fastest;
		else if(quality == "fast") QualitySettings.currentLevel = QualityLevel.Fast;
		else if(quality == "simple") QualitySettings.currentLevel = QualityLevel.Simple;
		else if(quality == "good") QualitySettings.currentLevel = QualityLevel.Good;
		else if(quality == "beautiful") QualitySettings.currentLevel = QualityLevel.Beautiful;
		else if(quality == "fantastic") QualitySettings.currentLevel = QualityLevel.Fantastic;

		// With nothing saved, the default is the current size: on a 1600x900 screen it is
		// "1600x900", which matches none of the six sizes, so nothing changes. Every listed size
		// is applied fullscreen.
		string screenRes = PlayerPrefs.GetString("ScreenResolution", Screen.width + "x" + Screen.height);		
		if(screenRes == "800x600") Screen.SetResolution(800, 600, true);
		else if(screenRes == "1024x768") Screen.SetResolution(1024, 768, true);
		else if(screenRes == "1280x800") Screen.SetResolution(1280, 800, true);
		else if(screenRes == "1280x1024") Screen.SetResolution(1280, 1024, true);
		else if(screenRes == "1366x768") Screen.SetResolution(1366, 768, true);
		else if(screenRes == "1920x1080") Screen.SetResolution(1920, 1080, true);
		
		// Each effect flag is stored as the text "true" or "false" and defaults to "true". Any
		// other text turns the matching effect off below.
		string motionB = PlayerPrefs.GetString("ActiveMotionBlur", "true");
		string sunS = PlayerPrefs.GetString("ActiveSunShafts", "true");
		string bloom = PlayerPrefs.GetString("ActiveBloom", "true");
		string antialiasing = PlayerPrefs.GetString("ActiveAntialiasing", "true");
			
		
        // Components are found by type name on myFPSCam and cast, so the camera must carry each of
        // the three effects.
        if(motionB == "true")        			
        	( (CameraMotionBlur)myFPSCam.GetComponent("CameraMotionBlur")).enabled = true;
        else
        	( (CameraMotionBlur)myFPSCam.GetComponent("CameraMotionBlur")).enabled = false;
        
        
        if(sunS == "true")        			
        	( (SunShafts)myFPSCam.GetComponent("SunShafts")).enabled = true;
        else
         	( (SunShafts)myFPSCam.GetComponent("SunShafts")).enabled = false;
        
        
         if(bloom == "true")        			
        	( (Bloom)myFPSCam.GetComponent("Bloom")).enabled = true;
        else
         	( (Bloom)myFPSCam.GetComponent("Bloom")).enabled = false;



		//--- OPTIONS END ---//
		
		tipIndex = UnityEngine.Random.Range(0,4);
		// Random.Range with int bounds excludes the upper bound, so tipIndex is 0 to 3 and exactly
		// one of these four assignments runs.
		if(tipIndex == 0)  tipString = "Hint: Avoid looking SlenderMan too long or he will kill you.";
		if(tipIndex == 1)  tipString = "Hint: The 8 are pages which are randomly placed in the level 'alone'";
		if(tipIndex == 2)  tipString = "Hint: Extras are hidden in levels, finding it will give you informations about the case";
		if(tipIndex == 3)  tipString = "Hint: The Slenderman was created by Victor Surge for an horror photo contest !";        
               	
        // Unless showPauseMenu starts true, Update's unpaused branch hides and locks the cursor
        // again on the first frame.
        Screen.showCursor = true;
        
        currentObjective = "Goal - Find the key to unlock the radio tower";
        
        myKeyObject.SetActive(true);
        
		GameJoltAPIManager _GameJoltAPIManager = (GameJoltAPIManager)GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager));
		
		// The notifier is found by object name. Setting gText and then calling UpdateObjective
		// shows the new goal; the key pickup script repeats the same two steps.
		NewObjectiveLvl0 newObjective = (NewObjectiveLvl0)GameObject.Find("ObjectiveNotificator").GetComponent(typeof(NewObjectiveLvl0));
		newObjective.gText = "Find the key to unlock the radio tower";
		 newObjective.UpdateObjective();
	}





	public void Update() {

		
		// The input manager is looked up by name on every frame. GetStringKeyToKeyCode turns the
		// key name saved under PauseKey into a KeyCode.
		myInputs _myInputs = (myInputs)GameObject.Find("InputManager").GetComponent(typeof(myInputs));

		if (Input.GetKeyDown(_myInputs.GetStringKeyToKeyCode(PlayerPrefs.GetString("PauseKey")))) {
			// Opening or closing always lands on the main page: PauseMenu follows the new pause
			// state and the option pages are cleared.
			showPauseMenu = !showPauseMenu;
			PauseMenu = showPauseMenu;	
			
			PauseMenuOptionsAudio = false;
			PauseMenuOptionsGraphics = false;
			PauseMenuOptionsControls = false;
		}

		// Applied on every frame rather than only on a toggle, so when an OnGUI button clears
		// showPauseMenu the game resumes on the next Update.
		if (showPauseMenu) {
			// A time scale of 0 stops time-scaled movement and physics, while OnGUI keeps running,
			// so the menu still responds.
			Time.timeScale = 0;
			Screen.lockCursor = false;
			Screen.showCursor = true;
			AudioListener.pause = true;
		} else {
			Time.timeScale = 1;
			Screen.lockCursor = true;
			Screen.showCursor = false;
			AudioListener.pause = false;
		}
		
		
	}



	public void OnGUI () {
	

		// The custom skin styles every control drawn below.
		GUI.skin = customGUI;

		// OnGUI runs once per GUI event. A button returns true only on the event where it is
		// clicked, so each button body runs once per click.
		if (showPauseMenu) {
			if(PauseMenu) {
				GUI.Box (new Rect (Screen.width, Screen.height, 0,0),string.Empty);
				// Centred logo: 600 wide, starting at half the screen width minus 300.
				GUI.DrawTexture(new Rect(Screen.width / 2 - 300 ,20,600,100), quaravelLogo);
				
				GUI.Label(new Rect(30,Screen.height -50,Screen.width-60,30), currentObjective);				   
 	     
				// Clears both flags; Update then restores time scale 1, locks the cursor and
				// resumes audio.
				if(GUI.Button(new Rect(Screen.width / 2 - 100 ,150,200,30), "Continue")) { 
					showPauseMenu = false;			    
					PauseMenu = false;			    
				} 

				// Clearing showPauseMenu lets Update restore normal time while the scene loads. In
				// the same GUI pass the backdrop, logo, "loading..." and the tip picked in Start
				// are drawn. Then the MainMenu scene starts loading asynchronously.
				if(GUI.Button(new Rect(Screen.width / 2 - 125 ,190,270,30), "Back to main menu")) { 				    							 	    
					Screen.lockCursor = true;
					showPauseMenu = false;			    					
					
				
						GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), backIMG);
										
						GUI.DrawTexture(new Rect(20,20,256, 128), myLogo);
							
						GUI.Label(new Rect(50,Screen.height-100, Screen.width -50,35), "loading...");			
					
						GUI.Label(new Rect(50 ,Screen.height-50, Screen.width -50 ,35), tipString);
					
				   
					Application.LoadLevelAsync("MainMenu");
					
				} 

				// Moves to the general options page; PauseMenu is cleared so the main page stops
				// drawing.
				if(GUI.Button(new Rect(Screen.width / 2 - 100 ,230,200,30), "Options")) { 
					PauseMenuOptionsAudio = true;			    
					PauseMenu = false;			    
				} 
				
				if(GUI.Button(new Rect(Screen.width / 2 - 100 ,270,200,30), "Achievements"))
                {                   
                    // Each online button looks up the manager object by name on every click, so an
                    // object named _GameJoltAPIManager must exist in the scene.
                    GameJoltAPIManager _GameJoltAPIManager = (GameJoltAPIManager)GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager));
                    _GameJoltAPIManager.ShowTrophiesWindow();
                }
				
				if(GUI.Button(new Rect(Screen.width / 2 - 135 ,340,270,30), "Login to GameJolt"))
                {               
                    GameJoltAPIManager _GameJoltAPIManager = (GameJoltAPIManager)GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager));
                    _GameJoltAPIManager.ShowLoginWindow(true);
                } 
				
				
				// Application.Quit has no effect when running inside the editor.
				if(GUI.Button(new Rect(Screen.width / 2 - 100 ,380,200,30), "Exit")) Application.Quit();
			}

			if(PauseMenuOptionsAudio) {
				// General page: a 500 by 500 box centred on screen, with every control placed by
				// an offset from the screen centre.
				GUI.Box (new Rect (Screen.width /2 - 250, Screen.height /2 - 250 , 500,500), "");

				// Back, General and Graphics form a tab row that is repeated on the graphics page.
				// Back returns to the main page; the other two clear the other option flags.
				if(GUI.Button(new Rect(Screen.width / 2 - 240 ,Screen.height / 2 - 240,150,30), "< Back")) { 					    			    
					PauseMenuOptionsAudio = false;			    
					PauseMenuOptionsGraphics = false;			    
					PauseMenuOptionsControls = false;			    			    	
				 	PauseMenu = true;
				} 
			
			
				if(GUI.Button(new Rect(Screen.width / 2 - 225 ,Screen.height / 2 - 200,150,30), "General")) { 
					PauseMenuOptionsAudio = true;			    
					PauseMenuOptionsGraphics = false;			    
					PauseMenuOptionsControls = false;			    					    				
				} 
				
				if(GUI.Button(new Rect(Screen.width / 2 - 115 ,Screen.height / 2 - 200,200,30), "Graphics")) { 
					PauseMenuOptionsAudio = false;			    
					PauseMenuOptionsGraphics = true;			    
					PauseMenuOptionsControls = false;			    					    				
				} 

				
				
				GUI.Label (new Rect(Screen.width / 2 - 210,Screen.height / 2 - 140, 100, 30), "Sound");
				// The slider reads and writes AudioListener.volume directly within 0 to 1. The
				// value is stored and saved on every GUI pass while this page shows, not only when
				// it moves, and Start reads it back from Volume.
				AudioListener.volume = GUI.HorizontalSlider(new Rect(Screen.width / 2 - 130, Screen.height / 2 - 140, 150, 30) , AudioListener.volume, 0.0F, 1.0F);
				 
				 PlayerPrefs.SetFloat("Volume",AudioListener.volume);
			 	 PlayerPrefs.Save();
				
				
				
				GUI.Label (new Rect(Screen.width / 2 - 210,Screen.height / 2 - 100, 200, 30), "Quality Level");
				// Labels differ from the stored names: Lowest stores fastest, Low fast, Good
				// simple, Great good, High beautiful and Highest fantastic. These names must stay
				// in step with the comparisons in Start.
				if(GUI.Button(new Rect(Screen.width / 2 - 210 ,Screen.height / 2 - 60,150,30), "Lowest")) { 					    										
					QualitySettings.currentLevel = QualityLevel.Fastest;
					PlayerPrefs.SetString("Quality", "fastest");
		            PlayerPrefs.Save();
				} 

				if(GUI.Button(new Rect(Screen.width / 2 - 50 ,Screen.height / 2 - 60,110,30), "Low")) { 
					QualitySettings.currentLevel = QualityLevel.Fast;					    
					PlayerPrefs.SetString("Quality", "fast");
		            PlayerPrefs.Save();
				}
				
				if(GUI.Button(new Rect(Screen.width / 2 + 70 ,Screen.height / 2 - 60,120,30), "Good")) { 
					QualitySettings.currentLevel = QualityLevel.Simple;					
					PlayerPrefs.SetString("Quality", "simple");
			    	PlayerPrefs.Save();
				} 
				
				if(GUI.Button(new Rect(Screen.width / 2 - 210 ,Screen.height / 2 - 30,110,30), "Great")) { 
					QualitySettings.currentLevel = QualityLevel.Good;		
					PlayerPrefs.SetString("Quality", "good");
					PlayerPrefs.Save();
				} 

				if(GUI.Button(new Rect(Screen.width / 2 - 90 ,Screen.height / 2 - 30,110,30), "High")) { 
					QualitySettings.currentLevel = QualityLevel.Beautiful;											
					PlayerPrefs.SetString("Quality", "beautiful");
		            PlayerPrefs.Save();
				}
				
				if(GUI.Button(new Rect(Screen.width / 2 + 30 ,Screen.height / 2 - 30,150,30), "Highest")) { 
					QualitySettings.currentLevel = QualityLevel.Fantastic;					
					PlayerPrefs.SetString("Quality", "fantastic");
		            PlayerPrefs.Save();
				}
				

				   
				GUI.Label (new Rect(Screen.width / 2 - 210,Screen.height / 2 + 10, 200, 30), "Screen resolution");
				// Each button applies its size fullscreen at once and stores the same WxH text
				// that Start compares, so a new size needs both a button here and a branch in
				// Start.
				if(GUI.Button(new Rect(Screen.width / 2 - 210 ,Screen.height / 2 +45,130,30), "800x600")) { 
							Screen.SetResolution(800, 600, true);
							PlayerPrefs.SetString("ScreenResolution", "800x600");	
		            		PlayerPrefs.Save(); 
				} 
				if(GUI.Button(new Rect(Screen.width / 2 - 70 ,Screen.height / 2 +45,130,30), "1024x768")) { 
							Screen.SetResolution(1024, 768, true);
							PlayerPrefs.SetString("ScreenResolution", "1024x768");
							PlayerPrefs.Save();
							    
				} 
				if(GUI.Button(new Rect(Screen.width / 2 + 90 ,Screen.height / 2 +45,130,30), "1280x800")) { 
							Screen.SetResolution(1280, 800, true);    			         							
							PlayerPrefs.SetString("ScreenResolution", "1280x800");
		            	   PlayerPrefs.Save();
				} 
				if(GUI.Button(new Rect(Screen.width / 2 - 210 ,Screen.height / 2 + 85,130,30), "1280x1024")) { 
							Screen.SetResolution(1280, 1024, true);    			        							
							PlayerPrefs.SetString("ScreenResolution", "1280x1024");
		            		PlayerPrefs.Save();
				} 
				if(GUI.Button(new Rect(Screen.width / 2 - 70 ,Screen.height / 2 + 85,130,30), "1366x768")) { 
							Screen.SetResolution(1366, 768, true);    			        							
							PlayerPrefs.SetString("ScreenResolution", "1366x768");
		            		PlayerPrefs.Save();
				} 
				if(GUI.Button(new Rect(Screen.width / 2 + 90 ,Screen.height / 2 + 85,130,30), "1920x1080")) { 
							Screen.SetResolution(1920, 1080, true);    			      
							PlayerPrefs.SetString("ScreenResolution", "1920x1080");	  
		            		PlayerPrefs.Save();
							    

				} 
				

				
			}
				
				
				
				
				
				// Graphics page: each YES/NO pair saves "true" or "false" for Start to read and
				// switches the matching camera effect at once.
				if(PauseMenuOptionsGraphics) {
				GUI.Box (new Rect (Screen.width /2 - 250, Screen.height /2 - 250 , 500,500), "");

				if(GUI.Button(new Rect(Screen.width / 2 - 240 ,Screen.height / 2 - 240,150,30), "< Back")) { 					    			    
					PauseMenuOptionsAudio = false;			    
					PauseMenuOptionsGraphics = false;			    
					PauseMenuOptionsControls = false;			    			    	
				 	PauseMenu = true;
				} 
			
			
				if(GUI.Button(new Rect(Screen.width / 2 - 225 ,Screen.height / 2 - 200,150,30), "General")) { 
					PauseMenuOptionsAudio = true;			    
					PauseMenuOptionsGraphics = false;			    
					PauseMenuOptionsControls = false;			    					    				
				} 
				
				if(GUI.Button(new Rect(Screen.width / 2 - 115 ,Screen.height / 2 - 200,200,30), "Graphics")) { 
					PauseMenuOptionsAudio = false;			    
					PauseMenuOptionsGraphics = true;			    
					PauseMenuOptionsControls = false;			    					    				
				} 
				
				
				GUI.Label (new Rect(Screen.width / 2 - 220,Screen.height / 2 - 120, 400, 30), "Motion Blur:");
				if(GUI.Button(new Rect(Screen.width / 2 - 50 ,Screen.height / 2 - 130,70,30), "YES")) { 
					PlayerPrefs.SetString("ActiveMotionBlur", "true");	
		            		PlayerPrefs.Save();
		            		
		            		CameraMotionBlur myCMB = (CameraMotionBlur)myFPSCam.GetComponent("CameraMotionBlur");
        					myCMB.enabled = true;
				} 
				if(GUI.Button(new Rect(Screen.width / 2 + 20 ,Screen.height / 2 - 130,70,30), "NO")) { 
					PlayerPrefs.SetString("ActiveMotionBlur", "false");	
		            		PlayerPrefs.Save(); 	
		            		
		            		
		            		CameraMotionBlur myCMB = (CameraMotionBlur)myFPSCam.GetComponent("CameraMotionBlur");
        					myCMB.enabled = false;
		            		
				} 
				
			
				GUI.Label (new Rect(Screen.width / 2 - 220,Screen.height / 2 - 90, 400, 30), "Sun Shafts:");
				if(GUI.Button(new Rect(Screen.width / 2 - 50 ,Screen.height / 2 - 100,70,30), "YES")) { 
					PlayerPrefs.SetString("ActiveSunShafts", "true");	
		            		PlayerPrefs.Save();
		            		
		            		 SunShafts theFX = (SunShafts)myFPSCam.GetComponent("SunShafts");
        					theFX.enabled = true;
		            		    
				} 
				if(GUI.Button(new Rect(Screen.width / 2 + 20 ,Screen.height / 2 - 100,70,30), "NO")) { 
					PlayerPrefs.SetString("ActiveSunShafts", "false");	
		            		PlayerPrefs.Save(); 	
		            		
		            		 SunShafts theFX = (SunShafts)myFPSCam.GetComponent("SunShafts");
        					theFX.enabled = false;
				} 
				
				
				// The Environment row controls the Bloom component, stored under ActiveBloom.
				GUI.Label (new Rect(Screen.width / 2 - 220,Screen.height / 2 - 60, 400, 50), "Environment");
				if(GUI.Button(new Rect(Screen.width / 2 - 50 ,Screen.height / 2 - 70,70,30), "YES")) { 
					PlayerPrefs.SetString("ActiveBloom", "true");	
		            		PlayerPrefs.Save();
		            		
		            		Bloom theBLOOM = (Bloom)myFPSCam.GetComponent("Bloom");
        					theBLOOM.enabled = true;
				} 
				if(GUI.Button(new Rect(Screen.width / 2 + 20 ,Screen.height / 2 - 70,70,30), "NO")) { 
					PlayerPrefs.SetString("ActiveBloom", "false");	
		            		PlayerPrefs.Save(); 	
		            		
		            		Bloom theBLOOM = (Bloom)myFPSCam.GetComponent("Bloom");
        					theBLOOM.enabled = false;
				} 
				
			}
						

		}

	}
}
