/*
 * Routes in-app purchases to one of four store backends, chosen by ConstInstance.operatorChannel,
 * and keeps ownership flags in ConstInstance.itemStatus at the same positions as ItemCode. The
 * do... coroutines start the store-specific coroutine, and callers then read the outcome through
 * the matching is...CheckDone and is...Succeeded methods, which return the active store manager's
 * flags. PurchaseWork grants and saves the reward for a new purchase. RestoreWork grants owned
 * items again, but only consumes gold packs, with no coins. Recording a purchase through
 * setItemStatus or restore also sets the remove-ads slot at index 0.
 */
using System.Collections;
using System;

using UnityEngine;


using System.Collections.Generic;


/// <summary>
/// Singleton component: the first instance to wake is kept across scene loads, and any later copy
/// is destroyed.
/// </summary>
[System.Serializable]
public class IAPData : MonoBehaviour 
{
	/// <summary>
	/// Set once in Awake. handleRestore and RestoreWork call through this rather than through this
	/// object.
	/// </summary>
	public static IAPData instance = null;

	/// <summary>
	/// Index constants for the eight products. They must match the order of ItemCode,
	/// consumableItem and ConstInstance.itemStatus, and the literal cases 0 to 7 in PurchaseWork
	/// and RestoreWork.
	/// </summary>
	public static int Item_Idx_RemoveAds = 0;
	public static int Item_Idx_Gold1 = 1;
	public static int Item_Idx_Gold2 = 2;
	public static int Item_Idx_Gold3 = 3;
	public static int Item_Idx_Gold4 = 4;

	public static int Item_Idx_VIP = 5;
	public static int Item_Idx_FreeAmmo = 6;
	public static int Item_Idx_UnlockAllStages = 7;

	// 소모성 아이템
	int[] consumableItem = 
		{
			/*"_item_removeAds"*/ 0, // 광고제거
			/*"_item_gold_1"*/ 1,
			/*"_item_gold_2"*/ 1,
			/*"_item_gold_3"*/ 1,
			/*"_item_gold_4"*/ 1,
			/*"_item_vipPack"*/ 0,
			/*"_item_freeAmmo"*/ 0,
			/*"_item_unlockAllStage"*/ 0
		};

	
	// 반드시 index는 Item_Idx_RemoveAds(0) 부터 시작해야 한다.
	// Item_Idx_RemoveAds : // base app
	// Item_Idx_Gold1 : 
	// Item_Idx_Gold2 : 
	// Item_Idx_Gold3 : 
	// Item_Idx_Gold4 :
	// Item_Idx_RemoveAds : // no vip
	// Item_Idx_RemoveAds : // no freeammo
	// Item_Idx_RemoveAds : // no unlockstage
	public static string[] ItemCode=
				(ConstInstance.operatorChannel == OperatorChannel.AndroidMarket)?
				 new string[]
					{
						"100",//"_item_removeAds",
						"101",//"_item_gold_1",
						"102",//"_item_gold_2",
						"103",//"_item_gold_3",
						"104",//"_item_gold_4",
						"105",//"_item_vipPack",
						"106",//"_item_freeAmmo",
						"107"//"_item_unlockAllStage"
					} :
					((ConstInstance.operatorChannel == OperatorChannel.TStore && ConstInstance.buildLocal == Local.ko_KR)? 
					 new string[]
						{
							"100",//"_item_removeAds",
							"101",//"_item_gold_1",
							"102",//"_item_gold_2",
							"103",//"_item_gold_3",
							"104",//"_item_gold_4",
							"105",//"_item_vipPack",
							"106",//"_item_freeAmmo",
							"107"//"_item_unlockAllStage",
						} :
					 ((ConstInstance.operatorChannel == OperatorChannel.KT && ConstInstance.buildLocal == Local.ko_KR)?
						 new string[]
							{
								"100",//"_item_removeAds",
								"101",//"_item_gold_1",
								"102",//"_item_gold_2",
								"103",//"_item_gold_3",
								"104",//"_item_gold_4",
								"105",//"_item_vipPack",
								"106",//"_item_freeAmmo",
								"107"//"_item_unlockAllStage",
						   } :
					 		((ConstInstance.operatorChannel == OperatorChannel.LG && ConstInstance.buildLocal == Local.ko_KR)?
								 new string[]
								{
									"100",//"_item_removeAds",
									"101",//"_item_gold_1",
									"102",//"_item_gold_2",
									"103",//"_item_gold_3",
									"104",//"_item_gold_4",
									"105",//"_item_vipPack",
									"106",//"_item_freeAmmo",
									"107"//"_item_unlockAllStage",
								 } :

								 new string[]
								{
									"100",//"_item_removeAds",
									"101",//"_item_gold_1",
									"102",//"_item_gold_2",
									"103",//"_item_gold_3",
									"104",//"_item_gold_4",
									"105",//"_item_vipPack",
									"106",//"_item_freeAmmo",
									"107"//"_item_unlockAllStage",
								 }
					 		 )
					 	 )
					);

	
	// 추후 배열로 상품 등록을 한다면, 반드시 결제 사항을 구입전 먼저 체크해야 한다. 
	// 중복 결제로 환불 처리가 되는 큰일이 발생될 수 있음.
	// 시작 시에 한 번씩은 체크 한 번 해 주면 완벽. 
	public static bool[] ItemManagered = new bool[ItemCode.Length];

