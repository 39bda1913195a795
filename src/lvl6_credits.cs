/*
 * Runs the credits scene. Update scrolls myCam down at speed units per second. Start, running as a
 * coroutine, counts the finish and unlocks a trophy on the first one. It then plays the credits
 * sound and finally loads lvl7. Escape skips to the main menu only after isCredits is set, and it
 * takes two presses; OnGUI shows a prompt after the first.
 */
using UnityEngine;
using System.Collections;

public class lvl6_credits : MonoBehaviour
{
	public GameObject myCam;
	public GUISkin mySkin;
	public float speed = 1;
    private bool escPressed = false;
	private bool isCredits = false;

	public IEnumerator Start()
	{
		Screen.lockCursor = true;
        Screen.showCursor = false;

		yield return new WaitForSeconds(5f);

        GameJoltAPIManager myGJScript = (GameJoltAPIManager)GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager));
        PlayerPrefs.SetInt("FinishCount", (PlayerPrefs.GetInt("FinishCount", 0) + 1));
        PlayerPrefs.Save();

        if (PlayerPrefs.GetInt("FinishCount", 0) == 1) myGJScript.UnlockTrophy(36700u);

        GameObject.Find("genericSound").audio.Play();
		isCredits = true;
		// Waits for the length of the clip on genericSound before going on.
		yield return new WaitForSeconds(GameObject.Find("genericSound").audio.clip.length);
        
        // The secret-level flag and its trophy are granted only once. Later runs find 'true' and
        // skip this block.
        if (PlayerPrefs.GetString("LvlSecretUnlock", "false") == "false")
        {
            PlayerPrefs.SetString("LvlSecretUnlock", "true");
            PlayerPrefs.Save();
            if (PlayerPrefs.GetString("LvlSecretUnlock", "false") == "true") myGJScript.UnlockTrophy(36703u);
        }

		yield return new WaitForSeconds(5f);
		Application.LoadLevel("lvl7");
	}
	
	public void Update()
	{
		myCam.transform.Translate(Vector3.down * Time.deltaTime * speed);

		if (Input.GetKeyDown(KeyCode.Escape) && isCredits == true)
        {
            if (escPressed == false)
                escPressed = true;
            else
                Application.LoadLevel("MainMenu");
        }
	}

    public void OnGUI()
    {
        GUI.skin = mySkin;

        if (escPressed == true)
            GUI.Box(new Rect(10, 10, 320, 30), "Press again 'escape' to skip credits");
    }
}
