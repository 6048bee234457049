using UnityEngine;

[System.Serializable()]
public class ColliderResize : MonoBehaviour {
	public BoxCollider mcollider;
	public bool Relative_ScreenWidth = true;
	public float Base_ScreenSize = 1138;
	
	public void Awake(){
		if(!mcollider){
			mcollider = gameObject.collider as BoxCollider;
		}
	}
	public void Start(){
		// Scales the collider from the 1138-pixel base to the current screen, e.g. on a 2276-wide
		// screen the width doubles. The else branch scales the centre and the size by
		// height.
		if(Relative_ScreenWidth){
			var Relative_X= mcollider.center.x*Screen.width/Base_ScreenSize;
			Vector3 center = mcollider.center;
			center.x = Relative_X;
			mcollider.center = center;
			var Relative_W = mcollider.size.x*Screen.width/Base_ScreenSize;
			Vector3 size = mcollider.size;
			size.x = Relative_W;
			mcollider.size = size;
		}
		else{
			var Relative_Y= mcollider.center.y*Screen.height/Base_ScreenSize;
			Vector3 center = mcollider.center;
			center.y = Relative_Y;
			mcollider.center = center;
			var Relative_H = mcollider.size.y*Screen.height/Base_ScreenSize;
			Vector3 size = mcollider.size;
			size.y = Relative_H;
			mcollider.size = size;
		}
	}

	public void Main(){}
}
