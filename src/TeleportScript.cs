/*
 * When the object named AdvancedPlayer enters this trigger, it removes the water and that player
 * object, activates the assigned object and starts two sounds.
 */
using System;
using UnityEngine;

[Serializable]
public class TeleportScript : MonoBehaviour
{
	public GameObject GameobjectToActive;

	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.name == "AdvancedPlayer")
		{
			UnityEngine.Object.Destroy(GameObject.Find("Daylight Water"));
			UnityEngine.Object.Destroy(GameObject.Find("AdvancedPlayer"));
			GameobjectToActive.SetActive(true);
			GameObject.Find("ScreamSound2").audio.Play();
			GameObject.Find("Amb2").audio.Play();
		}
	}
}
