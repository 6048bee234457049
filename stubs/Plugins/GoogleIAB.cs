// Stands in for the Google Play in-app billing plug-in (GoogleIAB, GooglePurchase, GoogleSkuInfo
// and the GoogleIABEventListener base of src/MyGoogleIABEventListener.cs). No store is reached and
// no key is checked: setup answers that billing is supported, the inventory holds only what a
// test's own call bought, and every purchase answers failed (unpaid) unless a test set
// GoogleIAB.TestNextPurchaseSucceeds first. Answers come on the next engine frame.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public enum GooglePurchaseState
	{
		Purchased,
		Canceled,
		Refunded
	}

	public string productId;

	public GooglePurchaseState purchaseState;
}

public class GoogleSkuInfo
{
}

public static class GoogleIAB
{
	// Test-only switch (nothing in src/ or host/ sets it): the next purchase answers paid, then
	// the switch turns itself off.
	public static bool TestNextPurchaseSucceeds;

	// Products bought through the test switch and not yet consumed.
	private static readonly List<string> owned = new List<string>();

	public static void init(string publicKey)
	{
		PluginEventRunner.ToListeners<GoogleIABEventListener>(l => l.billingSupportedEvent());
	}

	public static void queryInventory(string[] skus)
	{
		List<GooglePurchase> purchases = new List<GooglePurchase>();
		foreach (string productId in owned)
		{
			purchases.Add(new GooglePurchase { productId = productId, purchaseState = GooglePurchase.GooglePurchaseState.Purchased });
		}
		PluginEventRunner.ToListeners<GoogleIABEventListener>(l => l.queryInventorySucceededEvent(new List<GooglePurchase>(purchases), new List<GoogleSkuInfo>()));
	}

	public static void purchaseProduct(string productId)
	{
		if (TestNextPurchaseSucceeds)
		{
			TestNextPurchaseSucceeds = false;
			owned.Add(productId);
			GooglePurchase purchase = new GooglePurchase { productId = productId, purchaseState = GooglePurchase.GooglePurchaseState.Purchased };
			PluginEventRunner.ToListeners<GoogleIABEventListener>(l => l.purchaseSucceededEvent(purchase));
			return;
		}
		PluginEventRunner.ToListeners<GoogleIABEventListener>(l => l.purchaseFailedEvent(productId));
	}

	public static void consumeProduct(string productId)
	{
		if (owned.Remove(productId))
		{
			GooglePurchase purchase = new GooglePurchase { productId = productId, purchaseState = GooglePurchase.GooglePurchaseState.Purchased };
			PluginEventRunner.ToListeners<GoogleIABEventListener>(l => l.consumePurchaseSucceededEvent(purchase));
			return;
		}
		PluginEventRunner.ToListeners<GoogleIABEventListener>(l => l.consumePurchaseFailedEvent("Item not owned: " + productId));
	}

	public static void unbindService()
	{
	}
}

// The base that a game's billing listener extends; each answer of the plug-in calls one of these.
public class GoogleIABEventListener : MonoBehaviour
{
	public virtual void Awake()
	{
	}

	public virtual void setPaused(bool paused)
	{
	}

	public virtual IEnumerator IABInit()
	{
		yield break;
	}

	public virtual IEnumerator queryInventory(string[] productIds)
	{
		yield break;
	}

	public virtual IEnumerator purchaseProduct(string productId, bool isTimeout)
	{
		yield break;
	}

	public virtual IEnumerator consumeProduct(string productId, bool isTimeout)
	{
		yield break;
	}

	public virtual void stopBillingService()
	{
	}

	public virtual void billingSupportedEvent()
	{
	}

	public virtual void billingNotSupportedEvent(string error)
	{
	}

	public virtual void purchaseSucceededEvent(GooglePurchase purchase)
	{
	}

	public virtual void purchaseFailedEvent(string productId)
	{
	}

	public virtual void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
	}

	public virtual void queryInventoryFailedEvent(string error)
	{
	}

	public virtual void consumePurchaseSucceededEvent(GooglePurchase purchase)
	{
	}

	public virtual void consumePurchaseFailedEvent(string error)
	{
	}
}