	/// <summary>
	/// Coins granted per gold pack, indexed by pack offset from Item_Idx_Gold1. Both locale
	/// branches hold the same four values.
	/// </summary>
	public static int[] iapAddCoinList = 
			( ConstInstance.buildLocal == Local.ko_KR )?
				new int [ ]
				{
					100, 220, 600, 1500
				}
				: new int [ ]
				{
					100, 220, 600, 1500
				};

	/// <summary>
	/// Two cash amounts; both locale branches are identical.
	/// </summary>
	public static int[] iapAddCashList = 
			( ConstInstance.buildLocal == Local.ko_KR )?
				new int [ ]
				{
					100000, 600000
				}
				: new int [ ]
				{
					100000, 600000
				};

	/// <summary>
	/// Removes itself when no store backend is enabled in ConstInstance, then applies the singleton
	/// rule.
	/// </summary>
	public virtual void Awake ( ) 
	{
		if ( ConstInstance.useAndroidIAB == false
		     && ConstInstance.useTStoreIAP == false
		     && ConstInstance.useLGIAP == false
		     && ConstInstance.useKTIAP == false ) 
		{
			// Unity defers Destroy to the end of the frame, so the singleton check below still
			// runs on this object.
			Destroy ( gameObject );
		}
		if ( instance )
		{
			if ( instance != this )
			{
				Destroy ( gameObject );
			}
		}
		else
		{
			instance	=	this;
			// Names the GameObject after the runtime type, which is a subclass name when this
			// class is extended.
			gameObject.name =	this.GetType ( ).ToString ( ); 

			// For a component, Unity applies this to the root GameObject, so the whole object
			// survives scene changes.
			DontDestroyOnLoad ( this );
		}
	}

	/// <summary>
	/// Records status by product code without granting anything, because restore is false.
	/// </summary>
	public virtual void setItemStatus ( string itemCode, bool isPurchased )
	{
		setItemStatus ( itemCode, isPurchased, false );
	}

