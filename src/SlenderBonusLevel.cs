/*
 * Runs a timed bonus-level cutscene on the camera object. The Start coroutine plays the camera
 * move animation for six 10-second stretches, spawning the figure at a random spot after each of
 * the first five. It then stops the ambient sounds, hides every spot and raises isExplosion for 5
 * seconds before loading the main menu. Update reads isExplosion and showSlenderEffect every frame
 * to drive the Vignetting, Camera and Bloom components on this same object, so those two flags are
 * the only link between the timeline and the visuals.
 */
using UnityEngine;
using System.Collections;

public class SlenderBonusLevel : MonoBehaviour
{
	public GameObject lightObj;
	public GameObject LightMoveSound;
	
	public GameObject SlenderScreamSound;
	public GameObject SilentDarkSound;
	public GameObject ExplodeSlowSound;
	
	//slenderman spot
	public GameObject SlenderPos1;
	public GameObject SlenderPos2;
	public GameObject SlenderPos3;
	public GameObject SlenderPos4;
	
	//sounds
	public AudioClip[] SlenderSounds;
	
	//explosion bool
	public bool isExplosion;
	
	//slender effect
	public bool showSlenderEffect;
	
    IEnumerator Start()
    {
		// The cursor stays locked and hidden for the whole cutscene.
		Screen.lockCursor = true;
		Screen.showCursor = false;

		//move
		this.gameObject.animation.Play("BonusLvlCamMoving");
		// Every wait is 10 seconds, so the five spawns fall at 10, 20, 30, 40 and 50 seconds, and
		// the ending starts at 60.
		yield return new WaitForSeconds(10);
		
		//slender look
		showSlenderEffect = true;
		
		//Slender random pos
		SlenderAppear();
		
		//move
		this.gameObject.animation.Play("BonusLvlCamMoving");
		yield return new WaitForSeconds(10);
		
		//Slender random pos
		SlenderAppear();
		
		//move
		this.gameObject.animation.Play("BonusLvlCamMoving");
		yield return new WaitForSeconds(10);
		
		//Slender random pos
		SlenderAppear();
		
		//move
		this.gameObject.animation.Play("BonusLvlCamMoving");
		yield return new WaitForSeconds(10);
		
		//Slender random pos
		SlenderAppear();
		
		//move
		this.gameObject.animation.Play("BonusLvlCamMoving");
		yield return new WaitForSeconds(10);
		
		//Slender random pos
		SlenderAppear();
		
		//move
		this.gameObject.animation.Play("BonusLvlCamMoving");
		yield return new WaitForSeconds(10);
		// showSlenderEffect is cleared before isExplosion is set, so Update never runs both
		// branches in the same frame.
		LightMoveSound.audio.Stop();
		SlenderScreamSound.audio.Stop();
		SilentDarkSound.audio.Stop();
		ExplodeSlowSound.audio.Play();
		showSlenderEffect = false;
		SlenderPos1.SetActive(false);
		SlenderPos2.SetActive(false);
		SlenderPos3.SetActive(false);
		SlenderPos4.SetActive(false);
		
		// Bloom only builds while this is true. Over 5 seconds, intensity rises by about 10*5 = 50
		// and the threshold drops by about 0.5*5 = 2.5 from their Inspector values.
		isExplosion = true;
		yield return new WaitForSeconds(5);
		isExplosion = false;
		
		yield return new WaitForSeconds(5);
		// Fires 70 seconds after Start began.
		Application.LoadLevelAsync("MainMenu");
    }
    void Update(){	
		// Looked up every frame. Vignetting and Camera must sit on this GameObject, or the
		// accesses below throw.
		Vignetting rgbSplit= (Vignetting)this.GetComponent(typeof(Vignetting));
		Camera cam= (Camera)this.GetComponent(typeof(Camera));
		
		//if explosion
		if (isExplosion)
		{
			//fov
			cam.fieldOfView = 60;
			
			//shaking
			rgbSplit.chromaticAberration=0;
			// Explosion frames use a steady 60 FOV and no aberration, replacing the jitter.
			rgbSplit.blur=0;
			
			//bloom
			Bloom lightbloom= (Bloom)this.GetComponent(typeof(Bloom));
			lightbloom.enabled = true;
			// Scaled by deltaTime, so these are per-second rates. The Bloom stays enabled after
			// isExplosion clears.
			lightbloom.bloomIntensity +=Time.deltaTime*10;
			lightbloom.bloomThreshhold -=Time.deltaTime*0.5f;
		}
		
		//if effect on
		if(showSlenderEffect == true)
		{
			//shaking
			rgbSplit.intensity=4;
			// The int overload of Random.Range excludes its upper bound, so this gives 200..999
			// and the FOV below gives 30..69. A fresh value each frame makes the shake.
			int newChromAb = Random.Range(200,1000);
			rgbSplit.chromaticAberration=newChromAb;
			
			//camera fov shaking
			int newFOV = Random.Range(30,70);
			cam.fieldOfView=newFOV;
		}
		
		//light animation
		if(lightObj.animation.isPlaying == false)
			lightObj.animation.Play("BonusLvlLamp");
    }
	
	//spawn slenderman
	void SlenderAppear()
	{
		// The result is 0..3, so exactly one of the four spots is shown and the previous one is
		// hidden.
		int i = Random.Range(0,4);
		//SLENDER POS 1
		if(i==0)
		{
			SlenderPos1.SetActive(true);
			SlenderPos2.SetActive(false);
			SlenderPos3.SetActive(false);
			SlenderPos4.SetActive(false);
		}
		//SLENDER POS 2
		if(i==1)
		{
			SlenderPos1.SetActive(false);
			SlenderPos2.SetActive(true);
			SlenderPos3.SetActive(false);
			SlenderPos4.SetActive(false);
		}
		//SLENDER POS 3
		if(i==2)
		{
			SlenderPos1.SetActive(false);
			SlenderPos2.SetActive(false);
			SlenderPos3.SetActive(true);
			SlenderPos4.SetActive(false);
		}
		//SLENDER POS 4
		if(i==3)
		{
			SlenderPos1.SetActive(false);
			SlenderPos2.SetActive(false);
			SlenderPos3.SetActive(false);
			SlenderPos4.SetActive(true);
		}
		//scare sound
		SlenderScreamSound.audio.clip = SlenderSounds[Random.Range(0,SlenderSounds.Length)];
		SlenderScreamSound.audio.Play();
	}
}
