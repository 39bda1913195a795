/*
 * Tracks a three-stage objective shown in a box at the top of the screen. Update takes the text
 * from the first true stage flag and watches the paper count on CollectPapers; a count of four
 * moves it to the final stage. Entering a trigger named objective2Maker advances to stage two, and
 * one named objectiveENDMaker loads the menu scene.
 */
using UnityEngine;
using System;

[Serializable] [RequireComponent(typeof(AudioSource))] public class Objective : MonoBehaviour {
	
	public bool objectivevisible  = true;
	public string currentObjective  = "Explore the area to find clues";	
	public bool playExplodeSound;
	
	
	public bool  isObjective1 = true;
	public bool  isObjective2;
	public bool isObjective3;
	
	
	public GameObject objective2Maker;
	public GameObject objectiveENDMaker;
	
	public CollectPapers script;
		
	public AudioClip  explodeSound;	


		
	

	public void Start  () {
			
		script = (CollectPapers)GetComponent("CollectPapers");
		
	}
	
	 
	public void Update () {
	
	
		if (isObjective1) 
			currentObjective = "Explore the area to find clues"; 
		else if (isObjective2) 
			currentObjective = "Find the notes";
		else if (isObjective3)
			currentObjective = "Go back to your car to get out of the place";



		if(script.papers == 4) 
		{
			playExplodeSound = true;

			// Resetting the count makes this block run once for each time the count reaches four.
			script.papers = 0;

			Destroy(GameObject.Find("Enemy"));

			objectiveENDMaker.SetActive(true);

			isObjective2 = false;
			objective2Maker.SetActive(false);

			isObjective3 = true;
		}

		// Set and consumed in the same Update, so the clip plays once.
		if(playExplodeSound)
		{
			AudioSource.PlayClipAtPoint(explodeSound, transform.position);

			playExplodeSound = false;
		}
			
	}
	
	public void OnGUI () {
	
	
		if (objectivevisible) 
			GUI.Box(new Rect (Screen.width/2-150, 10, 300,25), currentObjective);
      
	}  


	public void OnTriggerEnter (Collider other) {
		if(other.gameObject.name == "objective2Maker"){
			isObjective1 = false;
			isObjective2 = true;		
		}

		if(other.gameObject.name == "objectiveENDMaker")
			Application.LoadLevel("menu");	
	}
		
	}
