/*
 * A flag raised by setEnabledEffect that clears itself once more than one second has passed;
 * calling setEnabledEffect again restarts the count.
 */
using System;
using UnityEngine;

[Serializable]
public class StageObjEffect : MonoBehaviour
{
	public bool isEffect;
	
	private float timeToCheck = 1;
	private float timeToCheckCnt;
	
	public virtual  void  Update (){
		if(isEffect){
			timeToCheckCnt+=Time.deltaTime;
			if(timeToCheckCnt > timeToCheck){
				isEffect = false;
				timeToCheckCnt = 0;
			}
		}
	}
	
	public virtual  void  setEnabledEffect (){
		this.isEffect = true;
		this.timeToCheckCnt = 0;
	}
	
	public virtual  void  Main (){
	}
}
