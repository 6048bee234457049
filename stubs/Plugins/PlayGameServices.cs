// Stands in for the Google Play game services plug-in (PlayGameServices, GPGPlayerInfo and the
// GPGSEventListener base of src/MyGPGSEventListener.cs). Nobody is ever signed in: the licence
// check fails and sign-in fails, the cloud data cannot be loaded, an achievement cannot be
// unlocked, and the achievement and leaderboard screens show nothing (a log line says so).
// Answers come on the next engine frame.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GPGPlayerInfo
{
	public string name;
}

public static class PlayGameServices
{
	public static bool isSignedIn()
	{
		return false;
	}

	// Sign-in needs the app's licence, which the stand-in never grants.
	public static void authenticate()
	{
		Debug.Log("PlayGameServices.authenticate: licence check failed, not signed in");
		PluginEventRunner.ToListeners<GPGSEventListener>(l => l.licenseCheckFailedEvent());
		PluginEventRunner.ToListeners<GPGSEventListener>(l => l.authenticationFailedEvent("not signed in"));
	}

	// No player is signed in, so there is no player to describe.
	public static GPGPlayerInfo getLocalPlayerInfo()
	{
		return null;
	}

	public static void showLeaderboards()
	{
		Debug.Log("PlayGameServices.showLeaderboards: not signed in");
	}

	public static void showAchievements()
	{
		Debug.Log("PlayGameServices.showAchievements: not signed in");
	}

	public static void unlockAchievement(string achievementId, bool showsCompletionNotification = true)
	{
		Debug.Log("PlayGameServices.unlockAchievement(\"" + achievementId + "\"): not signed in");
		PluginEventRunner.ToListeners<GPGSEventListener>(l => l.unlockAchievementFailedEvent(achievementId, "not signed in"));
	}

	public static void loadCloudDataForKey(int key, bool useRemoteDataForConflictResolution)
	{
		Debug.Log("PlayGameServices.loadCloudDataForKey(" + key + "): not signed in");
		PluginEventRunner.ToListeners<GPGSEventListener>(l => l.loadCloudDataForKeyFailedEvent("not signed in"));
	}
}

// The base that a game's game-services listener extends; each answer of the plug-in calls one
// of these. The failures that the stand-in sends are logged.
public class GPGSEventListener : MonoBehaviour
{
	public virtual IEnumerator authenticate()
	{
		yield break;
	}

	public virtual IEnumerator checkClundData()
	{
		yield break;
	}

	public virtual void authenticationSucceededEvent(string param)
	{
	}

	public virtual void authenticationFailedEvent(string error)
	{
		Debug.Log(GetType().Name + ".authenticationFailedEvent: " + error);
	}

	public virtual void licenseCheckFailedEvent()
	{
		Debug.Log(GetType().Name + ".licenseCheckFailedEvent");
	}

	public virtual void loadCloudDataForKeyFailedEvent(string error)
	{
		Debug.Log(GetType().Name + ".loadCloudDataForKeyFailedEvent: " + error);
	}

	public virtual void loadCloudDataForKeySucceededEvent(int key, string data)
	{
	}

	public virtual void unlockAchievementFailedEvent(string achievementId, string error)
	{
		Debug.Log(GetType().Name + ".unlockAchievementFailedEvent(\"" + achievementId + "\"): " + error);
	}

	public virtual void unlockAchievementSucceededEvent(string achievementId, bool newlyUnlocked)
	{
	}

	public virtual void submitScoreFailedEvent(string leaderboardId, string error)
	{
	}

	public virtual void submitScoreSucceededEvent(string leaderboardId, Dictionary<string, object> scoreReport)
	{
	}
}
