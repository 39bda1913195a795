/*
 * Each frame eases this object's rotation toward the flashlight's; a larger speed follows faster.
 */
using UnityEngine;
using System;

		[Serializable] public class LagPlayerScript : MonoBehaviour {
	public GameObject flashlight;
	public int speed;	
	
	
	public void Update () {
			transform.rotation=Quaternion.Slerp(transform.rotation,flashlight.transform.rotation,Time.deltaTime*speed);		
		}
		
		}
