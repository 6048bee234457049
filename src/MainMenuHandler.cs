/*
 * Runs the main menu scene. Awake builds a static table of outbound links chosen by build locale,
 * operator channel and paid flags. Start hides input behind a loading object, shows or hides
 * buttons for the enabled services, starts the optional SDKs and waits for billing restore before
 * it shows the UI. Banner and offer-wall viewers are created lazily in showAD and stored untyped
 * in adViewer and adViewer2. Later calls cast them back with `as`, using the same ConstInstance
 * flag order, so a mismatched flag would give a null cast result. The back key and the quit button
 * both end in the quit coroutine, which releases services before quitting.
 */
using UnityEngine;
using System.Collections;
using Paladin.Util;

[System.Serializable]
public class MainMenuHandler : MonoBehaviour
{
	public UIPanel mainMenuPanel;
	public UICamera uiCamera;
	public GameObject loadingObject;
	public OptionHandler optionHandler;
	public HelpHandler helpHandler;
	public AchievementHandler achievementHandler;
	public UIButton moreGame;
	public UIButton moreCash;
	public UIButton twitter;
	public UIButton weibo;
	public UIButton gunstrike1;
	public UIButton iapStore;
	public UIButton testLeaderBoard;
	public UIButton testAchievement;
	/// <summary>
	/// Counts unpaused frames until it passes 5. The first six Update calls only increment it (0 to
	/// 6), and from the seventh on Update polls the back key and stops counting.
	/// </summary>
	private int frameCount = 0;
	
	[System.NonSerialized]
	public static string[] webURL; 
	
	/// <summary>
	/// While true, Update skips back-key polling. setPause sets it, and getMoreCash holds it during
	/// its one-second wait.
	/// </summary>
	private bool isPause = false;
	/// <summary>
	/// Set in Start. When false, showAD still creates viewers but never calls setupAds.
	/// </summary>
	private bool isShowAd = false;
	
	/// <summary>
	/// Banner viewer. Its type is chosen by the first set flag among useAdMob, useAdwo, useUmeng
	/// and useDianJinOfferBanner.
	/// </summary>
	private object adViewer = null;
	/// <summary>
	/// Offer-wall viewer (DianJin, Yijifen or TNK). Under the useDianJinOfferBanner branch the
	/// DianJin wall lives in adViewer instead.
	/// </summary>
	private object adViewer2 = null;
	
	private bool init = false;
	
