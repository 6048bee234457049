/*
 * Destroys its own GameObject in Awake, so this listener never stays in a scene.
 */
using UnityEngine;
using Boo.Lang.Runtime;



[System.Serializable()]
public class MyTapjoyEventHandler : TapjoyEventListener {
	public void Awake(){
		Destroy(gameObject);
	}
	
}