	/// <summary>
	/// Scans ItemCode linearly for the code. An unknown code changes nothing. A match sets the slot
	/// to 1 or 0. A purchase also sets the remove-ads slot, and when restore is true it starts
	/// RestoreWork to re-grant the item. Setting false does not clear the remove-ads slot.
	/// </summary>
	public virtual void setItemStatus (string itemCode, bool isPurchased, bool restore)
	{
		for ( int i = 0 ; i < ItemCode.Length ; ++i )
		{
			if ( ItemCode[ i ] == itemCode )
			{
				ConstInstance.itemStatus[ i ]	=	( isPurchased )? 1 : 0;
				
				if ( isPurchased )
				{
					ConstInstance.itemStatus[ Item_Idx_RemoveAds ] = 1;
				}
				
				if ( isPurchased )
				{
					// 구입 내역이 모자르면 획득 부여.
					if ( restore )
					{
						StartCoroutine( RestoreWork ( i ) );
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Marks the index owned and re-grants it through RestoreWork. The index is not range-checked
	/// here.
	/// </summary>
	public virtual void setItemStatus ( int itemIdx )
	{
		ConstInstance.itemStatus[ itemIdx ]	=	1;

		StartCoroutine( RestoreWork ( itemIdx ) );
	}

	/// <summary>
	/// Index-based twin of the string overload. It neither grants rewards nor saves; PurchaseWork
	/// saves right after calling it.
	/// </summary>
	public virtual void setItemStatus ( int itemIndex, bool isPurchased )
	{
		ConstInstance.itemStatus[ itemIndex ]	=	( isPurchased )? 1 : 0;
		
		// 광고 제거는 항시 체크되어야 한다.
		if ( isPurchased )
		{
			ConstInstance.itemStatus[ Item_Idx_RemoveAds ] = 1;
		}
	}
	
	/// <summary>
	/// Only the stored value 1 counts as owned; any other value reads as false.
	/// </summary>
	public virtual bool getItemStatus ( int itemIdx )
	{
		return ( ConstInstance.itemStatus[ itemIdx ] == 1 )? true : false;
	}

	/// <summary>
	/// True when any slot in ConstInstance.itemStatus is 1, the remove-ads slot included. The loop
	/// covers that array's own length, not ItemCode.Length.
	/// </summary>
	public virtual bool hasBuyIap ( )
	{
		bool hasBuy = false;

		for ( int i = 0 ; i < ConstInstance.itemStatus.Length ; ++i )
		{
			if ( ConstInstance.itemStatus[ i ] == 1 )
			{
				hasBuy = true;
			}
		}

		return hasBuy;
	}

	/// <summary>
	/// Marks every returned code that matches an unowned ItemCode slot. Already-owned slots are
	/// skipped, and no rewards are granted. A non-empty list also sets the remove-ads slot and
	/// purchaseProductData, then saves. An empty list leaves storage untouched.
	/// </summary>
	public virtual void restore ( string[] itemCode )
	{
		for ( int i = 0 ; i < itemCode.Length ; ++i )
		{
			for ( int j = 0 ; j < ItemCode.Length ; ++j )
			{
				if ( ConstInstance.itemStatus[ j ] == 1 )
				{
					continue;	
				}

				if ( ItemCode[ j ] == itemCode[ i ] )
				{
					// global 
					ConstInstance.itemStatus[ j ] = 1;
				}
			}
		}
		
		if ( itemCode.Length > 0 )
		{
			// 광고 제거 상품을 포함하고 있는 상점. 
			ConstInstance.itemStatus[ Item_Idx_RemoveAds ] = 1;
			
			ConstInstance.purchaseProductData	=	1;
			
			ConstInstance.storeData( StoreDataType.Product, true );
			ConstInstance.writeFile ( );
		}
	}

	/// <summary>
	/// Takes a pack offset, not an item index. PurchaseWork passes itemIndex - 1, so Gold3 (3)
	/// gives offset 2, which yields 600 coins. An offset of 4 or more yields 0.
	/// </summary>
	public virtual int getIapMoney ( int _idx )
	{
		return ( _idx < iapAddCoinList.Length )? iapAddCoinList[ _idx ] : 0;
	}

	/// <summary>
	/// Gives the Korean carrier store managers their app ID. Google Play needs none here.
	/// </summary>
	public virtual void setIAPKey ()
	{
		switch ( ConstInstance.operatorChannel )
		{
			case OperatorChannel.AndroidMarket:
			{
				break;
			}
			case OperatorChannel.TStore:
			{
				TStoreInAppManager.Instance.setAppID ( ConstInstance.AppID_TStore );
				break;
			}
			case OperatorChannel.LG:
			{
				LGInAppManager.Instance.setAppID ( ConstInstance.AppID_LG );
				break;
			}
			case OperatorChannel.KT:
			{
				KTInAppManager.Instance.setAppID ( ConstInstance.AppID_KT );
				break;
			}
			default:
			{
				break;
			}
		}
	}

	/// <summary>
	/// Only Google Play needs asynchronous setup. For every other channel the coroutine ends at
	/// once.
	/// </summary>
	public virtual IEnumerator doInit ( )
	{
		switch ( ConstInstance.operatorChannel )
		{
			case OperatorChannel.AndroidMarket:
			{
				yield return StartCoroutine( MyGoogleIABEventListener.Instance.IABInit ( ) );
				break;
			}
			case OperatorChannel.TStore:
			{
				break;
			}
			case OperatorChannel.LG:
			{
				break;
			}
			case OperatorChannel.KT:
			{
				break;
			}
			default:
			{
				break;
			}
		}
	
	}

	/// <summary>
	/// For a channel outside the four cases, this reports done (true), while isBillingSupported
	/// reports false.
	/// </summary>
	public virtual bool isBillingSupportedCheckDone ( )
	{
		switch ( ConstInstance.operatorChannel )
		{
			case OperatorChannel.AndroidMarket:
			{
				return MyGoogleIABEventListener.Instance.isBillingSupportedCheckDone;
			}
			case OperatorChannel.TStore:
			{
				return TStoreAndroidManager.Instance.isBillingSupportedCheckDone;
			}
			case OperatorChannel.LG:
			{
				return LGAndroidManager.Instance.isBillingSupportedCheckDone;
			}
			case OperatorChannel.KT:
			{
				return KTAndroidManager.Instance.isBillingSupportedCheckDone;
			}
			default:
			{
				break;
			}
		}
		
		return true;
	}

	public virtual bool isBillingSupported ( )
	{
		switch ( ConstInstance.operatorChannel )
		{
			case OperatorChannel.AndroidMarket:
			{
				return MyGoogleIABEventListener.Instance.isBillingSupported;
			}
			case OperatorChannel.TStore:
			{
				return TStoreAndroidManager.Instance.isBillingSupported;
			}
			case OperatorChannel.LG:
			{
				return LGAndroidManager.Instance.isBillingSupported;
			}
			case OperatorChannel.KT:
			{
				return KTAndroidManager.Instance.isBillingSupported;
			}
			default:
			{
				break;
			}
		}
		
		return false;
	}

	/// <summary>
	/// Opens the selected store's purchase flow for ItemCode[index] and waits for it to finish. The
	/// result is read afterwards through isPurchaseCheckDone and isPurchaseSucceeded.
	/// </summary>
	public virtual IEnumerator doItemPurchase ( int index )
	{
		if ( Debug.isDebugBuild )
		{
			Debug.Log ( "doItemPurchase:" + index );
		}

		switch ( ConstInstance.operatorChannel )
		{
			case OperatorChannel.AndroidMarket:
			{
				// The Google listener is unpaused only while the purchase coroutine runs and is
				// paused again once it ends.
				MyGoogleIABEventListener.Instance.setPaused ( false );
				yield return StartCoroutine( MyGoogleIABEventListener.Instance.purchaseProduct( ItemCode[ index ], true ) );
				MyGoogleIABEventListener.Instance.setPaused ( true );
				break;
			}
			case OperatorChannel.TStore:
			{
				yield return StartCoroutine(TStoreInAppManager.Instance.PopPurchaseDlg( ItemCode[index], string.Empty, string.Empty, string.Empty));
				
				break;
			}
			case OperatorChannel.LG:
			{
				yield return StartCoroutine(LGInAppManager.Instance.PopPurchaseDlg( ItemCode[index], string.Empty, string.Empty ));
				
				break;
			}
			case OperatorChannel.KT:
			{
				yield return StartCoroutine(KTInAppManager.Instance.PopPurchaseDlg( ItemCode[index] ));
				break;
			}
			default:
			{
				break;
			}
		}
	}

	/// <summary>
	/// An unknown channel reports done (true) but not succeeded (false in isPurchaseSucceeded).
	/// </summary>
	public virtual bool isPurchaseCheckDone ( )
	{
		switch ( ConstInstance.operatorChannel )
		{
			case OperatorChannel.AndroidMarket:
			{
				return MyGoogleIABEventListener.Instance.isPurchaseCheckDone;
			}
			case OperatorChannel.TStore:
			{
				return TStoreAndroidManager.Instance.isPurchaseCheckDone;
			}
			case OperatorChannel.LG:
			{
				return LGAndroidManager.Instance.isPurchaseCheckDone;
			}
			case OperatorChannel.KT:
			{
				return KTAndroidManager.Instance.isPurchaseCheckDone;
			}
			default:
			{
				break;
			}
		}

		return true;
	}

	public virtual bool isPurchaseSucceeded ( )
	{
		switch ( ConstInstance.operatorChannel )
		{
			case OperatorChannel.AndroidMarket:
			{
				return MyGoogleIABEventListener.Instance.isPurchaseSucceeded;
			}
			case OperatorChannel.TStore:
			{
				return TStoreAndroidManager.Instance.isPurchaseSucceeded;
			}
			case OperatorChannel.LG:
			{
				return LGAndroidManager.Instance.isPurchaseSucceeded;
			}
			case OperatorChannel.KT:
			{
				return KTAndroidManager.Instance.isPurchaseSucceeded;
			}
			default:
			{
				break;
			}
		}

		return false;
	}

	/// <summary>
	/// Consumption happens only on Google Play. For the other channels nothing is sent, so
	/// isConsumeProductCheckDone returns true and isConsumeProductSucceeded returns false.
	/// </summary>
	public virtual IEnumerator doItemConsumeProduct ( int index )
	{
		if ( Debug.isDebugBuild )
		{
			Debug.Log ( "doItemConsumeProduct:" + index );
		}

		switch ( ConstInstance.operatorChannel )
		{
			case OperatorChannel.AndroidMarket:
			{
				yield return StartCoroutine( MyGoogleIABEventListener.Instance.consumeProduct( ItemCode [ index ], true ) );
				break;
			}
			case OperatorChannel.TStore:
			{
				break;
			}
			case OperatorChannel.LG:
			{
				break;
			}
			case OperatorChannel.KT:
			{
				break;
			}
			default:
			{
				break;
			}
		}
		
	}
	
	public virtual bool isConsumeProductCheckDone ( )
	{
		switch ( ConstInstance.operatorChannel )
		{
			case OperatorChannel.AndroidMarket:
			{
				return MyGoogleIABEventListener.Instance.isConsumeProductCheckDone;
			}
			case OperatorChannel.TStore:
			{
				return true;
			}
			case OperatorChannel.LG:
			{
				return true;
			}
			case OperatorChannel.KT:
			{
				return true;
			}
			default:
			{
				break;
			}
		}
		
		return true;
	}
	
	public virtual bool isConsumeProductSucceeded ( )
	{
		switch ( ConstInstance.operatorChannel )
		{
			case OperatorChannel.AndroidMarket:
			{
				return MyGoogleIABEventListener.Instance.isConsumeProductSucceeded;
			}
			case OperatorChannel.TStore:
			{
				return false;
			}
			case OperatorChannel.LG:
			{
				return false;
			}
			case OperatorChannel.KT:
			{
				return false;
			}
			default:
			{
				break;
			}
		}
		
		return false;
	}

	/// <summary>
	/// Asks the store for owned items. Both Google locale branches run the same inventory query,
	/// and its results are not applied in this method. The carrier stores are applied through
	/// handleRestore, and only when they report success. Product data is saved at the end whether
	/// or not the restore succeeded.
	/// </summary>
	public virtual IEnumerator doItemRestore ( )
	{
		switch ( ConstInstance.operatorChannel )
		{
			case OperatorChannel.AndroidMarket:
			{
				if ( ConstInstance.buildLocal == Local.ko_KR )
				{
					yield return StartCoroutine( MyGoogleIABEventListener.Instance.queryInventory ( ItemCode ) );
				}
				else
				{
					yield return StartCoroutine( MyGoogleIABEventListener.Instance.queryInventory ( ItemCode ) );
				}
				break;
			}
			case OperatorChannel.TStore:
			{
				yield return StartCoroutine( TStoreInAppManager.Instance.SendItemWholeAuth( ) );

				if ( isRestoreSucceeded ( ) )
				{
					handleRestore ( TStoreAndroidManager.Instance.getProductIds ( ) );
				}

				break;
			}
			case OperatorChannel.LG:
			{
				yield return StartCoroutine( LGInAppManager.Instance.SendItemWholeAuth () );

				if ( isRestoreSucceeded ( ) )
				{
					handleRestore ( LGAndroidManager.Instance.getProductIds ( ) );
				}

				break;
			}
			case OperatorChannel.KT:
			{
				yield return StartCoroutine( KTInAppManager.Instance.SendItemWholeAuth () );

				if ( isRestoreSucceeded ( ) )
				{
					handleRestore ( KTAndroidManager.Instance.getProductIds ( ) );
				}

				break;
			}
			default:
			{
				break;
			}
		}

		// RestoreWork runs synchronously up to its first yield, so every non-gold grant is already
		// applied when this save runs. For gold packs, purchaseProductData is set only after
		// consumption ends.
		ConstInstance.storeData ( StoreDataType.Product, true );
		ConstInstance.writeFile ( );
	}

	/// <summary>
	/// A null list is ignored. Each ID goes through setItemStatus with restore true, so matching
	/// items are marked and re-granted through RestoreWork.
	/// </summary>
	public virtual void handleRestore ( string[] productIds )
	{
		if ( productIds != null )
		{
			for ( int i = 0 ; i < productIds.Length ; i++ )
			{
				instance.setItemStatus ( productIds [ i ], true, true );
			}
		}
	}

	/// <summary>
	/// Only the Google listener tracks restore completion. The carrier stores report done at once.
	/// </summary>
	public virtual bool isRestoreCheckDone ( )
	{
		switch ( ConstInstance.operatorChannel )
		{
			case OperatorChannel.AndroidMarket:
			{
				return MyGoogleIABEventListener.Instance.isRestoreCheckDone;
			}
			case OperatorChannel.TStore:
			{
				return true;
			}
			case OperatorChannel.LG:
			{
				return true;
			}
			case OperatorChannel.KT:
			{
				return true;
			}
			default:
			{
				break;
			}
		}
		
		return true;
	}

	/// <summary>
	/// The carrier stores return their manager's flag. An unknown channel yields false, so
	/// doItemRestore skips handleRestore for it.
	/// </summary>
	public virtual bool isRestoreSucceeded ( )
	{
		switch ( ConstInstance.operatorChannel )
		{
			case OperatorChannel.AndroidMarket:
			{
				return MyGoogleIABEventListener.Instance.isRestoreSucceeded;
			}
			case OperatorChannel.TStore:
			{
				return TStoreAndroidManager.Instance.isRestoreSucceeded;
			}
			case OperatorChannel.LG:
			{
				return LGAndroidManager.Instance.isRestoreSucceeded;
			}
			case OperatorChannel.KT:
			{
				return KTAndroidManager.Instance.isRestoreSucceeded;
			}
			default:
			{
				break;
			}
		}

		return false;
	}

	/// <summary>
	/// Only Google Play has a billing service to stop here.
	/// </summary>
	public virtual void stopBillingService ( )
	{
		switch ( ConstInstance.operatorChannel )
		{
			case OperatorChannel.AndroidMarket:
			{
				MyGoogleIABEventListener.Instance.stopBillingService ( );
				break;
			}
			case OperatorChannel.TStore:
			{
				break;
			}
			case OperatorChannel.LG:
			{
				break;
			}
			case OperatorChannel.KT:
			{
				break;
			}
			default:
			{
				break;
			}
		}
	}
	
	/// <summary>
	/// Grants a new purchase. The cases are the literal item indices 0 to 7; gold packs 1 to 4 add
	/// coins via getIapMoney, and Gold4 adds 1500. An index outside 0 to 7 logs in debug builds and
	/// returns before anything changes. Otherwise ads are disabled, the item and remove-ads slots
	/// are marked, and product data is saved.
	/// </summary>
	public virtual void PurchaseWork ( int itemIndex )
	{
		switch ( itemIndex )
		{
			case 0:   // 광고 제거
			{
				ConstInstance.isBetaVersion		=	false;
				break;
			}
			case 1: // 골드만 추가
			case 2:
			case 3:
			case 4:
			{
				// Converts the item index to a pack offset. Gold1 (1) maps to offset 0, which is
				// 100 coins.
				ConstInstance.updatePlayerCoin ( getIapMoney( itemIndex - Item_Idx_Gold1) );		// 머니 업데이트(IAP)
				break;
			}
			case 5: // vip
			{
				ConstInstance.playerInfo.vipPack = true;
				ConstInstance.storeData ( StoreDataType.PlayerInfo, true );
				
				ConstInstance.getVIPItems ( );
				break;
			}
			case 6: // free ammo
			{
				ConstInstance.playerInfo.freeBullet = true;
				ConstInstance.playerInfo.freeGrenade = true;
				
				ConstInstance.storeData ( StoreDataType.PlayerInfo, true );
				
				ConstInstance.updateFreeAmmo ( );
				ConstInstance.storeData ( StoreDataType.Equipments, true );
				break;
			}
			case 7: // unlock all stages
			{
				ConstInstance.playerInfo.unlockAllStages = true;
				
				ConstInstance.storeData ( StoreDataType.PlayerInfo, true );
				
				ConstInstance.UnlockAllStage ( );
				
				break;
			}
			default:
			{
				if ( Debug.isDebugBuild )
				{
					Debug.LogError ( "IAPData PurchaseWork -  index is out of bound  = " + itemIndex );
				}
				return;
			}
		}
		
		// 무조건 광고제거만 구입하면 더이상 광고 출력 하지 않음
		if ( ConstInstance.useAdMob )
		{
			AdMobViewer.isShowAds					=	false;
		}
		
		ConstInstance.purchaseProductData				=	1;
		
		setItemStatus( itemIndex, true );
		
		ConstInstance.storeData( StoreDataType.Product, true );
		ConstInstance.writeFile ( );
	}
	
	
	/// <summary>
	/// Re-applies an owned item. Unlike PurchaseWork, a gold pack is only consumed, with no coins
	/// added. Status marking and saving are left to the caller. An out-of-range index logs in debug
	/// builds and ends the coroutine with no changes.
	/// </summary>
	public virtual IEnumerator RestoreWork ( int itemIndex )
	{
		switch ( itemIndex )
		{
			case 0:   // 광고 제거
			{
				ConstInstance.isBetaVersion		=	false;
				break;
			}
			case 1: // 골드만 추가
			case 2:
			case 3:
			case 4:
			{
				// 소모성임여기서 소모함.
				yield return StartCoroutine( instance.doItemConsumeProduct ( itemIndex ) );
				break;
			}
			case 5: // vip
			{
				ConstInstance.playerInfo.vipPack = true;
				ConstInstance.storeData ( StoreDataType.PlayerInfo, true );
				
				ConstInstance.getVIPItems ( );
				break;
			}
			case 6: // free ammo
			{
				ConstInstance.playerInfo.freeBullet = true;
				ConstInstance.playerInfo.freeGrenade = true;
				
				ConstInstance.storeData ( StoreDataType.PlayerInfo, true );
				
				ConstInstance.updateFreeAmmo ( );
				ConstInstance.storeData ( StoreDataType.Equipments, true );
				break;
			}
			case 7: // unlock all stages
			{
				ConstInstance.playerInfo.unlockAllStages = true;
				
				ConstInstance.storeData ( StoreDataType.PlayerInfo, true );
				
				ConstInstance.UnlockAllStage ( );
				break;
			}
			default:
			{
				if ( Debug.isDebugBuild )
				{
					Debug.LogError ( "IAPData RestoreWork -  index is out of bound  = " + itemIndex );
				}
				yield break;
			}
		}
		
		// 무조건 광고제거만 구입하면 더이상 광고 출력 하지 않음
		if ( ConstInstance.useAdMob )
		{
			AdMobViewer.isShowAds					=	false;
		}
		
		ConstInstance.purchaseProductData				=	1;
	}

	/// <summary>
	/// Numeric ID of the active channel: 0 to 3 for the four stores, and 5 for any other.
	/// </summary>
	public virtual int getMarketID ( )
	{
		switch ( ConstInstance.operatorChannel )
		{
			case OperatorChannel.AndroidMarket:
			{
				return 0;
			}
			case OperatorChannel.TStore:
			{
				return 1;
			}
			case OperatorChannel.LG:
			{
				return 2;
			}
			case OperatorChannel.KT:
			{
				return 3;
			}
			default:
			{
				break;
			}
		}

		return 5;
	}

	/// <summary>
	/// Only the four gold packs are marked 1 in consumableItem. The index is not range-checked.
	/// </summary>
	public virtual bool isConsumable ( int itemIndex )
	{
		return (consumableItem[ itemIndex ] == 1)?  true : false;
	}

}
