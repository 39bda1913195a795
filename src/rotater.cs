/*
 * Rotates the object about its own position on world axes, either constantly at the set speeds in
 * degrees per second or, when manual, scaled by the horizontal and vertical input axes.
 */
using UnityEngine;

public class rotater : MonoBehaviour {

	public float xSpeed=1;
	public float ySpeed=1;
	public float zSpeed=1;
	
	public bool manual=false;
	
	// Update is called once per frame
	void Update () {
		
		if(!manual){
		// In both modes, ySpeed drives the turn about X and xSpeed the turn about Y.
		transform.RotateAround(transform.position,Vector3.right, ySpeed * Time.deltaTime);
		transform.RotateAround(transform.position,Vector3.up,xSpeed * Time.deltaTime);
		transform.RotateAround(transform.position,Vector3.forward,zSpeed * Time.deltaTime);
		}else{
	        if(Input.GetAxis("Horizontal") != 0) transform.RotateAround(transform.position, Vector3.up, Input.GetAxis("Horizontal") * xSpeed*Time.deltaTime);
	        if(Input.GetAxis("Vertical") != 0) transform.RotateAround(transform.position, Vector3.right, Input.GetAxis("Vertical") * ySpeed*Time.deltaTime);

		}
	}
	
	
}
