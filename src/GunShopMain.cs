/*
 * Runs the gun shop scene. It picks and drives the banner and offer-wall viewers, and switches
 * between the shop panel and the weapon upgrade panel. It also routes the back button and the
 * store buttons to scene loads. openWeaponPage hands the chosen item to UpgradeInfo and the
 * character's weapon data to WeaponCtl, then sets isUpgrading so Update knows which panel is open.
 * returnGunShop reverses this and refreshes the character and the main layout, and player data is
 * saved when the object is destroyed.
 */
using UnityEngine;
using System.Collections;
using Paladin.Util;

[System.Serializable]
public class GunShopMain : MonoBehaviour {
	/// <summary>
	/// Banner viewer built by ADInit. It is kept as object and cast back using the same
	/// ConstInstance flags that chose its type, so those flags must not change between ADInit and
	/// showAD.
	/// </summary>
	private object adViewer;
	/// <summary>
	/// Offer-wall viewer, kept apart from the banner so a build can have both, as in the Umeng plus
	/// DianJin wall case.
	/// </summary>
	private object adViewer2;
	
	public CharacterControl characterCtlScript;
	public WeaponCtl weaponCtlScript;
	public UpgradeInfo upgradeInfo;
	
	public GunShopMainInfo gunShopMainInfo;
	public GameObject gunShopPanel;
	public GameObject gunUpgradePanel;
	
	/// <summary>
	/// True while the upgrade panel is shown; it decides what the back button does in Update.
	/// </summary>
	private bool isUpgrading;
	
	public void Start(){
		ConstInstance.setAllNewGunRemindData();
		
		ADInit();
	}
	
	public void ADInit(){
		// Only the first call builds viewers. In the else-if chain at most one branch runs, so any
		// flag lower in the chain is ignored once an earlier one is set.
		if(adViewer == null){
			if(ConstInstance.useAdMob){
				adViewer = new AdMobViewer((int)ConstInstance.operatorChannel, (int)ConstInstance.buildLocal, false);
			} else if(ConstInstance.useAdwo){
				adViewer = new AdwoViewer((int)ConstInstance.operatorChannel, (int)ConstInstance.buildLocal, false);
			} 
			else if(ConstInstance.useUmeng) {
				adViewer = new UmengViewer((int)ConstInstance.operatorChannel, (int)ConstInstance.buildLocal, false);
				if(ConstInstance.useDianJinOfferWall) {
					adViewer2 = new DianJinViewer();
				}
			} 
			else if(ConstInstance.useDianJinOfferBanner){
				adViewer = new DianJinViewer();
			} else if(!ConstInstance.useDianJinOfferBanner && ConstInstance.useDianJinOfferWall){
				adViewer2 = new DianJinViewer();
			}  else if(ConstInstance.useYijifenOfferWall){
				adViewer2 = YijifenViewer.Instance;
			}else if(ConstInstance.useTNKOfferWall){
				adViewer2 = TNKViewer.Instance;
			}
		}
	}
	
	public void showAD(bool isShow){
		
		// When no viewer was built, or the flags match none of these branches, the call does
		// nothing.
		if(adViewer != null){
			if(ConstInstance.useAdMob){
				(adViewer as AdMobViewer).setupAds(isShow, 81, ConstInstance.showAdMobDebug);
			} else if(ConstInstance.useAdwo){
				(adViewer as AdwoViewer).setupAds(isShow, 81, ConstInstance.showAdMobDebug);
			} else if(ConstInstance.useUmeng){
				(adViewer as UmengViewer).setupAds(isShow, 81, ConstInstance.showAdMobDebug);
			} else if(ConstInstance.useDianJinOfferBanner){
				(adViewer as DianJinViewer).setupAds(isShow, 81, ConstInstance.showAdMobDebug);
			}
		}
	}
	public void Update()
	{
		// Back on the upgrade panel returns to the shop; back on the shop leaves for level select.
		if(Utility.onBack_check())
		{
			if(!isUpgrading)
			{
				openLevelSelect();
			}
			else
			{
				returnGunShop();
			}
		}
	}

	public void OnClickAddCash (GameObject gameObject) {
		StartCoroutine(OnButtonStore(0));
	}
	
	public void OnClickAddCoin (GameObject gameObject) {
		StartCoroutine(OnButtonStore(1));
	}
	
