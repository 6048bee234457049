// Stands in for the TNK offer-wall plug-in (TNKViewer, TNKAndroidManager and the
// TNKAndroidEventListener base of src/MyTNKAndroidEventHandler.cs). The offer wall shows nothing
// and the balance is zero; only a test's own call TNKViewer.TestGivePoints(n) gives points, and
// then the plug-in's answers (the balance, the spend response) go to the listeners one frame
// after each call, as on a device (OfferWalls.cs holds the shared parts).

public class TNKViewer
{
	private static TNKViewer instance;

	public static TNKViewer Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new TNKViewer();
			}
			return instance;
		}
	}

	// Test-only (nothing in src/ or host/ calls it): as when the player comes back from the wall,
	// the new balance is reported on the next frame.
	public static void TestGivePoints(int amount)
	{
		OfferWallBalance<TNKAndroidEventListener>.Give(amount, false);
	}

	public void init(int operatorChannel, int buildLocal, bool isPaidVersion, bool isDebug)
	{
	}

	public void initAdvertiser()
	{
	}

	public void showOfferWall(bool isDebug)
	{
	}

	public void destroy()
	{
	}

	public void getBalance(bool isDebug)
	{
		OfferWallBalance<TNKAndroidEventListener>.Report();
	}

	public void consume(int amount, bool isDebug)
	{
		OfferWallBalance<TNKAndroidEventListener>.Consume(amount);
	}
}

public class TNKAndroidManager : OfferWallManager<TNKAndroidManager>
{
}

public class TNKAndroidEventListener : OfferWallEventListener
{
}
