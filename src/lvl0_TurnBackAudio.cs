/*
 * Runs the level's ending when the player enters this trigger. The radio plays and a new objective
 * is shown. After the clip's length, the background music stops and the Slenderman object appears
 * for five seconds. The player is then moved to (200, 8, 200) and a loading screen with a random
 * hint is drawn. Five seconds later OnGUI requests lvl1 asynchronously. The coroutine hands
 * control to OnGUI through the loadLvl and LoadMenu flags.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (AudioSource))]

public class lvl0_TurnBackAudio : MonoBehaviour 
{

    public GameObject radioObj;

    public GameObject playerObject;
    public GameObject slendermanObject;

    public int tipIndex;
    public string tipString;

    public Texture backIMG;
    public Texture myLogo;
    public GUISkin myGUI;

    public bool loadLvl;

    public bool LoadMenu;
	
	public GameObject mySummerBackMusic;

	 public IEnumerator OnTriggerEnter (Collider Col) 
	{
	
			
		if (Col.tag == "Player")
		{
			//Start the radio
			if (radioObj.audio.isPlaying == false)
			{
				radioObj.audio.Play();
				NewObjectiveLvl0 myObjectiveNotificator  = (NewObjectiveLvl0)GameObject.Find("ObjectiveNotificator").GetComponent(typeof(NewObjectiveLvl0));
				myObjectiveNotificator.gText = "Wait for the radio signal before leaving";
				myObjectiveNotificator.UpdateObjective();
				
			}
			
			//Wait for the radio end + some seconds
			yield return new WaitForSeconds(radioObj.audio.clip.length);
			
			mySummerBackMusic.SetActive(false);
			
			slendermanObject.SetActive(true);
			
			yield return new WaitForSeconds(5);
			
			slendermanObject.SetActive(false);
		
			// transform.position returns a copy, so each axis has to be written back through its
			// own copy.
			Vector3 positionX = playerObject.transform.position;
			positionX.x = 200;
			playerObject.transform.position = positionX;
			Vector3 positionY = playerObject.transform.position;
			positionY.y = 8;
			playerObject.transform.position = positionY;
			Vector3 positionZ = playerObject.transform.position;
			positionZ.z = 200;
			playerObject.transform.position = positionZ;
			
			
			//Activate the loading screen
			loadLvl = true;
			
			// The string lookup finds SceneLoseEffect only if it is on this same object.
			SceneLoseEffect sceneLoseEffect = (SceneLoseEffect)GetComponent("SceneLoseEffect");
            sceneLoseEffect.enabled = true;
			//Load the next level
			yield return new WaitForSeconds(5);
			
			
	
			LoadMenu = true;
			
		}

	}

    public void OnTriggerExit(Collider Col) 
	{
		if (Col.tag == "Player")
		{
		}
	} 


 //STARTING FUNCTION
     public void Start()
     {
     	mySummerBackMusic = GameObject.Find ("SummerBackMusic");
		// The int overload excludes the upper bound, so tipIndex is 0 to 3 and one of the four
		// hints is picked.
		tipIndex = Random.Range (0, 4);
		if (tipIndex == 0)
			tipString = "Hint: Avoid looking SlenderMan too long or " +
						"he will kill you."; 
		if (tipIndex == 1)
			tipString = "Hint: The 8 are pages which are randomly placed in the " +
						"level 'alone'";
		if (tipIndex == 2) 
			tipString = "Hint: Extras are hidden in levels, finding it will give you " +
					"informations about the case";	
		if (tipIndex == 3)
			tipString = "Hint: The Slenderman was created by Victor Surge for an horror " +
						"photo contest !";
     }

	public void OnGUI()
	{
		GUI.skin = myGUI;
		if (loadLvl)
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), backIMG);
			GUI.DrawTexture(new Rect(20, 20, 256, 128), myLogo);
			GUI.Label(new Rect(50, Screen.height - 100, Screen.width - 50, 35), "loading...");
			GUI.Label(new Rect(50, Screen.height - 50, Screen.width - 50, 35), tipString);
		}
		
		// The load is asked for once; the loading screen stays until the scene switches.
		if (LoadMenu)
		{
			Application.LoadLevelAsync("lvl1");
			LoadMenu = false;
		}
	}
}
