// Stands in for the T store billing plug-in (TStoreInAppManager, which opens the store's dialogs, and
// TStoreAndroidManager, which holds the store's answers as src/IAPData.cs reads them). No store is
// reached: billing counts as supported, every purchase answers unpaid, and a restore finds
// nothing bought.
using System.Collections;

public class TStoreInAppManager
{
	private static TStoreInAppManager instance;

	public static TStoreInAppManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new TStoreInAppManager();
			}
			return instance;
		}
	}

	private string appId = string.Empty;

	public void setAppID(string appId)
	{
		this.appId = appId;
	}

	// The store's purchase dialog: after a frame it answers that nothing was paid.
	public IEnumerator PopPurchaseDlg(string productId, string tid, string userId, string extra)
	{
		TStoreAndroidManager answer = TStoreAndroidManager.Instance;
		answer.isPurchaseCheckDone = false;
		yield return null;
		answer.isPurchaseSucceeded = false;
		answer.isPurchaseCheckDone = true;
	}

	// The store's check of everything bought: after a frame it answers with no products.
	public IEnumerator SendItemWholeAuth()
	{
		TStoreAndroidManager answer = TStoreAndroidManager.Instance;
		yield return null;
		answer.productIds = new string[0];
		answer.isRestoreSucceeded = true;
	}
}

public class TStoreAndroidManager
{
	private static TStoreAndroidManager instance;

	public static TStoreAndroidManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new TStoreAndroidManager();
			}
			return instance;
		}
	}

	public bool isBillingSupportedCheckDone = true;

	public bool isBillingSupported = true;

	public bool isPurchaseCheckDone;

	public bool isPurchaseSucceeded;

	public bool isRestoreSucceeded;

	internal string[] productIds = new string[0];

	public string[] getProductIds()
	{
		return productIds;
	}
}
