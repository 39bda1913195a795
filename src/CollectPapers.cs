using UnityEngine;

/// <summary>
/// On the player. The interact key takes a "Paper" that the player looks at within 5 units.
/// Objective reads and resets papers; the eighth page tells the LevelController on this object
/// that all are collected.
/// </summary>
public class CollectPapers : MonoBehaviour {
	public int papers;

	void Update () {
		myInputs inputManager = (myInputs)GameObject.Find("InputManager").GetComponent(typeof(myInputs));
		if (!Input.GetKeyDown(inputManager.GetStringKeyToKeyCode(PlayerPrefs.GetString("InteractKey"))))
			return;

		RaycastHit hit;
		if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit)
				&& hit.distance <= 5f && hit.collider.gameObject.tag == "Paper") {
			hit.collider.gameObject.SetActive(false);
			papers++;
			LevelController level = (LevelController)GetComponent(typeof(LevelController));
			if (papers == 8 && level)
				level.collectedall = true;
		}
	}
}