	public IEnumerator OnButtonStore(int type) {
		if(Debug.isDebugBuild) Debug.Log("GunShopMain OnButtonStore type:" + type);
		
		if(ConstInstance.useIAPStore) {
			showAD(false);
			reset();
			// A cash request (type 0) opens the store at index 6; any other type opens it at index
			// 3.
			ConstInstance.iapDefaultIdx = type == 0 ? 6 : 3;
			ConstInstance.instance.levelLoadFade.FadeAndLoadLevel("IAPStore");
		}
		else {
			// Without the IAP store, the request goes to whichever offer wall is configured,
			// checked in this order.
			bool useOfferwall = false;
			if(ConstInstance.useDianJinOfferWall) {
				useOfferwall = true;
				if(ConstInstance.useDianJinOfferBanner){
					// With the DianJin banner on, the DianJin viewer in adViewer also serves the
					// wall; otherwise the wall-only viewer in adViewer2 is used.
					if(adViewer != null){
						(adViewer as DianJinViewer).showOfferWall(Debug.isDebugBuild);
					}
				}
				else {
					if(adViewer2 != null) {
						(adViewer2 as DianJinViewer).showOfferWall(Debug.isDebugBuild);
					}
				}
			}
			else if(ConstInstance.useYijifenOfferWall){
				useOfferwall = true;
				if(adViewer2 != null){
					(adViewer2 as YijifenViewer).showOfferWall(Debug.isDebugBuild);
				}
			}
			else if(ConstInstance.useTapJoy){
				useOfferwall = true;
				TapjoyAndroid.init("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY", false);
				// The coroutine waits one second after init before it shows offers and requests
				// points.
				yield return new WaitForSeconds(1.0f);
				TapjoyAndroid.showOffers();
				TapjoyAndroid.getTapPoints();
			}else if(ConstInstance.useTNKOfferWall){
				useOfferwall = true;
				if(adViewer2 != null){
					(adViewer2 as TNKViewer).showOfferWall(Debug.isDebugBuild);
				}
			}
		
			// A cash request with an offer wall also loads the IAP store at index 6; a coin
			// request only shows the wall.
			if(useOfferwall && type == 0) {
				ConstInstance.iapDefaultIdx = 6;
				ConstInstance.instance.levelLoadFade.FadeAndLoadLevel("IAPStore");
			}
		}
	}

	
	public void openLevelSelect (GameObject gameObject) {
		ConstInstance.PlaySound(1);
		openLevelSelect();
	}
	
	public void openLevelSelect() {
		reset();
		ConstInstance.instance.levelLoadFade.FadeAndLoadLevel("GameLevelSelect");
	}
	
	public void reset() {
		ConstInstance.openTrainingfromStore = false;
	}
	
	public void OnDestroy () {
		if(Debug.isDebugBuild) Debug.Log("GunShopMain OnDestroy ()");
		// The three data groups are stored first, then written out together by writeFile.
		ConstInstance.storeData(StoreDataType.Equipments, true);
		ConstInstance.storeData(StoreDataType.PlayerInfo, true);
		ConstInstance.storeData(StoreDataType.GunRemind, true);
		ConstInstance.writeFile();
	}
	
	public void openWeaponPage(int tabIndex, int itemIndex, int equitmentID) {
		gunShopPanel.SetActive(false);
		gunUpgradePanel.SetActive(true);
		// The item's tab, slot and equipment ID reach UpgradeInfo before the weapon model is set
		// up.
		upgradeInfo.SetWenponData(tabIndex, itemIndex, equitmentID);
		weaponCtlScript.setWeapon(characterCtlScript.saveGunResPath, characterCtlScript.weaponObject.name, characterCtlScript.getWeaponUpdateData());
		showAD(true);
		// Set last so that a back press now calls returnGunShop.
		isUpgrading = true;
	}
	
	public void returnGunShop (GameObject gameObject) {
		returnGunShop();
	}
	
	public void returnGunShop() {
		showAD(false);
		isUpgrading = false;
		ConstInstance.PlaySound(1);
		gunUpgradePanel.SetActive(false);
		gunShopPanel.SetActive(true);
		
		// The character's weapon and the main layout are refreshed, since purchases on the upgrade
		// panel may have changed them.
		characterCtlScript.updateWeapon();
		gunShopMainInfo.updateMainLayout();
	}
}
