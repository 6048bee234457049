/*
 * In Awake, sets the transform's local x to the screen width times relativeScale, falling back to
 * this object's own transform.
 */
using UnityEngine;

[System.Serializable()]
public class UIResetPositionWidth : MonoBehaviour {
	public Transform mtransform;
	public float Base_ScreenHeight = 640; 
	public float Base_ScreenWidth = 1138;
	public float relativeScale = 1;
	public void Awake(){

		if(!mtransform){
			mtransform = gameObject.transform;
		}
		if(Debug.isDebugBuild)	Debug.Log("mtransform.localScale.x="+mtransform.localScale.x);
		// On a 1138-pixel-wide screen with relativeScale 0.5, this gives x = 569.
		var Relative_X = Screen.width*relativeScale;
		Vector3 localPosition = mtransform.localPosition;
		localPosition.x = Relative_X;
		mtransform.localPosition = localPosition;
	}

	public void Main(){}
}
