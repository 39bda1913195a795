/*
 * Two seconds after start, plays the ScreamSound object's audio, then a second later activates
 * endCam and deactivates AdvancedPlayer and Door.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class lvl4plScript : MonoBehaviour
{
	public GameObject endCam;

	public IEnumerator Start()
	{
		yield return new WaitForSeconds(2);
		GameObject.Find("ScreamSound").audio.Play();
		yield return new WaitForSeconds(1);
		endCam.SetActive(true);
		GameObject.Find("AdvancedPlayer").SetActive(false);
		GameObject.Find("Door").SetActive(false);
	}
}
