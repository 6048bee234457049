// Stands in for the Flurry analytics plug-in (FlurryAndroid): every report is accepted, logged
// and forgotten.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Calls only log; logEvent prints parameters as key=value pairs rather than sending them to
/// Flurry.
/// </summary>
public static class FlurryAndroid
{
	public static void setContinueSessionMillis(long milliseconds)
	{
		Debug.Log("FlurryAndroid.setContinueSessionMillis: " + milliseconds);
	}

	public static void onStartSession(string apiKey, bool initializeIAP, bool enableTestAds, bool enableLogging)
	{
		Debug.Log("FlurryAndroid.onStartSession");
	}

	public static void logEvent(string eventName, Dictionary<string, string> parameters)
	{
		List<string> pairs = new List<string>();
		foreach (KeyValuePair<string, string> p in parameters)
		{
			pairs.Add(p.Key + "=" + p.Value);
		}
		Debug.Log("FlurryAndroid.logEvent: " + eventName + " " + string.Join(", ", pairs));
	}

	public static void onPageView()
	{
		Debug.Log("FlurryAndroid.onPageView");
	}

	public static void setUserID(string userId)
	{
		Debug.Log("FlurryAndroid.setUserID: " + userId);
	}
}
