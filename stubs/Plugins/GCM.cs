// Stands in for the Google Cloud Messaging push plug-in (GCMFacade, GCMAndroidManager and the
// GCMAndroidEventListener base of src/MyGCMAndroidEventHandler.cs). There is no push service:
// registration is accepted (and logged) and forgotten, and no message ever arrives.
using System;
using UnityEngine;

public class GCMFacade
{
	private static GCMFacade instance;

	public static GCMFacade Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GCMFacade();
			}
			return instance;
		}
	}

	public bool isInit;

	private bool debugMode;

	public void init(int operatorChannel, int buildLocal, bool debugMode)
	{
		this.debugMode = debugMode;
		isInit = true;
		Debug.Log("GCMFacade.init: channel " + operatorChannel + ", locale " + buildLocal);
	}

	public void setDebugMode(bool debugMode)
	{
		this.debugMode = debugMode;
	}

	public void registerGCM()
	{
		Debug.Log("GCMFacade.registerGCM: accepted, no push service");
	}

	public void unregisterGCM()
	{
		Debug.Log("GCMFacade.unregisterGCM");
	}

	public void destroy()
	{
		isInit = false;
		Debug.Log("GCMFacade.destroy");
	}

	// The plug-in opens the address in a web view; here the engine's URL opening stands for it.
	public void openWebView(string url)
	{
		Application.OpenURL(url);
	}
}

public class GCMAndroidManager
{
	// Raised with the text of a push message.
	public static event Action<string> getGCMMessageEvent;

	public void getGCMMessage(string message)
	{
		if (getGCMMessageEvent != null)
		{
			getGCMMessageEvent(message);
		}
	}
}

// The base that a game's push listener extends; the plug-in calls it with each push message.
public class GCMAndroidEventListener : MonoBehaviour
{
	public virtual void onMessageEvent(string param)
	{
	}
}
