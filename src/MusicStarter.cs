/*
 * Starts BackMusic's audio in the first frame lvlPlayer is inside this trigger; isPlaying keeps it
 * from restarting.
 */
using UnityEngine;

[System.Serializable]
public class MusicStarter : MonoBehaviour {
	public GameObject BackMusic;
	public bool isPlaying;
	
	public virtual void  OnTriggerStay( Collider Col  ){
		if(((Col.name=="lvlPlayer")&&!isPlaying)){
			BackMusic.audio.Play();
			isPlaying=true;
		}
	}
}
