// Stands in for the three Korean store billing plug-ins: T store (TStoreInAppManager,
// TStoreAndroidManager), LG U+ (LGInAppManager, LGAndroidManager) and KT olleh (KTInAppManager,
// KTAndroidManager). The InAppManager opens the store's dialogs; the AndroidManager holds the
// store's answers as src/IAPData.cs reads them. No store is reached: billing counts as supported,
// every purchase answers unpaid, and a restore finds nothing bought.
using System.Collections;

/// <summary>The answers of one store, shared by the three stand-ins.</summary>
public class StoreAnswers<T> where T : StoreAnswers<T>, new()
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new T();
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

/// <summary>The dialogs of one store, shared by the three stand-ins.</summary>
public class StoreDialogs<T, TAnswers> where T : StoreDialogs<T, TAnswers>, new() where TAnswers : StoreAnswers<TAnswers>, new()
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new T();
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
	protected IEnumerator AnswerUnpaid()
	{
		TAnswers answer = StoreAnswers<TAnswers>.Instance;
		answer.isPurchaseCheckDone = false;
		yield return null;
		answer.isPurchaseSucceeded = false;
		answer.isPurchaseCheckDone = true;
	}

	// The store's check of everything bought: after a frame it answers with no products.
	public IEnumerator SendItemWholeAuth()
	{
		TAnswers answer = StoreAnswers<TAnswers>.Instance;
		yield return null;
		answer.productIds = new string[0];
		answer.isRestoreSucceeded = true;
	}
}

public class TStoreAndroidManager : StoreAnswers<TStoreAndroidManager> { }

public class LGAndroidManager : StoreAnswers<LGAndroidManager> { }

public class KTAndroidManager : StoreAnswers<KTAndroidManager> { }

public class TStoreInAppManager : StoreDialogs<TStoreInAppManager, TStoreAndroidManager>
{
	public IEnumerator PopPurchaseDlg(string productId, string tid, string userId, string extra)
	{
		return AnswerUnpaid();
	}
}

public class LGInAppManager : StoreDialogs<LGInAppManager, LGAndroidManager>
{
	public IEnumerator PopPurchaseDlg(string productId, string tid, string extra)
	{
		return AnswerUnpaid();
	}
}

public class KTInAppManager : StoreDialogs<KTInAppManager, KTAndroidManager>
{
	public IEnumerator PopPurchaseDlg(string productId)
	{
		return AnswerUnpaid();
	}
}
