// Stands in for the TNK offer-wall plug-in (TNKViewer, TNKAndroidManager and the
// TNKAndroidEventListener base of src/MyTNKAndroidEventHandler.cs). The offer wall shows nothing
// and the balance is zero; only a test's own call TNKViewer.TestGivePoints(n) gives points, and
// then the plug-in's answers (the balance, the spend response) go to the listeners one frame
// after each call, as on a device.
using System;
using UnityEngine;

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

	// The balance that the TNK server would hold for this player.
	private static int points;

	// Test-only (nothing in src/ or host/ calls it): the player earns `amount` points on the offer
	// wall; as when the player comes back from the wall, the new balance is reported on the next
	// frame.
	public static void TestGivePoints(int amount)
	{
		points += amount;
		Instance.getBalance(false);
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
		int balance = points;
		PluginEventRunner.ToListeners<TNKAndroidEventListener>(l => l.getUpdatePointsEvent(balance));
	}

	// Spending more than the balance is refused without an answer.
	public void consume(int amount, bool isDebug)
	{
		if (amount <= 0 || amount > points)
		{
			return;
		}
		points -= amount;
		PluginEventRunner.ToListeners<TNKAndroidEventListener>(l => l.getSpendPointsResponseEvent(amount));
	}
}

public class TNKAndroidManager
{
	// Raised when points have been turned into the player's money.
	public static event Action getUpdateMoneyEvent;

	public void getUpdateMoney()
	{
		if (getUpdateMoneyEvent != null)
		{
			getUpdateMoneyEvent();
		}
	}
}

// The base that a game's TNK listener extends; each answer of the plug-in calls one of these.
public class TNKAndroidEventListener : MonoBehaviour
{
	public virtual void getUpdatePointsEvent(int points)
	{
	}

	public virtual void getSpendPointsResponseEvent(int points)
	{
	}

	public virtual void changePointtoMoney(int points)
	{
	}

	public virtual void OnApplicationPause(bool pause)
	{
	}
}
