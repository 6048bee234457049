/*
 * Controls stage blockers by camera position. Twice a second it compares the main camera's local x
 * with per-slot thresholds. A slot's object is activated once x drops below its open distance and
 * destroyed once x drops below its close distance. Two parallel sets of arrays are handled the
 * same way, each with a cursor that skips destroyed slots.
 */
using System;
using UnityEngine;

[Serializable]
public class StageCtlEnabled : MonoBehaviour
{
	//------------------------------------------
	public float[] closeDistance;
	public float[] openDistance;
	public GameObject[] closeGO;
	//------------------------------------------
	//------------------------------------------
	public float[] closeWayDistance;
	public float[] openWayDistance;
	public GameObject[] closeWayGO;
	//------------------------------------------
	public Transform targetTF;
	
	public int cnt;
	public int cntWay;
	
	public Transform[] rangePoint;

	public String closeWayGOName = "sorte";

	private float checkTime = 0.5f;
	private float checkTimeCnt;

	public GameObject[] needDestroyGO;

    public virtual  void  Start (){
    	
    	int i = 0;
    	for(i =0; i<closeWayGO.Length; i++){
    		if(Debug.isDebugBuild) Debug.Log("closeWayGO name="+GameObject.Find(closeWayGOName+string.Format("{0:00}",i+1)));
    		if(!closeWayGO[i]){
    			// Empty way slots are filled by name with a two-digit index from 1, e.g. sorte01
    			// for slot 0; only slot 0 starts active.
    			closeWayGO[i] = GameObject.Find(closeWayGOName+string.Format("{0:00}",i+1));
    		}

    		if(closeWayGO[i]){
				closeWayGO[i].SetActiveRecursively(i==0);
			}
    	}
    	
    	targetTF = Camera.main.transform;
    	
    	// This local cnt hides the field, so the field's starting slot is unchanged.
    	int cnt = needDestroyGO.Length;
    	for(i =0; i<cnt; i++){
    		Destroy(needDestroyGO[i]);
    	}

    	cnt = rangePoint.Length;
    	for(i =0; i<cnt; i++){
    		Destroy(rangePoint[i].gameObject);
    	}
    	
    }
	
	public virtual  void  Update (){
    	
    	bool bTrue = true;
    	
    	checkTimeCnt += Time.deltaTime;
    	
    	if(checkTimeCnt < checkTime ) return;
    	
    	checkTimeCnt = 0;

		int i = cnt;
		// openDistance and closeGO are indexed up to closeDistance's length, so they must be at
		// least as long.
		for(i =cnt; i<closeDistance.Length; i++){
			// Example: close -10, open 0: camera x -5 activates the object, x -12 destroys it and
			// moves cnt past it; at most one slot per array is destroyed per check.
			if(targetTF.localPosition.x < closeDistance[i] && closeGO[i] && closeGO[i].active == bTrue){
				Destroy( closeGO[i] );
				cnt = i+1;
				break;
			}
			if(targetTF.localPosition.x < openDistance[i] && closeGO[i] && closeGO[i].active== false){
				closeGO[i].SetActiveRecursively(true);
			}
		}

		i = cntWay;
		for(i =cntWay; i<closeWayDistance.Length; i++){
			if(targetTF.localPosition.x < closeWayDistance[i] && closeWayGO[i] && closeWayGO[i].active == bTrue){
				Destroy( closeWayGO[i] );
				cntWay = i+1;
				break;
			}
			if(targetTF.localPosition.x < openWayDistance[i] && closeWayGO[i] && closeWayGO[i].active== false){
				closeWayGO[i].SetActiveRecursively(true);
			}
		}
			

	}

	public virtual  void  Main (){
	}
}