	public virtual void Awake ()
	{	
		// Each entry is a nested conditional. Entries 3 and 4 branch first on operator channel,
		// and only the AndroidMarket channel then branches on locale and paid flags; any unlisted
		// channel gives string.Empty. Entry 2 is a mailto link whose subject carries version,
		// version code, channel and locale and whose body starts with device model and OS, except
		// for ko_KR. For example, channel TStore with isPaidVersion false picks the first tstore
		// product link.
		webURL = new string[5]{
			(ConstInstance.buildLocal != Local.ko_KR) ? "http://m.facebook.com/SampleStudio" : "https://m.facebook.com/SamplePublisher", 
			(ConstInstance.buildLocal != Local.zh_CN) ? ((ConstInstance.buildLocal != Local.ko_KR) ? "http://mobile.twitter.com/SampleStudio" : "http://publisher-blog.example/news") : "http://weibo.cn/samplestudio",
			(ConstInstance.buildLocal != Local.ko_KR) ? ("mailto:support@studio.example?subject=GunStrike2_" + ConstInstance.bundleVersion + "(" + ConstInstance.bundleVersionCode + ")" + "_" + ConstInstance.operatorChannel + "_" + ConstInstance.buildLocal + "&body=" + SystemInfo.deviceModel + "_" + SystemInfo.operatingSystem + "\n\n") : "mailto:publisher@publisher.example",
			(ConstInstance.operatorChannel != OperatorChannel.AndroidMarket) ? ((ConstInstance.operatorChannel != OperatorChannel.Amazon) ? ((ConstInstance.operatorChannel != OperatorChannel.SMart) ? ((ConstInstance.operatorChannel != OperatorChannel.TStore) ? ((ConstInstance.operatorChannel != OperatorChannel.LG) ? ((ConstInstance.operatorChannel != OperatorChannel.KT) ? string.Empty : "cstore://detail?CONTENT_TYPE=APPLICATION&P_TYPE=c&P_ID=51200013831757&N_ID=A001004") : "ozstore://STORE/PID=Q02010622521") : ((!ConstInstance.isPaidVersion) ? "tstore://PRODUCT_VIEW/0000349100/0" : "tstore://PRODUCT_VIEW/0000354238/0")) : "smart://details?id=com.paladin.GunStrike2TW") : "http://www.amazon.com/gp/mas/dl/android?p=com.paladin.GunStrike2") : ((ConstInstance.buildLocal != Local.ja_JP) ? ((ConstInstance.buildLocal != Local.zh_CN) ? ((ConstInstance.buildLocal != Local.zh_TW) ? ((!ConstInstance.isXperiaPlayPaid) ? ((ConstInstance.buildLocal != Local.ko_KR) ? "market://details?id=com.paladin.GunStrike" : ((!ConstInstance.isPaidVersion) ? "market://details?id=com.paladin.GunStrike2GoogleFrees" : "market://details?id=com.paladin.GunStrike2GooglePaids")) : "market://details?id=com.paladin.GunStrike2XPlay") : "market://details?id=com.paladin.GunStrike2TW") : "market://details?id=com.paladin.GunStrike2CN") : "market://details?id=com.paladin.GunStrike2JP"),
			(ConstInstance.operatorChannel != OperatorChannel.AndroidMarket) ? ((ConstInstance.operatorChannel != OperatorChannel.Amazon) ? ((ConstInstance.operatorChannel != OperatorChannel.SMart) ? ((ConstInstance.operatorChannel != OperatorChannel.TStore) ? ((ConstInstance.operatorChannel != OperatorChannel.LG) ? ((ConstInstance.operatorChannel != OperatorChannel.KT) ? string.Empty : "cstore://detail?CONTENT_TYPE=APPLICATION&P_TYPE=c&P_ID=51200013831757&N_ID=A001004") : "ozstore://STORE/PID=Q02010622521") : ((!ConstInstance.isPaidVersion) ? "tstore://PRODUCT_VIEW/0000349100/0" : "tstore://PRODUCT_VIEW/0000354238/0")) : "smart://details?id=com.paladin.GunStrikeTW") : "http://www.amazon.com/gp/mas/dl/android?p=com.paladin.GunStrike") : ((ConstInstance.buildLocal != Local.ja_JP) ? ((ConstInstance.buildLocal != Local.zh_CN) ? ((ConstInstance.buildLocal != Local.zh_TW) ? ((!ConstInstance.isXperiaPlayPaid) ? ((ConstInstance.buildLocal != Local.ko_KR) ? "market://details?id=com.paladin.GunStrike" : ((!ConstInstance.isPaidVersion) ? "market://details?id=com.paladin.GunStrikeGoogleFrees" : "market://details?id=com.paladin.GunStrikeGooglePaids")) : "market://details?id=com.paladin.GunStrikeXPlay") : "market://details?id=com.paladin.GunStrikeTW") : "market://details?id=com.paladin.GunStrikeCN") : "market://details?id=com.paladin.GunStrikeJP")
		}; 
	}
	
