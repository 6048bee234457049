// Stands in for the Yijifen offer-wall plug-in (YijifenViewer, YijifenAndroidManager and the
// YijifenAndroidEventListener base of src/MyYijifenAndroidEventHandler.cs). The offer wall shows
// nothing and the balance is zero; only a test's own call YijifenViewer.TestGivePoints(n) awards
// points (OfferWalls.cs holds the shared parts).
public class YijifenViewer
{
	private static YijifenViewer instance;

	public static YijifenViewer Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new YijifenViewer();
			}
			return instance;
		}
	}

	public void init(int operatorChannel, int buildLocal, bool isDebug)
	{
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
		OfferWallBalance<YijifenAndroidEventListener>.Give(amount, true);
	}

	public static void getBalance(bool isDebug)
	{
		OfferWallBalance<YijifenAndroidEventListener>.Report();
	}

	public static void consume(int amount, bool isDebug)
	{
		OfferWallBalance<YijifenAndroidEventListener>.Consume(amount);
	}
}

public class YijifenAndroidManager : OfferWallManager<YijifenAndroidManager>
{
}

public class YijifenAndroidEventListener : OfferWallEventListener
{
}
