/*
 * Shows credit lines once the player enters the trigger. OnGUI checks the stage flags in a fixed
 * order, and each flag that is set overwrites the text and position before a single label is
 * drawn. Six seconds after entry, disableAll clears every flag and sets disabledall, which stops
 * the drawing. The music object is hidden at start and shown with the first credit.
 */
using UnityEngine;

public class lvl0_credits : MonoBehaviour {
	
	public GUISkin mySkin;
	public Camera myCamera;
	public string creditText;
	public int coorX;
	public int coorY;
	public bool isDevName;
	public bool isSlenderManCredits1;
	public bool isSlenderManCredits2;
	public bool isTitleLogo;
	public bool isDevCredit1;
	public bool isDevCredit2;
	public bool isDevCredit3;
	public bool isDevCredit4;
	public bool isDevCredit5;
	public bool isDevCredit6;
	public bool playerisin;
	public bool disabledall;
	
	public GameObject backMusicObject;
	
	public void Start ()
	{
		backMusicObject.SetActive (false);
	}
	
	/// <summary>
	/// This is reached through Invoke by name, so renaming it breaks the delayed call.
	/// </summary>
	public void disableAll()
	{
		isDevName = false;
		isSlenderManCredits1 = false;
		isSlenderManCredits2 = false;
		isTitleLogo = false;
		isDevCredit1 = false;
		isDevCredit2 = false;
		isDevCredit3 = false;
		isDevCredit4 = false;
		isDevCredit5 = false;
		isDevCredit6 = false;
		creditText = "";
		disabledall = true;
	}

	public void OnGUI ()
	{
		if (playerisin == true && disabledall == false)
		{
		
			GUI.skin = mySkin;
			GUI.color = Color.white;
			// When several flags are set, the last matching block wins: with isDevName and
			// isTitleLogo both true, the title is drawn at (20, 20). With none set, the previous
			// creditText and position are drawn again.
			if (isDevName == true)
			{
				creditText = "Corvid Games presents";
				coorX = 200;
				coorY = 50;
				backMusicObject.SetActive(true);
			}
			
			if (isSlenderManCredits1 == true)
			{
				creditText = "A fictional story";
				// The position is measured from the right and bottom edges, so on a 1280x720
				// screen the text goes to (580, 620).
				coorX = (Screen.width - 700);
				coorY = (Screen.height - 100);
			}
			
			if (isSlenderManCredits2 == true)
			{
				creditText = "Based on SlenderMan \n            Originally created by 'Erik' Victor Surge";
				coorX = (Screen.width - 850);
				coorY = (Screen.height - 150);
			}
			
			if (isTitleLogo == true)
			{
				creditText = "Night Shadows";
				coorX = 20;
				coorY = 20;
			}
			
			if (isDevCredit1 == true)
			{
				creditText = "Jordan Miles";
				coorX = 100;
				coorY = (Screen.height - 100);
			}
			
			if (isDevCredit2 == true)
			{
				creditText = "Designer (mapping): \n Jordan Miles";
				coorX = 100;
				coorY = (Screen.height - 175);
			}
			
			if (isDevCredit3 == true)
			{
				creditText = "3D models: \n\n Unity Asset Store \n tf3dm.com \n TurboSquid";
				coorX = 100;
				coorY = (Screen.height - 300);
			}
			
			if (isDevCredit4 == true)
			{
				creditText = "Textures: \n\n Unity Asset Store \n Created with Photoshop";
				coorX = 100;
				coorY = (Screen.height - 200);
			}
			
			if (isDevCredit5 == true)
			{
				creditText = "Storyboard: \n Jordan Miles";
				coorX = 100;
				coorY = (Screen.height - 175);
			}
			
			if (isDevCredit6 == true)
			{
				creditText = "Game Engine: \n\n   Game created with Unity3D \n         Unity Technologies";
				coorX = 100;
				coorY = (Screen.height - 200);
				// Turning looping off lets the current play of the music finish and then stop.
				backMusicObject.audio.loop = false;
			}
		
			GUI.Label (new Rect(coorX, coorY, Screen.width, Screen.height), 
						creditText);
		}
	}
	
	public void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player")
		{
			playerisin = true;
			Invoke ("disableAll", 6f);
		}
	}
}