	public virtual IEnumerator Start ()
	{
		// Keeps the menu from taking input until StoreKitInit, at its end, hides loadingObject and
		// re-enables the camera.
		uiCamera.enabled = false;
		loadingObject.SetActive(true);
		
		// False only for a non-AndroidMarket channel built for zh_CN. For example, Amazon with
		// zh_CN gives false, and AndroidMarket with zh_CN gives true.
		isShowAd = !(ConstInstance.operatorChannel != OperatorChannel.AndroidMarket && ConstInstance.buildLocal == Local.zh_CN);	
		// Each button is shown only if one of the services that its handler can open is enabled.
		moreGame.gameObject.SetActive( ConstInstance.useAppBrain || ConstInstance.useUmengExchange || ConstInstance.useSMAAD );
		moreCash.gameObject.SetActive( ConstInstance.useTapJoy || ConstInstance.useDianJinOfferWall || ConstInstance.useYijifenOfferWall);
		
		twitter.gameObject.SetActive( ConstInstance.buildLocal != Local.zh_CN );
		weibo.gameObject.SetActive( ConstInstance.buildLocal == Local.zh_CN );
		
		gunstrike1.gameObject.SetActive( ConstInstance.isShowGunStrike1 );
		
		if(ConstInstance.useAwardOfferWall) 
		{
			ConstInstance.setButtonSprite(iapStore, "button_bank", false);
		}
		
		if(ConstInstance.useAppBrain) {
			AppBrainFacade.init();
		}
		
		if(Debug.isDebugBuild) {
			if(ConstInstance.useAppBrain) {
				Debug.Log("AppBrain HotNews=" + AppBrainFacade.getSettings("HotNews", "HotNews is empty"));
			}
			
			if(ConstInstance.useAppBrain) {
				Debug.Log("AppBrain SystemMessage=" + AppBrainFacade.getSettings("SystemMessage", "SystemMessage is empty"));
			}
		}
		
		// The isInit check keeps GCM from being initialised and registered again when the menu
		// scene starts another time.
		if(ConstInstance.useGCM && !GCMFacade.Instance.isInit) {
			GCMFacade.Instance.init((int)ConstInstance.operatorChannel, (int)ConstInstance.buildLocal, ConstInstance.DebugMode);
			GCMFacade.Instance.registerGCM();
		}
		
		// Billing restore finishes first. On a first Start adViewer is still null here, so any
		// removeAds call inside takes its static isShowAds branch before showAD below creates the
		// viewer.
		yield return StartCoroutine(StoreKitInit());	
		
		// Needs both the feature switch and the player's cloud-save setting.
		if(ConstInstance.useCloudSave && ConstInstance.isCloudSave) {
			CloudDataInit();	
		}
			
		showAD(true);
		FlurryUtil.FlurryInit();
	}	
	
	public virtual bool getPause() 
	{
		return isPause;
	}
	
	public virtual void setPause(bool pause) 
	{
		// Pausing hides ads, and unpausing shows them.
		setPause(pause, !pause);
	}
	
	public virtual void setPause(bool pause, bool isShowAD) 
	{
		isPause = pause;	
		showAD(isShowAD);
	}
	
	/// <summary>
	/// The first call builds the viewers. Only the first matching flag in the chain creates
	/// anything, though the Umeng branch can also create a DianJin wall in adViewer2. If no flag
	/// matches, adViewer stays null and creation is tried again on each call.
	/// </summary>
	public virtual void showAD(bool isShow)
	{
		if(adViewer == null) {
			if(ConstInstance.useAdMob) {
				adViewer = new AdMobViewer((int)ConstInstance.operatorChannel, (int)ConstInstance.buildLocal, true);	
			} else if (ConstInstance.useAdwo) {
				adViewer = new AdwoViewer((int)ConstInstance.operatorChannel, (int)ConstInstance.buildLocal, true);
			} else if (ConstInstance.useUmeng) {
				adViewer = new UmengViewer((int)ConstInstance.operatorChannel, (int)ConstInstance.buildLocal, true);
				
				if(ConstInstance.useDianJinOfferWall) {
					adViewer2 = new DianJinViewer();
					(adViewer2 as DianJinViewer).init((int)ConstInstance.operatorChannel, (int)ConstInstance.buildLocal, true);
				}
				
			} else if(ConstInstance.useDianJinOfferBanner) {
				adViewer = new DianJinViewer();
				(adViewer as DianJinViewer).init((int)ConstInstance.operatorChannel, (int)ConstInstance.buildLocal, true);
			} else if(!ConstInstance.useDianJinOfferBanner && ConstInstance.useDianJinOfferWall) {
				adViewer2 = new DianJinViewer();
				(adViewer2 as DianJinViewer).init((int)ConstInstance.operatorChannel, (int)ConstInstance.buildLocal, true);
			} else if(ConstInstance.useYijifenOfferWall) {
				// Yijifen and TNK use their shared Instance objects instead of new ones.
				adViewer2 = YijifenViewer.Instance;
				(adViewer2 as YijifenViewer).init((int)ConstInstance.operatorChannel, (int)ConstInstance.buildLocal, true);
			} else if(ConstInstance.useTNKOfferWall) {
				adViewer2 = TNKViewer.Instance;
				(adViewer2 as TNKViewer).init((int)ConstInstance.operatorChannel, (int)ConstInstance.buildLocal, ConstInstance.isPaidVersion, true);
				(adViewer2 as TNKViewer).initAdvertiser();
			}
		}
		
		if(!isShowAd) {
			return;
		}
		
		// The cast chain follows the same flag order as creation, so each `as` meets the type
		// built above. setupAds runs on every call with the requested visibility.
		if(adViewer != null) {
			if(ConstInstance.useAdMob) {
				(adViewer as AdMobViewer).setupAds(isShow, 81, ConstInstance.showAdMobDebug);	
			} else if (ConstInstance.useAdwo) {
				(adViewer as AdwoViewer).setupAds(isShow, 81, ConstInstance.showAdMobDebug);	
			} else if (ConstInstance.useUmeng) {
				(adViewer as UmengViewer).setupAds(isShow, 81, ConstInstance.showAdMobDebug);		
			} else if (ConstInstance.useDianJinOfferBanner) {
				(adViewer as DianJinViewer).setupAds(isShow, 81, ConstInstance.showAdMobDebug);
			}
		}
	}
	
