/*
 * Starts the material fully opaque, lowers its alpha by 0.1 per second while timer counts down,
 * then destroys the object.
 */
using UnityEngine;

public class FadeIn : MonoBehaviour {

	public float timer = 10;
	
		
	
	void Start () {
		float alpha = 1;
			Color color = renderer.material.color;
			color.a = alpha; 
			renderer.material.color = color;
		}
 
	
	void Update () {
		timer -= Time.deltaTime;
		
		if(timer>=0){
			// With the default timer of 10, alpha falls from 1 to roughly 0.
			float alpha = renderer.material.color.a - (0.1f * Time.deltaTime);
			Color color = renderer.material.color;
			color.a = alpha; 
			renderer.material.color = color;
		}
		
		if(timer <= 0){
			
			timer = 0;
			Object.Destroy(gameObject);
			
		}
	}
}
