// The parts that the DianJin, Yijifen and TNK offer-wall stand-ins share (DianJin.cs, Yijifen.cs,
// TNK.cs): the listener base that a game's handler extends, the manager's money event, and the
// balance that the plug-in's server would hold. Nothing is earned unless a test's own call gives
// points; each answer reaches the listeners one frame after its call, as on a device.
using System;
using UnityEngine;

/// <summary>The base of a game's offer-wall listener; each answer of the plug-in calls one of these.</summary>
public class OfferWallEventListener : MonoBehaviour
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

/// <summary>An offer wall's manager: raises its event when points have become the player's money.</summary>
public class OfferWallManager<T>
{
	public static event Action getUpdateMoneyEvent;

	public void getUpdateMoney()
	{
		if (getUpdateMoneyEvent != null)
		{
			getUpdateMoneyEvent();
		}
	}
}

/// <summary>The balance that one offer wall's server would hold for this player.</summary>
public static class OfferWallBalance<TListener> where TListener : OfferWallEventListener
{
	private static int points;

	// Test-only: the player is awarded `amount` points; with `announce` the award itself is
	// reported, otherwise only the new balance.
	public static void Give(int amount, bool announce)
	{
		points += amount;
		string param = amount.ToString();
		if (announce)
		{
			PluginEventRunner.ToListeners<TListener>(l => l.getAwardPointsResponseEvent(param));
		}
		else
		{
			Report();
		}
	}

	public static void Report()
	{
		int balance = points;
		PluginEventRunner.ToListeners<TListener>(l => l.getUpdatePointsEvent(balance));
	}

	// Spending more than the balance is refused without an answer.
	public static void Consume(int amount)
	{
		if (amount <= 0 || amount > points)
		{
			return;
		}
		points -= amount;
		PluginEventRunner.ToListeners<TListener>(l => l.getSpendPointsResponseEvent(amount));
	}
}
