/*
 * While shake is positive, each frame places the camera at a random local position within
 * shakeAmount and lowers shake by decreaseFactor per second.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {

	public Camera camera;
	public float shake;
	public float shakeAmount =0.7f;
	public float decreaseFactor =1.0f;
	
	
	// Update is called once per frame
	void Update () {
		if (shake>0){
			camera.transform.localPosition =Random.insideUnitSphere * shakeAmount;
			shake -= Time.deltaTime * decreaseFactor;
		}else
		{
			shake=0;
		}	
	}
}
