/*
 * Logs an incoming push payload in debug builds and passes it unchanged to a new GCMAndroidManager
 * through getGCMMessage.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable()]
public class MyGCMAndroidEventHandler : GCMAndroidEventListener {

	public override void onMessageEvent(string param)
	{
		if(Debug.isDebugBuild)	Debug.Log("onMessageEvent: "+param);
		
		var androidManager = new GCMAndroidManager();
		androidManager.getGCMMessage(param);
	}

}