	public virtual void Update()
	{		 
		if(isPause) {
			return;
		}
		
		if(frameCount > 5) {
			// A back press takes the same quit path as the quit button.
			if(Utility.onBack_check()) {
				StartCoroutine(OnButtonQuitGame());
			}
		} else {
			frameCount++;	
		} 		
	}
	
	public virtual void showPage(bool isShow, bool isShowAD)
	{	
		showPage(isShow);
		showAD(isShowAD);
	}
	
	public virtual void showPage(bool isShow) 
	{	
		mainMenuPanel.gameObject.SetActive(isShow);
	}
	
	/// <summary>
	/// Button callback. It forwards to the parameterless coroutine overload, which does the
	/// teardown.
	/// </summary>
	public virtual void OnButtonQuitGame(GameObject gameObject)
	{
		ConstInstance.PlaySound(1);
		
		if(Debug.isDebugBuild) { 
			Debug.Log("MainMenuHandler OnButtonQuitGame()");	
		}
		
		StartCoroutine(OnButtonQuitGame());
	}
	
	/// <summary>
	/// Order: stop music, release ad viewers, GCM and billing, optionally show an interstitial,
	/// then quit.
	/// </summary>
	public virtual IEnumerator OnButtonQuitGame() 
	{		
		AudioAmountManager.StopMusic();
		
		// Viewer teardown is nested under useDianJinOfferBanner. Each inner branch is reached only
		// when the viewer checked just before it is null.
		if(ConstInstance.useDianJinOfferBanner)
		{		
			if(adViewer != null)
			{
				(adViewer as DianJinViewer).destroy();	
			}
			else if(ConstInstance.useDianJinOfferWall)
			{
				if(adViewer2 != null)
				{
					(adViewer2 as DianJinViewer).destroy();	
				}
				else if(ConstInstance.useYijifenOfferWall)
				{
					if(adViewer2 != null)
					{
						(adViewer2 as YijifenViewer).destroy();	
					}
					else if(ConstInstance.useTNKOfferWall && adViewer2 != null)
					{
						(adViewer2 as TNKViewer).destroy();	
					}
				}
			}
		}
		
		if(ConstInstance.useGCM) {
			GCMFacade.Instance.destroy();	
		}	
		
		if(ConstInstance.useAndroidIAB) {
			IAPData.instance.stopBillingService();
		}
		
		if(ConstInstance.useAppBrain) {
			// isShowingAppBrain is set when the offer wall was opened from OnButtonMoreGame, and
			// then no interstitial is shown. The half-second wait gives the interstitial time
			// before Application.Quit.
			if(!ConstInstance.isShowingAppBrain) {
				AppBrainFacade.showInterstitial();
				yield return new WaitForSeconds(0.5f);
			}
		}	
		
		Application.Quit();
	}
	
