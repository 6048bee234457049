// Stands in for the KT olleh store billing plug-in (KTInAppManager, which opens the store's dialogs, and
// KTAndroidManager, which holds the store's answers as src/IAPData.cs reads them). No store is
// reached: billing counts as supported, every purchase answers unpaid, and a restore finds
// nothing bought.
using System.Collections;

public class KTInAppManager
{
	private static KTInAppManager instance;

	public static KTInAppManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new KTInAppManager();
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
	public IEnumerator PopPurchaseDlg(string productId)
	{
		KTAndroidManager answer = KTAndroidManager.Instance;
		answer.isPurchaseCheckDone = false;
		yield return null;
		answer.isPurchaseSucceeded = false;
		answer.isPurchaseCheckDone = true;
	}

	// The store's check of everything bought: after a frame it answers with no products.
	public IEnumerator SendItemWholeAuth()
	{
		KTAndroidManager answer = KTAndroidManager.Instance;
		yield return null;
		answer.productIds = new string[0];
		answer.isRestoreSucceeded = true;
	}
}

public class KTAndroidManager
{
	private static KTAndroidManager instance;

	public static KTAndroidManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new KTAndroidManager();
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
