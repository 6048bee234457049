// Stands in for the AppBrain plug-in (AppBrainFacade): its interstitials and offer wall show
// nothing, and no remote settings are known, so each setting answers its given default.
public static class AppBrainFacade
{
	public static void init()
	{
	}

	public static string getSettings(string key, string defaultValue)
	{
		return defaultValue;
	}

	public static void showInterstitial()
	{
	}

	public static void showOfferWall()
	{
	}
}
