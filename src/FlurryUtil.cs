/*
 * Static helpers that send analytics events through FlurryAndroid, each gated on
 * ConstInstance.useFlurry. FlurryInit starts the session once, guarded by
 * ConstInstance.isFlurryInit, and reports device and build channel; the other methods log a
 * visited link, a rating choice, or the level and equipped items at game start, echoing values to
 * the log in development builds.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using System.Collections.Generic;

[Serializable]
public class FlurryUtil : MonoBehaviour
{
	public static void FlurryInit ()
	{
		// 120000 milliseconds lets a session continue across two minutes in the background.
		var sessionTime = 120000.0f;
		if (ConstInstance.useFlurry && !ConstInstance.isFlurryInit)
		{
			// Set before the calls below so any later FlurryInit call skips starting a second
			// session.
			ConstInstance.isFlurryInit = true;
			Dictionary<string, string> param = new Dictionary<string, string>();
			param.Add("Device", SystemInfo.deviceModel + "_" + SystemInfo.operatingSystem);
			FlurryAndroid.setContinueSessionMillis((long)sessionTime);
			FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY", false, false, false);
			param.Add("Channel", ConstInstance.operatorChannel + "_" + ConstInstance.buildLocal);
			// Device and Channel go out together in one BuildInfo event.
			FlurryAndroid.logEvent("BuildInfo", param);
			FlurryAndroid.onPageView();
		}
	}
	
	public static void FlurryWebLink (string url)
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log("FlurryWebLink=" + url);
		}
		if (ConstInstance.useFlurry)
		{
			Dictionary<string, string> param = new Dictionary<string, string>();
			param.Add("Website", url);
			FlurryAndroid.logEvent("MyLinks", param);
		}
	}
	
	public static void FlurryRating (bool isOK)
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log("FlurryRating=" + isOK);
		}
		if (ConstInstance.useFlurry)
		{
			Dictionary<string, string> param = new Dictionary<string, string>();
			param.Add("Select", ((!isOK) ? "Cancel" : "OK"));
			FlurryAndroid.logEvent("Rating", param);
		}
	}
	
	public static void FlurryPlayGame ()
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log("FlurryPlayGame, Level=" + ConstInstance.getCurrentLevelString());
		}
		if (Debug.isDebugBuild)
		{
			// Item tables 0, 1 and 3 hold master weapon, secondary weapon and character; these
			// lookups run in debug builds even when useFlurry is false.
			Debug.Log("FlurryPlayGame, MasterWeapon=" + LevelData.ItemFullData[0][ConstInstance.getLevelDataEquipmentID(0)][LevelData.ITEM_ITEM_NAME]);
		}
		if (Debug.isDebugBuild)
		{
			Debug.Log("FlurryPlayGame, SecondaryWeapon=" + LevelData.ItemFullData[1][ConstInstance.getLevelDataEquipmentID(1)][LevelData.ITEM_ITEM_NAME]);
		}
		if (Debug.isDebugBuild)
		{
			Debug.Log("FlurryPlayGame, Character=" + LevelData.ItemFullData[3][ConstInstance.getLevelDataEquipmentID(3)][LevelData.ITEM_ITEM_NAME]);
		}
		if (ConstInstance.useFlurry)
		{
			Dictionary<string, string> param = new Dictionary<string, string>();
			param.Add("Level", ConstInstance.getCurrentLevelString());
			// Each call builds a fresh dictionary, so Add never meets a duplicate key.
			param.Add("MasterWeapon", LevelData.ItemFullData[0][ConstInstance.getLevelDataEquipmentID(0)][LevelData.ITEM_ITEM_NAME]);
			param.Add("SecondaryWeapon", LevelData.ItemFullData[1][ConstInstance.getLevelDataEquipmentID(1)][LevelData.ITEM_ITEM_NAME]);
			param.Add("Character", LevelData.ItemFullData[3][ConstInstance.getLevelDataEquipmentID(3)][LevelData.ITEM_ITEM_NAME]);
			FlurryAndroid.logEvent("PlayGame", param);
		}
	}
	public new void Main ()
	{
	}
}
