/*
 * Runs the achievement screen. Start fills the cash and coin labels and builds one row per entry
 * in the first element of LevelData.achievementString under a UITable. showPage shows or hides the
 * panel and an ad banner together, and the back button or the back check in Update returns to the
 * main menu. Claiming an award adds coins, marks the achievement received, refreshes the row and
 * writes the save file. The leaderboard and achievement buttons try to sign in to Play Games
 * Services first.
 */
using UnityEngine;

using Paladin.Util;

[System.Serializable]
public class AchievementHandler : MonoBehaviour {
	public UIPanel achievementPanel;
	
	public MainMenuHandler mainMenuHandler;
	public GameObject achievementItemPrefab;
	public UITable uiTable;
	public UILabel cashText;
	public UILabel coinText;
	
	
	private int currentCash;
	private int currentCoin;
	
	private GameObject[] achievementList;
	/// <summary>
	/// Shared by the build loop and award claims, so it holds whichever row was touched last.
	/// </summary>
	private AchievementItem achievementItem;
 	
	private bool isShowAd;

	private object adViewer;

	
  public virtual void Awake(){
		// Ads are allowed only when the channel is not AndroidMarket and the locale is not zh_CN.
		// This is decided once here, so showAD never rechecks it.
		isShowAd = (ConstInstance.operatorChannel != OperatorChannel.AndroidMarket && ConstInstance.buildLocal != Local.zh_CN);
	}
	
 public virtual void Start(){
		updateCash();
		updateCoin();
		createAchievementItem();
	}
  public virtual void createAchievementItem(){
		// The row count is the length of the first array. If it holds 12 strings, 12 rows get IDs
		// 0 to 11.
		int MAX_ACHIEVEMENT = ((System.Array)LevelData.achievementString[0]).Length;
		achievementList = new GameObject[MAX_ACHIEVEMENT];
		GameObject go = null;
		for(int i=0; i != MAX_ACHIEVEMENT; ++i){
			go = Instantiate(achievementItemPrefab) as GameObject;
			go.transform.parent = uiTable.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			
			achievementItem = go.GetComponent(typeof(AchievementItem)) as AchievementItem;
			achievementItem.setItemID(i);
			achievementItem.setProperty();
			
			go.SetActive(true);
			achievementList[i] = go;
			
		}
		// Runs after every row is added so the table lays them all out in one pass.
		uiTable.Reposition();
	}
	 
  public virtual void showPage(bool isShow)
  {
	  achievementPanel.gameObject.SetActive(isShow);
	  showAD(isShow);
  }
	
  /// <summary>
  /// isShow is unboxed with a (bool) cast, so it must hold a bool.
  /// </summary>
  public virtual void showAD(object isShow)
  {
	  if(!isShowAd) return;
	  
		// The viewer is created on the first call and then reused. The first true flag in the
		// order AdMob, Adwo, Umeng, DianJin picks the provider. If no flag is set, adViewer stays
		// null and nothing is shown.
		if(adViewer == null)
		{
			if(ConstInstance.useAdMob)
			{
			  adViewer = new AdMobViewer((int)ConstInstance.operatorChannel, (int)ConstInstance.buildLocal, false);
			}
			else if(ConstInstance.useAdwo)
			{
			  adViewer = new AdwoViewer((int)ConstInstance.operatorChannel, (int)ConstInstance.buildLocal, false);
			}
			else if(ConstInstance.useUmeng)
			{
			  adViewer = new UmengViewer((int)ConstInstance.operatorChannel, (int)ConstInstance.buildLocal, false);
			}
			else if(ConstInstance.useDianJinOfferBanner)
			{
			  adViewer = new DianJinViewer();
			}
		}
		if(adViewer != null)
		{
			// The same flag order picks the cast, so it matches the type built above.
			if(ConstInstance.useAdMob)
			{
				(adViewer as AdMobViewer).setupAds((bool)isShow, 49, ConstInstance.showAdMobDebug);
			}
			else if(ConstInstance.useAdwo)
			{
				(adViewer as AdwoViewer).setupAds((bool)isShow, 49, ConstInstance.showAdMobDebug);
			}
			else if(ConstInstance.useUmeng)
			{
				(adViewer as UmengViewer).setupAds((bool)isShow, 49, ConstInstance.showAdMobDebug);
			}
			else if(ConstInstance.useDianJinOfferBanner)
			{
			  (adViewer as DianJinViewer).setupAds((bool)isShow, 49, ConstInstance.showAdMobDebug);
			}
		}
  }
	
