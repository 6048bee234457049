/*
 * Wraps the Google Play billing plugin so that callers can wait on it as coroutines. Each request
 * method clears its "check done" flag, starts an asynchronous GoogleIAB call, and then polls every
 * 0.5 seconds until a matching event callback sets that flag and a success flag. IABInit,
 * queryInventory and consumeProduct also force the flag after TimeOut seconds. Callers read the
 * succeeded flags once the coroutine ends. The purchase and inventory callbacks record ownership
 * in IAPData. All waits share one processTime, which each request resets, so overlapping requests
 * count on the same timer.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class MyGoogleIABEventListener : GoogleIABEventListener
{
		[NonSerialized]
		public  static MyGoogleIABEventListener Instance;
		[HideInInspector]
		public bool isBillingSupportedCheckDone;
		[HideInInspector]
		public bool isBillingSupported;
		[HideInInspector]
		public bool isRestoreCheckDone;
		[HideInInspector]
		public bool isRestoreSucceeded;
		[HideInInspector]
		public bool isPurchaseCheckDone;
		[HideInInspector]
		public bool isPurchaseSucceeded;
		[HideInInspector]
		public bool isConsumeProductCheckDone;
		[HideInInspector]
		public bool isConsumeProductSucceeded;
		/// <summary>
		/// Seconds spent in the current poll loop, in steps of 0.5. With TimeOut at 120, a timed
		/// wait ends after 240 polls.
		/// </summary>
		private float processTime;
		private float TimeOut=120;
		/// <summary>
		/// Read in Awake from a static "instance" field of a Java class. setPaused forwards to it
		/// only when it was found.
		/// </summary>
		private AndroidJavaObject obj_GooglePlayActivity;

		override public void Awake ()
		{
				base.billingSupportedEvent();
				if (!Instance) {
						Instance = this;
				}
				var main_class = new AndroidJavaClass ("com.paladin.Main.MainActivity");
				obj_GooglePlayActivity = main_class.GetStatic<AndroidJavaObject> ("instance");
		}

		override public void setPaused (bool paused)
		{
				if (obj_GooglePlayActivity != null) {
						obj_GooglePlayActivity.Call ("setPaused", paused);
				}
		}

		/// <summary>
		/// Ends when billingSupportedEvent or billingNotSupportedEvent sets the done flag. On
		/// timeout, isBillingSupported keeps whatever value it already had.
		/// </summary>
		override public IEnumerator IABInit ()
		{
				isBillingSupportedCheckDone = false;
				processTime = 0;
				GoogleIAB.init (ConstInstance.Google_Public_Key);
				while (!isBillingSupportedCheckDone) {
						yield return new WaitForSeconds (0.5f);
						processTime += 0.5f;
						if (processTime >= TimeOut) {
								isBillingSupportedCheckDone = true;
						}
				}
		}
	
		/// <summary>
		/// The result comes from queryInventorySucceededEvent or queryInventoryFailedEvent. On
		/// timeout, isRestoreSucceeded keeps its earlier value.
		/// </summary>
		override public IEnumerator queryInventory (string[] productIds)
		{
				isRestoreCheckDone = false;
				processTime = 0;
				GoogleIAB.queryInventory (productIds);
				while (!isRestoreCheckDone) {
						yield return new WaitForSeconds (0.5f);
						processTime += 0.5f;
						if (processTime >= TimeOut) {
								isRestoreCheckDone = true;
						}
				}
		}

		/// <summary>
		/// If billing is not yet known to be supported, this first runs IABInit to completion. If
		/// billing is still unsupported, it marks the purchase done but leaves isPurchaseSucceeded
		/// unchanged. When isTimeout is false it returns right after starting the purchase, and the
		/// caller has to watch isPurchaseCheckDone itself.
		/// </summary>
		override public IEnumerator purchaseProduct (string productId, bool isTimeout)
		{
				isPurchaseCheckDone = false;
				processTime = 0;
				if (!isBillingSupported) {
						yield return StartCoroutine (IABInit ());
				}
				if (isBillingSupported) {
						GoogleIAB.purchaseProduct (productId);
						if (isTimeout) {
								// This loop does not advance processTime, so it ends only when a
								// purchase callback sets the flag.
								while (!isPurchaseCheckDone) {
										yield return new WaitForSeconds (0.5f);
								}
						}
				} else {
						isPurchaseCheckDone = true;				
				}
		}

		/// <summary>
		/// Unlike purchaseProduct, this does not run IABInit, so it starts the consume only if
		/// billing support was already confirmed.
		/// </summary>
		override public IEnumerator consumeProduct (string productId, bool isTimeout)
		{
				isConsumeProductCheckDone = false;
				processTime = 0;
				if (isBillingSupported) {
						GoogleIAB.consumeProduct (productId);
						if (isTimeout) {
								while (!isConsumeProductCheckDone) {
										yield return new WaitForSeconds (0.5f);
										processTime += 0.5f;
										if (processTime >= TimeOut) {
												isConsumeProductCheckDone = true;
										}
								}
						}
				} else {
						isConsumeProductCheckDone = true;				
				}
		}

		override public void stopBillingService ()
		{
                GoogleIAB.unbindService();
		}
	
		override public void billingSupportedEvent ()
		{
				base.billingSupportedEvent();
				isBillingSupported=true;
				isBillingSupportedCheckDone = true;
		}
		
		override public void billingNotSupportedEvent (string error)
		{
				base.billingNotSupportedEvent(error);
				isBillingSupported=false;
				isBillingSupportedCheckDone = true;
		}
		
		override public void purchaseSucceededEvent (GooglePurchase purchase)
		{
				base.purchaseSucceededEvent(purchase);
				// isPurchaseSucceeded is set true even when the state is not Purchased. In that
				// case the product is recorded as not owned.
				if (purchase.purchaseState == GooglePurchase.GooglePurchaseState.Purchased) {
						IAPData.instance.setItemStatus (purchase.productId,true);
                        Debug.Log("purchaseSucceededEvent productId="+purchase.productId);
				} else {
						IAPData.instance.setItemStatus (purchase.productId,false);
				}
                isPurchaseSucceeded = true;
                isPurchaseCheckDone = true;
		}
		
		override public void purchaseFailedEvent (string productId)
		{
				base.purchaseFailedEvent(productId);
				isPurchaseSucceeded = false;
				isPurchaseCheckDone = true;
				
		}
		
		override public void queryInventorySucceededEvent (System.Collections.Generic.List<GooglePurchase> purchases, System.Collections.Generic.List<GoogleSkuInfo> skus)
		{
				base.queryInventorySucceededEvent (purchases, skus);
				// Only the returned purchases are written, and products missing from the list keep
				// their stored status. The skus list goes only to the base handler.
				foreach (GooglePurchase gp in purchases) {
						if (gp.purchaseState == GooglePurchase.GooglePurchaseState.Purchased) {
								IAPData.instance.setItemStatus (gp.productId,true,true);
								Debug.Log("queryInventorySucceededEvent productId="+gp.productId);
						} else {
								IAPData.instance.setItemStatus (gp.productId,false,true);
						}
				}
				//還原成功
				isRestoreCheckDone = true;
				isRestoreSucceeded = true;
		}

		override public void queryInventoryFailedEvent (string error)
		{
				base.queryInventoryFailedEvent(error);
				//還原失敗
				isRestoreCheckDone = true;
				isRestoreSucceeded = false;
				
		}

		override public void consumePurchaseSucceededEvent (GooglePurchase purchase)
		{
				base.consumePurchaseSucceededEvent(purchase);
				//銷耗
				isConsumeProductCheckDone = true;
				isConsumeProductSucceeded = true;

		}

		override public void consumePurchaseFailedEvent (string error)
		{
				base.consumePurchaseFailedEvent(error);
				//消耗失敗
				isConsumeProductCheckDone = true;
				isConsumeProductSucceeded = false;
		}

}
