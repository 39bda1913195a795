/*
 * Each frame casts a ray forward from this object. On a "pickup"-tagged collider within 5 units,
 * OnGUI shows a label, and E or a left click destroys testObj.
 */
using UnityEngine;
using System;

	[Serializable] public class raycast : MonoBehaviour {

	
	public GameObject testObj;
	private bool canHover = false;
	
	public void Update () {
		
		var fwd = transform.TransformDirection( Vector3.forward);
		var hit = new RaycastHit();
		if (Physics.Raycast(transform.position, fwd, out hit))
		{
			if (hit.distance <= 5f && hit.collider.gameObject.tag == "pickup") 
			{
				canHover = true;
				
				if (Input.GetKeyDown("e") || Input.GetMouseButtonDown(0))
				{
		             Destroy(testObj);
				}
			}
			else canHover = false;

		}
	}
	
	public void OnGUI () {
			if (canHover)
			    GUI.Label (new Rect(Screen.width/2-100, Screen.height/2, 150, 30), "Pickup test");
	 }
	
}