  public virtual void Update(){
		// Polled every frame, so the back check works without a button press.
		if(Utility.onBack_check()){
			OnButtonBack();
		}
	}

  /// <summary>
  /// Button callback: plays sound 1 and logs, then runs the shared back logic.
  /// </summary>
  public virtual void OnButtonBack(GameObject gameObject){
		ConstInstance.PlaySound(1);
		if(Debug.isDebugBuild) Debug.Log("AchievementHandler OnButtonBack()");
		OnButtonBack();
	}
	
  public virtual void OnButtonBack(){
		showPage(false);
		mainMenuHandler.showPage(true);
	}
	
  public virtual void OnButtonAwardReceived(GameObject gameObject){
		ConstInstance.PlaySound(0);
		if(Debug.isDebugBuild) Debug.Log("AchievementHandler OnButtonAwardReceived()");
	
		// The pressed button is a child of its row, and the AchievementItem sits on the parent.
		achievementItem = gameObject.transform.parent.GetComponent(typeof(AchievementItem)) as AchievementItem;
		ConstInstance.updatePlayerCoin(achievementItem.getAwardValue());
		updateCoin();
		ConstInstance.setAchieveimentReceived(achievementItem.getAchievementID());
		
		// Called after the received flag is set so the row shows the claimed state.
		achievementItem.setProperty();
		
		// Saves the new coin total and the received flag.
		ConstInstance.writeFile();
	}
	
  public virtual void OnButtonLeaderboards(GameObject gameObject){
		ConstInstance.PlaySound(0);
		if(Debug.isDebugBuild) Debug.Log("AchievementHandler OnButtonLeaderboards()");
		
		ShowGameCenterLeaderboards();
	}
	
  public virtual void OnButtonAchievements(GameObject gameObject){
		ConstInstance.PlaySound(0);
		if(Debug.isDebugBuild) Debug.Log("AchievementHandler OnButtonAchievements()");
		
		ShowGameCenterAchievements();
	}


public virtual void updateCash() {
    currentCash = ConstInstance.getPlayerCash();
	
    cashText.text = string.Empty + currentCash;
	
    // A zero balance is shown in red.
    cashText.color = (currentCash != 0) ? Color.white : Color.red;
}
 
 public virtual void updateCoin() {
    currentCoin = ConstInstance.getPlayerCoin();
    coinText.text = string.Empty + currentCoin;
	
    coinText.color = (currentCoin != 0) ? Color.white : Color.red;
	
}

     public virtual void AuthenticateGameCenter() {
     if(ConstInstance.useGPGS && !PlayGameServices.isSignedIn()){
       PlayGameServices.authenticate() ;
       // Sign-in is checked right after authenticate, so the Flurry user ID is set only if sign-in
       // has already finished.
       if(PlayGameServices.isSignedIn()){
         GPGPlayerInfo playerInfo = PlayGameServices.getLocalPlayerInfo() ;
		
         if(ConstInstance.useFlurry) {
           FlurryAndroid.setUserID(playerInfo.name);
         }
         if(Debug.isDebugBuild) Debug.Log("GameCenterInit() playerInfo : " + playerInfo.name);
       }
     }
  }
	
	 
  public virtual void ShowGameCenterLeaderboards() {
    AuthenticateGameCenter() ;
    if(ConstInstance.useGPGS){
      PlayGameServices.showLeaderboards() ;
	  }
	}
	
  public virtual void ShowGameCenterAchievements() {
    AuthenticateGameCenter() ;
    if(ConstInstance.useGPGS){
      // A shared flag on ConstInstance makes checkAllArchievements run only once while it stays
      // true.
      if(!ConstInstance.hasCheckArchievements) {
        ConstInstance.checkAllArchievements() ;
        ConstInstance.hasCheckArchievements = true ;
      }
      PlayGameServices.showAchievements() ;
    }
  }
}
