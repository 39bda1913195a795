/*
 * Plays a barrier opening clip each time canOpenBarrier is set. Update picks the clip by
 * isLeftBarrier or isRightBarrier and then clears the flag, so the clip plays once per request.
 */
using UnityEngine;

[System.Serializable]
public class OpenBarrier : MonoBehaviour {
	public bool isLeftBarrier;
	public bool isRightBarrier;
	public bool canOpenBarrier;
	
	public virtual void  Start (){
	}
	
	public virtual void  Update (){
		if(canOpenBarrier){
			if(isLeftBarrier)gameObject.animation.Play("BarrierLvl2Opening1");
			else if(isRightBarrier)gameObject.animation.Play("BarrierLvl2Opening2");
			canOpenBarrier=false;
		}
	}
}
