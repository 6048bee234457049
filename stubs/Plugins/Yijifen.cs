// Stands in for the Yijifen offer-wall plug-in (YijifenViewer, YijifenAndroidManager and the
// YijifenAndroidEventListener base of src/MyYijifenAndroidEventHandler.cs). The offer wall shows
// nothing and the balance is zero; only a test's own call YijifenViewer.TestGivePoints(n) awards
// points, and then the plug-in's answers (the award, the balance, the spend response) go to the
// listeners one frame after each call, as on a device.
using System;
using UnityEngine;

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

	// The balance that the Yijifen server would hold for this player.
	private static int points;

	// Test-only (nothing in src/ or host/ calls it): the player is awarded `amount` points on
	// the offer wall; the listeners hear of it on the next frame.
	public static void TestGivePoints(int amount)
	{
		points += amount;
		string param = amount.ToString();
		PluginEventRunner.ToListeners<YijifenAndroidEventListener>(l => l.getAwardPointsResponseEvent(param));
	}

	public static void getBalance(bool isDebug)
	{
		int balance = points;
		PluginEventRunner.ToListeners<YijifenAndroidEventListener>(l => l.getUpdatePointsEvent(balance));
	}

	// Spending more than the balance is refused without an answer.
	public static void consume(int amount, bool isDebug)
	{
		if (amount <= 0 || amount > points)
		{
			return;
		}
		points -= amount;
		PluginEventRunner.ToListeners<YijifenAndroidEventListener>(l => l.getSpendPointsResponseEvent(amount));
	}
}

public class YijifenAndroidManager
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

// The base that a game's Yijifen listener extends; each answer of the plug-in calls one of these.
public class YijifenAndroidEventListener : MonoBehaviour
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

	public virtual void getAwardPointsResponseEvent(string param)
	{
	}

	public virtual void OnApplicationPause(bool pause)
	{
	}
}
