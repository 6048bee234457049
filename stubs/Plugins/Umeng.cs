// Stands in for the Umeng banner-ad plug-in (UmengViewer): no banner is ever shown.
public class UmengViewer
{
	// Whether banners may show; cleared when the player has paid to remove ads.
	public static bool isShowAds = true;

	public UmengViewer(int operatorChannel, int buildLocal, bool isDebug)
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

	// The exchange wall of other apps: shows nothing.
	public void showExchange(bool isDebug)
	{
	}
}