	public virtual void OnButtonPlayGame(GameObject gameObject)
	{
		ConstInstance.PlaySound(0);
		
		if(Debug.isDebugBuild) { 
			Debug.Log("MainMenuHandler OnButtonPlayGame()");	
		}
		
		// Hides the banner before the scene fade starts.
		showAD(false);
		ConstInstance.instance.levelLoadFade.FadeAndLoadLevel("GameLevelSelect");
	}
	
	public virtual void OnButtonChallenge(GameObject gameObject)
	{
		ConstInstance.PlaySound(0);
		
		if(Debug.isDebugBuild) { 
			Debug.Log("MainMenuHandler OnButtonChallenge()");	
		}
		
		// Does nothing unless useGPGS is set.
		ShowGameCenterLeaderboards();	
	}
	
	public virtual void OnButtonGameCenter(GameObject gameObject)
	{
		ConstInstance.PlaySound(0);
		
		if(Debug.isDebugBuild) { 
			Debug.Log("MainMenuHandler OnButtonGameCenter()");	
		}
		
		// Hides the panel and its banner, then hands the screen to the achievement handler.
		showPage(false, false);
		achievementHandler.showPage(true);
	}
	
	public virtual void OnButtonIAPStore(GameObject gameObject)
	{
		ConstInstance.PlaySound(0);
		
		if(Debug.isDebugBuild) { 
			Debug.Log("MainMenuHandler OnButtonIAPStore()");	
		}
		
		showAD(false);
		ConstInstance.instance.levelLoadFade.FadeAndLoadLevel("IAPStore");
		
	}
	
	public virtual void OnButtonOption(GameObject gameObject)
	{
		ConstInstance.PlaySound(0);
		
		if(Debug.isDebugBuild) { 
			Debug.Log("MainMenuHandler OnButtonOption()");	
		}
		
		showPage(false, false);
		// The display mode is set before the page is shown so it opens on the main options page.
		optionHandler.setDisplayMode(OptionMode.MainPage);
		optionHandler.showPage(true);
	}
	
	public virtual void OnButtonHelp(GameObject gameObject)
	{
		ConstInstance.PlaySound(0);
		
		if(Debug.isDebugBuild) { 
			Debug.Log("MainMenuHandler OnButtonHelp()");	
		}
		
		// Unlike Option and GameCenter, this leaves the ad state unchanged.
		showPage(false);
		helpHandler.showPage(true);
	}
	
	public virtual void OnButtonMoreGame(GameObject gameObject)  {
		ConstInstance.PlaySound(0);
		
		if(Debug.isDebugBuild) { 
			Debug.Log("MainMenuHandler OnButtonMoreGame()");	
		}
		
		// Checks the same flags, in the same order, that made moreGame visible in Start. Setting
		// isShowingAppBrain stops the quit coroutine from showing an interstitial.
		if(ConstInstance.useAppBrain) {
			AppBrainFacade.showOfferWall();
			ConstInstance.isShowingAppBrain = true;
		} else if(ConstInstance.useUmengExchange) {
			if(adViewer != null) {
				(adViewer as UmengViewer).showExchange(false);	
			}
		} else if(ConstInstance.useSMAAD) {
			SmaadFacade.showOfferWall("YOUR_SMAAD_ZONE_ID");	
		}
	}
	
	public virtual void OnButtonMoreCash(GameObject gameObject) 
	{
		ConstInstance.PlaySound(0);
		
		if(Debug.isDebugBuild) { 
			Debug.Log("MainMenuHandler OnButtonMoreCash()");	
		}
		
		// TapJoy takes precedence over the others. For DianJin, the wall sits in adViewer when
		// useDianJinOfferBanner is set, otherwise in adViewer2, matching where showAD created it.
		if(ConstInstance.useTapJoy) {
			StartCoroutine(getMoreCash());
		}
		else if(ConstInstance.useDianJinOfferWall)
		{
			if(ConstInstance.useDianJinOfferBanner) 
			{
				if(adViewer != null) 
				{
					(adViewer as DianJinViewer).showOfferWall(Debug.isDebugBuild);	
				}
			}
			else
			{
				if(adViewer2 != null) 
				{
					(adViewer2 as DianJinViewer).showOfferWall(Debug.isDebugBuild);	
				}
			}
		}
		else if(ConstInstance.useYijifenOfferWall)
		{
			if(adViewer2 != null) {
				(adViewer2 as YijifenViewer).showOfferWall(Debug.isDebugBuild);
			}
		}
		else if(ConstInstance.useTNKOfferWall)
		{
			if(adViewer2 != null) {
				(adViewer2 as TNKViewer).showOfferWall(Debug.isDebugBuild);
			}
		}
	}
	
