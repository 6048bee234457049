/*
 * In Awake, sets the transform's local x scale to the screen width as it would be at a height of
 * 640, times relativeScale.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable()]
public class UIResizeWidth : MonoBehaviour {
	public Transform mtransform;
	public float Base_ScreenHeight = 640; 
	public float Base_ScreenWidth = 1138;
	public float relativeScale = 1;
	public void Awake(){
	
		if(!mtransform){
			mtransform = gameObject.transform;
		}
							
		// For 960×640 at scale 1 this gives 960; for 2048×1536 it gives 2048*640/1536 ≈ 853.3.
		var Relative_X = Screen.width*relativeScale*Base_ScreenHeight/Screen.height;
		Vector3 localScale = mtransform.localScale;
		localScale.x = Relative_X;
		mtransform.localScale = localScale;
					
	}

	public void Main(){}
}
