// Stands in for the DianJin banner and offer-wall plug-in (DianJinViewer, DianJinAndroidManager
// and the DianJinAndroidEventListener base of src/MyDianJinAndroidEventHandler.cs). Banners and
// the offer wall show nothing and the balance is zero; only a test's own call
// DianJinViewer.TestGivePoints(n) awards points (OfferWalls.cs holds the shared parts).
public class DianJinViewer
{
	// Whether banners may show; cleared when the player has paid to remove ads.
	public static bool isShowAds = true;

	public void init(int operatorChannel, int buildLocal, bool isDebug)
	{
	}

	public void setupAds(bool isShow, int position, bool isDebug)
	{
	}

	public void disableAds(bool isDebug)
	{
		isShowAds = false;
	}

	public void showOfferWall(bool isDebug)
	{
	}

	public void destroy()
	{
	}

	// Test-only (nothing in src/ or host/ calls it): the listeners hear of the award on the next frame.
	public static void TestGivePoints(int amount)
	{
		OfferWallBalance<DianJinAndroidEventListener>.Give(amount, true);
	}

	public static void getBalance(bool isDebug)
	{
		OfferWallBalance<DianJinAndroidEventListener>.Report();
	}

	public static void consume(int amount, bool isDebug)
	{
		OfferWallBalance<DianJinAndroidEventListener>.Consume(amount);
	}
}

public class DianJinAndroidManager : OfferWallManager<DianJinAndroidManager>
{
}

public class DianJinAndroidEventListener : OfferWallEventListener
{
}