	public virtual IEnumerator getMoreCash() {
		ConstInstance.PlaySound(0);
		
		// Pauses back-key handling until the offers have been requested.
		isPause = true;
		TapjoyAndroid.init("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY", false);
		yield return new WaitForSeconds(1f);
		TapjoyAndroid.showOffers();
		TapjoyAndroid.getTapPoints();
		isPause = false;	
	}
	
	public virtual void OnButtonGunStrike(GameObject gameObject)
	{
		ConstInstance.PlaySound(0);
		
		if(Debug.isDebugBuild) { 
			Debug.Log("MainMenuHandler OnButtonGunStrike()");	
		}
		
		// Entry 4 depends on the operator channel, and for AndroidMarket on locale and paid flags.
		Application.OpenURL(webURL[4]);
		FlurryUtil.FlurryWebLink(webURL[4]);	
	}
	
	public virtual void OnButtonFacebook(GameObject gameObject)
	{
		ConstInstance.PlaySound(0);
		
		if(Debug.isDebugBuild) { 
			Debug.Log("MainMenuHandler OnButtonFacebook()");	
		}
		
		Application.OpenURL(webURL[0]);
		FlurryUtil.FlurryWebLink(webURL[0]);	
	}
	
	public virtual void OnButtonTwitter(GameObject gameObject)
	{
		ConstInstance.PlaySound(0);
		
		if(Debug.isDebugBuild) { 
			Debug.Log("MainMenuHandler OnButtonTwitter()");	
		}
		
		Application.OpenURL(webURL[1]);
		FlurryUtil.FlurryWebLink(webURL[1]);		
	}
	
	public virtual void OnButtonMail(GameObject gameObject)
	{
		if(Debug.isDebugBuild) { 
			Debug.Log("MainMenuHandler OnButtonMail()");				
		}
		
		ConstInstance.PlaySound(0);
		
		Application.OpenURL(webURL[2]);
		FlurryUtil.FlurryWebLink(webURL[2]);
	}	
	
	/// <summary>
	/// isSignedIn is checked right after authenticate, so player info is read and logged only if
	/// sign-in already reports true at that moment.
	/// </summary>
	public virtual void AuthenticateGameCenter()
	{
		if(ConstInstance.useGPGS && !PlayGameServices.isSignedIn())
		{
			PlayGameServices.authenticate();
			
			if(PlayGameServices.isSignedIn())
			{
				GPGPlayerInfo playerInfo = PlayGameServices.getLocalPlayerInfo();
				
				if(ConstInstance.useFlurry) {
					FlurryAndroid.setUserID(playerInfo.name);
				}
				
				if(Debug.isDebugBuild) { 
					Debug.Log("GameCenterInit() playerInfo : " + playerInfo.name);					
				}
			}
		}
	}
	
	public virtual void ShowGameCenterLeaderboards()
	{
		if(ConstInstance.useGPGS) {
			PlayGameServices.showLeaderboards();
		}
	}
	
	public virtual void ShowGameCenterAchievements() 
	{
		if(ConstInstance.useGPGS) {
			
			// The static flag limits the full achievement check to once per run.
			if(!ConstInstance.hasCheckArchievements) {
				ConstInstance.checkAllArchievements();
				ConstInstance.hasCheckArchievements = true;
			}
			
			PlayGameServices.showAchievements();
		}
	}	
	
