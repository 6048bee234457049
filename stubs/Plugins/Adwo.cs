// Stands in for the Adwo banner-ad plug-in (AdwoViewer): no banner is ever shown.
public class AdwoViewer
{
	// Whether banners may show; cleared when the player has paid to remove ads.
	public static bool isShowAds = true;

	public AdwoViewer(int operatorChannel, int buildLocal, bool isDebug)
	{
	}

	public void setupAds(bool isShow, int position, bool isDebug)
	{
	}

	public void destroyOldAds(bool isDebug)
	{
	}

	public void disableAds(bool isDebug)
	{
		isShowAds = false;
	}
}
