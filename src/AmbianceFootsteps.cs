/*
 * Every 20 seconds, starting just after load, plays a random clip from sound through the attached
 * audio source.
 */
using UnityEngine;

public class AmbianceFootsteps : MonoBehaviour {

public AudioClip[] sound = new AudioClip[6];



void Start() {
        InvokeRepeating("PlayClipAndChange", .01f, 20f);
    }

	public void PlayClipAndChange() {
        //Change clip
        audio.clip = sound[Random.Range(0, sound.Length)];
        audio.Play();
    }
	


}
