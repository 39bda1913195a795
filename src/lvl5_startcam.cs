/*
 * Intro camera: locks and hides the cursor, plays the StartCam animation, and after six seconds
 * activates the player and deactivates StartCam.
 */
using UnityEngine;
using System.Collections;

public class lvl5_startcam : MonoBehaviour
{
    public GameObject AdvPlayer;

	public IEnumerator Start()
	{
        Screen.lockCursor = true;
        Screen.showCursor = false;

        GameObject.Find("StartCam").animation.Play("Lvl5StartCam");
        yield return new WaitForSeconds(6f);

        AdvPlayer.SetActive(true);
        GameObject.Find("StartCam").SetActive(false);
	}
}
