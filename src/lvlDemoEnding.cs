/*
 * End-of-demo screen. Start frees the cursor, then OnGUI redraws everything every frame in
 * immediate mode: logos, a version label, a right-edge column of social-network buttons, a
 * thank-you text and four bottom buttons. Every rect is derived from Screen.width and
 * Screen.height, so the layout follows the resolution.
 */
using UnityEngine;

public class lvlDemoEnding : MonoBehaviour {

	public Texture myLogo;
	public Texture unityLogo;
	public Texture baLogo;
	
	public GUISkin mySkin;
	
	public Texture FBtex;
	public Texture TWtex;
	public Texture GGtex;
	public Texture YTBtex;
	
	
	void Start () {
		// The earlier scenes lock and hide the cursor, so it is freed here for the buttons.
		Screen.lockCursor = false;
		Screen.showCursor = true;
	}
	
	void OnGUI () {
		// The skin applies to the GUI calls after it, so it is set first on each pass.
		GUI.skin = mySkin;
		GUI.DrawTexture(new Rect(Screen.width/2-300,20,600,100),myLogo);
		GUI.DrawTexture(new Rect(20,Screen.height-140,288,120),unityLogo);
		// With a 256 px square, width-276 = width-256-20 leaves a 20 px margin from the
		// bottom-right corner.
		GUI.DrawTexture(new Rect(Screen.width-276,Screen.height-276,256,256),baLogo);
		
		GUI.Label(new Rect(Screen.width-125,Screen.height-50,200,30),"Version 1.1.1");
		
		//buttons social network
		if (GUI.Button(new Rect(Screen.width-60,10,48,50),FBtex))
		{
			Application.OpenURL("http://www.facebook.com/GreyfenStudio/");
		}
		// The icons are 50 px tall and spaced 53 px apart (10, 63, 116, 169), which leaves a 3 px
		// gap between them.
		if (GUI.Button(new Rect(Screen.width-60,63,48,50),TWtex))
		{
			Application.OpenURL("http://www.twitter.com/JordanVale/");
		}
		if (GUI.Button(new Rect(Screen.width-60,116,48,50),GGtex))
		{
			Application.OpenURL("http://plus.google.com/u/0/000000000000000000000");
		}
		if (GUI.Button(new Rect(Screen.width-60,169,48,50),YTBtex))
		{
			Application.OpenURL("http://www.youtube.com/JordanVale/");
		}
		
		// The 750 px wide rect starts 400 px left of centre, so the text sits slightly left of the
		// middle.
		GUI.Label(new Rect(Screen.width/2-400, Screen.height/2-200, 750, 750), 
				  "Thanks for playing the demo of Night Shadows !"
				+ "\nWe hope that you enjoyed playing it !"
				+ "\n"
				+ "\nIf you liked, don't forget to leave a comment and a like on gamejolt !"
				+ "\nYou can donate via our website:"
				+ "\nhttp://greyfenstudio.example/"
				+ "\n"
				+ "\n"
				+ "\nWe are trying to do our best to update as soon as possible Night Shadows"
				+ " and to improve the game's graphics and gameplay..."
				+ "\n"
				+ "\nThanks a lot again for playing it, share it on facebook, twitter, youtube and all your friends !"
				+ "\n"
				+ "\nGreyfen Studio"
				+ "\nJordan Vale");
		
		
		//button visit my website
		if(GUI.Button(new Rect(Screen.width/2 - 300,Screen.height-120,300, 30), "Visit our website"))
		{
			Application.OpenURL("http://greyfenstudio.example/");
		}
		
		//button visit my youtube
		if(GUI.Button(new Rect(Screen.width/2,Screen.height-120,300, 30), "My youtube channel"))
		{
			Application.OpenURL("http://www.youtube.com/JordanVale/");
		}

		//exit button
		if(GUI.Button(new Rect(Screen.width/2 - 300,Screen.height-70,300, 30), "Back to main menu")){
			// Each button returns true only on the pass where it is clicked. The two bottom rows
			// pair 300 px buttons that meet at the screen centre.
			Application.LoadLevel("MainMenu");
			Screen.lockCursor = false;
			Screen.showCursor = true;
		}
		if(GUI.Button(new Rect(Screen.width/2,Screen.height-70,300, 30), "Exit game")) 
		{
			// Application.Quit does nothing when running inside the editor.
			Application.Quit();
		}
		
	}
}
