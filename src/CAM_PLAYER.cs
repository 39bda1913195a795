using UnityEngine;


public class CAM_PLAYER : MonoBehaviour {

	public GUISkin guiSkin;
	public Texture BatteryTex;
	public Texture RecIndicatorTex;
	public Texture zoomBackBarTex;
	public Texture zoomTrackBarTex;
	public Texture CamBordersTex;
	
	
	//time
	private int startTime;
	public string textTime;
	
	public bool showHUD = true;
	
	public bool isKeyPressed = false;

	// Set the starting time
    public void Awake () {
        // Truncated to whole seconds, so the timer may start up to a second in.
        startTime = (int) Time.time;
    }
	
	// Update is called once per frame
	void Update () {
	    if (Input.GetKeyDown(KeyCode.Tab) && !isKeyPressed) 
	        showHUD = !showHUD;
	    
	    // Needs a GameObject named Player carrying LevelController2; the lookup runs every frame.
	    LevelController2 lvlScriptObject = (LevelController2) GameObject.Find("Player").GetComponent ("LevelController2");
	    // isKeyPressed marks the HUD hidden by the pause menu; it comes back once the menu closes.
	    if (lvlScriptObject.showPauseMenu)
	    {
	        showHUD = false;
	        isKeyPressed = true;
	    } 
	    else if (isKeyPressed)
	    { 
	        showHUD = true;
	        isKeyPressed = false;
	    }
	}
	
	void OnGUI()
	{
		if (showHUD)
	    {	
			// The skin applies to every GUI call drawn after it in this pass.
			GUI.skin = guiSkin;
			
				 //calculate timeInSecs, minutes, seconds and centi
		        float guiTime = Time.time - startTime;

		        int min = (int) (guiTime/60);
		        int sec = (int) (guiTime%60);
		        // cts holds hundredths of a second, shown with three digits: 125.5 seconds
		        // displays as 02:05:050.
		        int cts = (int) ((guiTime*100)%100);
		        textTime = string.Format("{0:00}:{1:00}:{2:000}", min, sec, cts);
		 
			// Draw the backdrop from the top left corner
	        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), CamBordersTex);

//		 Label HUD
				         
				GUI.Label(new Rect(75, 100, 500, 50), textTime);
				
	   } 

	}	
}