	/// <summary>
	/// With useAndroidIAB set, initProduct 0 runs billing init and restore; otherwise
	/// purchaseProductData 1 removes ads directly. In every case the loading object is hidden and
	/// the camera re-enabled at the end, also when billing is off.
	/// </summary>
	public virtual IEnumerator StoreKitInit() 
	{
		if(ConstInstance.useAndroidIAB) {				
			if(Debug.isDebugBuild) {
				Debug.Log("StoreKitInit() initProduct = " + ConstInstance.initProduct);	
			}
			
			if(ConstInstance.initProduct == 0) {
				
					if(Debug.isDebugBuild) {
						Debug.Log("StoreKitInit() IAPData.instance.doInit()");	
					}
					
					yield return StartCoroutine(IAPData.instance.doInit());
				
					if(IAPData.instance.isBillingSupported())
					{
						if(Debug.isDebugBuild) {
							Debug.Log("StoreKitInit() IAPData.instance.doItemRestore");
						}
						
						yield return StartCoroutine(IAPData.instance.doItemRestore());
						// Adds a half-second pause after the restore coroutine returns, before its
						// results are read.
						yield return new WaitForSeconds(0.5f);
						
						if(Debug.isDebugBuild) {
							Debug.Log("StoreKitInit() IAPData.ItemStatus[ IAPData.Item_Idx_RemoveAds ] = " + ConstInstance.itemStatus[ IAPData.Item_Idx_RemoveAds ]);
						}
						
						if(ConstInstance.useAdMob) {
							// Ads are removed if the RemoveAds item status is 1 or a purchase
							// exists. Otherwise a successful restore records result 0. Builds
							// without AdMob only record 0 on a successful restore.
							if(ConstInstance.itemStatus[IAPData.Item_Idx_RemoveAds] == 1 || IAPData.instance.hasBuyIap()) 
							{
								doAdsRemove();
							} else 
							{
								if(IAPData.instance.isRestoreSucceeded())
								{
									doAdsEnabled();
								}
							}
						}
						else
						{
							if(IAPData.instance.isRestoreSucceeded())
							{
								ConstInstance.saveRestoreResult(0);
							}
						}
					}
			} else if(ConstInstance.purchaseProductData == 1) {
				if(ConstInstance.useAdMob) {
					removeAds();
				}
			}
		}
		
		loadingObject.SetActive(false);
		uiCamera.enabled = true;
	}
	
	/// <summary>
	/// Disables ads and records restore result 1.
	/// </summary>
	public virtual void doAdsRemove() {
		removeAds();
		ConstInstance.saveRestoreResult(1);
	}
	
	public virtual void doAdsEnabled() {
		ConstInstance.saveRestoreResult(0);
	}
	
	/// <summary>
	/// With a viewer present, disables ads on it. Without one, it clears the static isShowAds on
	/// the class that matches the flag chain, for a viewer not yet created.
	/// </summary>
	public virtual void removeAds() {
		if(adViewer != null) {
			if(ConstInstance.useAdMob) {
				(adViewer as AdMobViewer).disableAds(Debug.isDebugBuild);	
			} else if(ConstInstance.useAdwo) {
				(adViewer as AdwoViewer).disableAds(Debug.isDebugBuild);
			} else if(ConstInstance.useUmeng) {
				(adViewer as UmengViewer).disableAds(Debug.isDebugBuild);
			} else if(ConstInstance.useDianJinOfferBanner) {
				(adViewer as DianJinViewer).disableAds(Debug.isDebugBuild);
			}
		}
		else
		{
			if(ConstInstance.useAdMob) {
				AdMobViewer.isShowAds = false;
			} else if(ConstInstance.useAdwo) {
				AdwoViewer.isShowAds = false;
			} else if(ConstInstance.useUmeng) {
				UmengViewer.isShowAds = false;
			} else if(ConstInstance.useDianJinOfferBanner) {
				DianJinViewer.isShowAds = false;
			}
		}
	}
	
	public virtual void CloudDataInit() {
		// The game-service listener asks for the saved cloud data and waits for the answer or its time-out.
		StartCoroutine(MyGPGSEventListener.Instance.checkClundData());
	}
	public virtual void Main(){}
}
