// Stands in for the Tapjoy offer-wall plug-in (TapjoyAndroid, TapjoyAndroidManager, and the
// TapjoyAndroidEventListener and TapjoyEventListener bases of src/MyTapjoy*.cs). The offer wall
// shows nothing and the balance is zero; only a test's own call TapjoyAndroid.TestGivePoints(n)
// earns points, and then the plug-in's answers go to the listeners one frame after each call, as
// on a device: earned points, the balance, the spend response.
using System;
using UnityEngine;

public static class TapjoyAndroid
{
	// The balance that the Tapjoy server would hold for this player.
	private static int points;

	// Test-only (nothing in src/ or host/ calls it): the player earns `amount` points on the offer
	// wall; the listeners hear of it on the next frame.
	public static void TestGivePoints(int amount)
	{
		points += amount;
		string param = amount.ToString();
		PluginEventRunner.ToListeners<TapjoyAndroidEventListener>(l => l.earnedTapPointsEvent(param));
	}

	public static void init(string appId, string secretKey, bool isLogging)
	{
	}

	public static void showOffers()
	{
	}

	public static void getTapPoints()
	{
		int balance = points;
		PluginEventRunner.ToListeners<TapjoyAndroidEventListener>(l => l.getUpdatePointsEvent(balance));
	}

	// Spending more than the balance is refused without an answer.
	public static void spendTapPoints(int amount)
	{
		if (amount <= 0 || amount > points)
		{
			return;
		}
		points -= amount;
		string param = points.ToString();
		PluginEventRunner.ToListeners<TapjoyAndroidEventListener>(l => l.getSpendPointsResponseEvent(param));
	}
}

public class TapjoyAndroidManager : OfferWallManager<TapjoyAndroidManager>
{
}

// The base that a game's Tapjoy listener extends; each answer of the plug-in calls one of these.
public class TapjoyAndroidEventListener : MonoBehaviour
{
	public virtual void getUpdatePointsEvent(int points)
	{
	}

	public virtual void getSpendPointsResponseEvent(string param)
	{
	}

	public virtual void changePointtoMoney(int point)
	{
	}

	public virtual void earnedTapPointsEvent(string param)
	{
	}

	public virtual void OnApplicationPause(bool pause)
	{
	}
}

// The base of the plug-in's own (non-Android) listener.
public class TapjoyEventListener : MonoBehaviour
{
}
