// Stands in for the DianJin banner and offer-wall plug-in (DianJinViewer, DianJinAndroidManager
// and the DianJinAndroidEventListener base of src/MyDianJinAndroidEventHandler.cs). Banners and
// the offer wall show nothing and the balance is zero; only a test's own call
// DianJinViewer.TestGivePoints(n) awards points, and then the plug-in's answers (the award,
// the balance, the spend response) go to the listeners one frame after each call, as on a device.
using System;
using UnityEngine;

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

	// The balance that the DianJin server would hold for this player.
	private static int points;

	// Test-only (nothing in src/ or host/ calls it): the player is awarded `amount` points on
	// the offer wall; the listeners hear of it on the next frame.
	public static void TestGivePoints(int amount)
	{
		points += amount;
		string param = amount.ToString();
		PluginEventRunner.ToListeners<DianJinAndroidEventListener>(l => l.getAwardPointsResponseEvent(param));
	}

	public static void getBalance(bool isDebug)
	{
		int balance = points;
		PluginEventRunner.ToListeners<DianJinAndroidEventListener>(l => l.getUpdatePointsEvent(balance));
	}

	// Spending more than the balance is refused without an answer.
	public static void consume(int amount, bool isDebug)
	{
		if (amount <= 0 || amount > points)
		{
			return;
		}
		points -= amount;
		PluginEventRunner.ToListeners<DianJinAndroidEventListener>(l => l.getSpendPointsResponseEvent(amount));
	}
}

public class DianJinAndroidManager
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

// The base that a game's DianJin listener extends; each answer of the plug-in calls one of these.
public class DianJinAndroidEventListener : MonoBehaviour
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
