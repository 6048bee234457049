// Stands in for the Flurry analytics plug-in (FlurryAndroid): every report is accepted and
// forgotten.
using System.Collections.Generic;

public static class FlurryAndroid
{
	public static void setContinueSessionMillis(long milliseconds)
	{
	}

	public static void onStartSession(string apiKey, bool initializeIAP, bool enableTestAds, bool enableLogging)
	{
	}

	public static void logEvent(string eventName, Dictionary<string, string> parameters)
	{
	}

	public static void onPageView()
	{
	}

	public static void setUserID(string userId)
	{
	}
}
