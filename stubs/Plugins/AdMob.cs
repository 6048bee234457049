// Stands in for the AdMob banner-ad plug-in (AdMobViewer): no banner is ever shown.
public class AdMobViewer
{
	// Whether banners may show; cleared when the player has paid to remove ads.
	public static bool isShowAds = true;

	public AdMobViewer(int operatorChannel, int buildLocal, bool isDebug)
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
