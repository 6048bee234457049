/*
 * Wraps Play Game Services calls as coroutines that wait for their result callbacks. authenticate
 * and checkClundData each clear their done flag, start the request, and then check every 0.5 s
 * until a callback sets the flag or 60 s pass. Afterwards callers read isAuthenticationSucceeded
 * or isCloudDataStatus. Both coroutines share processTime, so starting one resets the other's
 * timer. Instance keeps the first listener that wakes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;

[System.Serializable()]
public class MyGPGSEventListener : GPGSEventListener {
	
	/// <summary>
	/// These are status codes; CLOUD_DATA_FAIL keeps the default 0 and is also the starting status.
	/// </summary>
	public static int CLOUD_DATA_NONE = 1;
	public static int CLOUD_DATA_READY = 2;
	public static int CLOUD_DATA_FAIL;
	
	public static MyGPGSEventListener Instance;
	
	[HideInInspector]
	public bool isAuthenticationCheckDone = false;
	[HideInInspector]
	public bool isAuthenticationSucceeded = false;
	[HideInInspector]
	public bool isCloudDataCheckDone = false;
	[HideInInspector]
	public int isCloudDataStatus = CLOUD_DATA_FAIL;
	
	private float processTime;
	/// <summary>
	/// With 0.5 s steps, 60 s allows at most 120 checks.
	/// </summary>
	private float TimeOut = 60;
	
    public void Awake()

	{

		// Later listeners do not replace Instance, but they are not destroyed either.
		if(!Instance)

		{

        	Instance = this;

		}

	}

	
	public override IEnumerator authenticate()
	{
		// The flag is cleared before the request starts, so a callback that sets it is not
		// overwritten afterwards.
		isAuthenticationCheckDone = false;
		
		processTime = 0;
		
		PlayGameServices.authenticate();	
		while(!isAuthenticationCheckDone){
			yield return new WaitForSeconds(0.5f);
			
			processTime+=0.5f;
			
			// A timeout ends the wait but leaves isAuthenticationSucceeded as it was.
			if(processTime>=TimeOut){
				isAuthenticationCheckDone=true;
			}
			
		}
	}
	
	public override IEnumerator checkClundData()
	{
		isCloudDataCheckDone = false;
		
		processTime = 0;
		
		// Asks for the cloud data stored under key 0.
		PlayGameServices.loadCloudDataForKey(0, true);	
		while(!isCloudDataCheckDone){
			yield return new WaitForSeconds(0.5f);
			
			processTime+=0.5f;
			
			// A timeout ends the wait but leaves isCloudDataStatus as it was.
			if(processTime>=TimeOut){
				isCloudDataCheckDone=true;
			}
			
		}
	}

    public override void authenticationSucceededEvent(string param)
    {
        base.authenticationSucceededEvent(param);
		
		// The result is stored before the done flag, so a waiting coroutine never reads a stale
		// result.
		isAuthenticationSucceeded = true;
		isAuthenticationCheckDone = true;
    }

    public override void authenticationFailedEvent(string error)
    {
        base.authenticationFailedEvent(error);
		
		isAuthenticationSucceeded = false;
		isAuthenticationCheckDone = true;
    }

	/// <summary>
	/// A failed license check is treated the same as a failed sign-in.
	/// </summary>
	public override void licenseCheckFailedEvent()
    {
        base.licenseCheckFailedEvent();
		
		isAuthenticationSucceeded = false;
		isAuthenticationCheckDone = true;
    }

    public override void loadCloudDataForKeyFailedEvent(string error)
    {
        base.loadCloudDataForKeyFailedEvent(error);
		
		isCloudDataStatus = CLOUD_DATA_FAIL;
		isCloudDataCheckDone = true;
    }

    public override void loadCloudDataForKeySucceededEvent(int key, string data)
    {
        base.loadCloudDataForKeySucceededEvent(key, data);
		
		// Null data gives CLOUD_DATA_NONE; any string, even an empty one, gives CLOUD_DATA_READY.
		isCloudDataStatus = data!=null?CLOUD_DATA_READY:CLOUD_DATA_NONE;
		isCloudDataCheckDone = true;
    }
	
	/// <summary>
	/// This override and the ones below only call the base class.
	/// </summary>
	public override void unlockAchievementFailedEvent(string achievementId, string error)
    {
        base.unlockAchievementFailedEvent(achievementId, error);
    }

    public override void unlockAchievementSucceededEvent(string achievementId, bool newlyUnlocked)
    {
        base.unlockAchievementSucceededEvent(achievementId, newlyUnlocked);
    }

    public override void submitScoreFailedEvent(string leaderboardId, string error)
    {
        base.submitScoreFailedEvent(leaderboardId, error);
    }

    public override void submitScoreSucceededEvent(string leaderboardId, Dictionary<string, object> scoreReport)
    {
        base.submitScoreSucceededEvent(leaderboardId, scoreReport);
    }
}
