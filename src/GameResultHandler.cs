/*
 * Fills in and drives the end-of-level results panel. updateResults turns the raw per-level
 * counters into per-row scores, stars, best score and cash payout, pushes progress, cash and
 * rating into ConstInstance, saves, and writes elapsed time, outcome and cash back into the same
 * array. showGameResult toggles the panel and banner ad together. The button handlers reset the
 * handler and game control, then reload this scene or load the next level, the level select or the
 * gun shop.
 */
using UnityEngine;

using System;
using Paladin.Util;

[Serializable]
public class GameResultHandler : MonoBehaviour{
	
	
	public UILabel StageNameText;
	public UILabel GameResultText;
	
	public UISprite[] ArgText = new UISprite[8];
	public UILabel[] Value1Text = new UILabel[8];
	public UILabel[] Value2Text = new UILabel[6];
	public UILabel[] Value3Text = new UILabel[1];
	public UISprite[] Stars = new UISprite[3];
	public UISprite[] Alerts = new UISprite[2];
	
	public UIButton BuyAmmoButton;
	public UIButton PlayNextButton;
	
	public UIPanel resultPanel;
	
	public GameControl gameControl;
	public GamePauseHandler gamePauseHandler;
	public GameStoreHandler gameStoreHandler;
	
	private float PopUpHandleTime = 0.75f;
	private float WaitPopUpTime;
	private Vector2 currentLevel;
	[HideInInspector]
	public bool isStageChanged = false;
	[HideInInspector]
	public bool isShowNextLevel = false;
    [HideInInspector]
	public bool isShowUnlockPop = false;
	private int[] unlockPop = new int[] {-1,-1,-1,-1};
    [HideInInspector]
	public bool isShowRatingPop = false;
	
	/// <summary>
	/// Holds the last value passed to showAD, boxed as object; it starts null, so the first call
	/// always goes through, even with false.
	/// </summary>
	private object isShowAD = null;
	
	private bool isPause = false;
	/// <summary>
	/// Created on the first showAD call and then kept. The first ConstInstance ad flag that is set,
	/// checked in the order AdMob, Adwo, Umeng, DianJinOfferBanner, picks the viewer; with no flag
	/// set it stays null and ads are skipped.
	/// </summary>
	private object adViewer;
	
	private int lastFingerId = -1;
	private int lastFocusId = -1;
	private int[] ScoreWeight = new int[] {100,100,50,50};
	private int HurtScoreUpBound = 10000;
	
	public Texture btnBuyFullGame;
	private Texture saveBtnGUITexture;
	
	public virtual void Awake(){
		if(Debug.isDebugBuild){
		Debug.Log("Awake GameResultHandler");
		}
	}
	
	
	public virtual void Start(){
		
	}
	
	public virtual void showGameResult(bool isShow){
		showGameResult(isShow,isShow);
		if(isShow){
			updateNewGUITexture();
		}
	}
	public virtual void showGameResult(bool isShowResult,bool isShowAD){
		resultPanel.gameObject.SetActive(isShowResult);
		showAD(isShowAD);
	}
	
	public virtual void showAD(object isShow){
		// Skips repeat requests: object.Equals compares the boxed values, so calling with true
		// twice only configures the ad once.
		if(object.Equals(isShowAD, isShow)){
			return;
		}
		isShowAD = isShow;
		if(adViewer == null){
			if(ConstInstance.useAdMob){
				adViewer = new AdMobViewer((int)ConstInstance.operatorChannel,(int)ConstInstance.buildLocal,false);
			}else if(ConstInstance.useAdwo){
				adViewer = new AdwoViewer((int)ConstInstance.operatorChannel,(int)ConstInstance.buildLocal,false);
			}else if(ConstInstance.useUmeng){
				adViewer = new UmengViewer((int)ConstInstance.operatorChannel,(int)ConstInstance.buildLocal,false);
			}else if(ConstInstance.useDianJinOfferBanner){
				adViewer = new DianJinViewer();
			}
		}
		if(adViewer != null){
			if(ConstInstance.useAdMob){
				(adViewer as AdMobViewer).setupAds((bool)isShow,49,ConstInstance.showAdMobDebug);
			}else if(ConstInstance.useAdwo){
				(adViewer as AdwoViewer).setupAds((bool)isShow,49,ConstInstance.showAdMobDebug);
			}else if(ConstInstance.useUmeng){
				(adViewer as UmengViewer).setupAds((bool)isShow,49,ConstInstance.showAdMobDebug);
			}else if(ConstInstance.useDianJinOfferBanner){
				(adViewer as DianJinViewer).setupAds((bool)isShow,49,ConstInstance.showAdMobDebug);
			}
		}
	}
	
	public virtual void Reset(){
		lastFingerId = -1;
	}
	
	/// <summary>
	/// The scene-changing handlers set isPause, so after leaving, a back press can't start a second
	/// scene load.
	/// </summary>
	public virtual void Update () {
		if(isPause){
			return ;
		}
		
		if(Utility.onBack_check()){
			openLevelSelect();
		}
	}
	
	/// <summary>
	/// Must run once per finished level: it credits cash and rewrites args[0], args[5] and args[6],
	/// so a second call would pay out again from overwritten input.
	/// </summary>
	public virtual void updateResults(int[] args,bool isDead){
		
		ConstInstance.refreshFlashedComboKill();		
		
		StageNameText.text = ConstInstance.mainLevelSelectIndex + "-" + (ConstInstance.subLevelSelectIndex + 1);
		
		switch(ConstInstance.gameMode){
		case GameMode.Campaign:
			
			break;
		case GameMode.Assault:

			break;
		case GameMode.Survival:

			break;

		case GameMode.Hostage:
			ArgText[1].spriteName = "result_font_hostages saved";
			ArgText[1].MakePixelPerfect();
			break;
		case GameMode.VIP:
			ArgText[1].spriteName = "result_font_vip hp";
			ArgText[1].MakePixelPerfect();
			break;
		case GameMode.Boss:
			ArgText[1].spriteName = "result_font_time";
			ArgText[1].MakePixelPerfect();
			break;
		// Hunting reuses row 4 for its own values from args[8] and args[9] and hides row 5
		// completely.
		case GameMode.Hunting:
			ArgText[1].spriteName = "result_font_prey";
			ArgText[1].MakePixelPerfect();
			ArgText[4].spriteName = "result_font_civillian dead";
			ArgText[4].MakePixelPerfect();
			ArgText[5].gameObject.SetActive(false);
			Value1Text[5].gameObject.SetActive(false);
			Value2Text[5].gameObject.SetActive(false);
			break;
		}
		
		// Per-level weights, indexed by main then sub level; only slots 4 to 7 are read below.
		// This local hides the field of the same name.
		int[] ScoreWeight = LevelData.EvaluateScore[
				ConstInstance.mainLevelSelectIndex][ConstInstance.subLevelSelectIndex];
		int Score = 0;
		int scoreTmp = 0;
		Value2Text[1].text = "" + args[2];
		// Row 1: Hunting, Hostage, VIP and Boss score args[2] times weight 4; every other mode
		// takes args[5] as the score directly.
		scoreTmp = ConstInstance.gameMode != GameMode.Hunting && ConstInstance.gameMode != GameMode.Hostage && ConstInstance.gameMode != GameMode.VIP && ConstInstance.gameMode != GameMode.Boss ? args[5] : args[2] * ScoreWeight[4];
		Score += scoreTmp;
		Value1Text[1].text = "" + scoreTmp;
			// Row 2 is args[1] as a percentage of args[4], or 0 when args[4] is not positive; e.g.
			// 30 of 40 gives 75% and a score of 75 times weight 5.
			int HitRateInt = args[4] <= 0 ? 0 : Mathf.RoundToInt((float)(args[1]*100 / args[4]));
			Value2Text[2].text = HitRateInt + "%";
		    scoreTmp = (int)(HitRateInt * ScoreWeight[5]);
		    Score += scoreTmp;
			Value1Text[2].text = "" + scoreTmp;
		
		Value2Text[3].text = "" + args[4];
		scoreTmp = args[4] * ScoreWeight[6];
		Score += scoreTmp;
		Value1Text[3].text = "" + scoreTmp;
		
		// Outside Hunting, row 4 caps args[0] at 100 for scoring and marks the overflow: 150 shows
		// "150+" but scores 100 times weight 7.
		Value2Text[4].text = "" + (ConstInstance.gameMode == GameMode.Hunting ? "" + args[8] : (args[0] <= 100 ? "" + args[0] : args[0]+"+"));
		scoreTmp = ConstInstance.gameMode == GameMode.Hunting ? args[9] : (args[0] <= 100 ? args[0]:100) * ScoreWeight[7];
		Score += scoreTmp;
		Value1Text[4].text = "" + scoreTmp;
		
		if(ConstInstance.gameMode != GameMode.Hunting){
			Value2Text[5].text = "" + args[8];
			scoreTmp = args[9];
	    	Score += scoreTmp;
			Value1Text[5].text = "" + scoreTmp;
		}
		
		Value1Text[7].text = "" + Score;
		
		currentLevel = ConstInstance.getCurrentLevel();
		int Star = 0;
		
		Star = isDead ? 0 : ConstInstance.updateEvaluateLevel(Score);
		for(int i = 0;i < 3;i++){
			Stars[i].gameObject.SetActive(Star > i);
			Stars[i].spriteName = Star > i ? "result_star_light" : "result_star_dark";
		}
		
		
		// A zero-star run submits 0 rather than its score; the label shows the value
		// updateBestScore returns.
		Value1Text[6].text = "" + ConstInstance.updateBestScore(Star <= 0 ? 0 : Score);
		
		Value2Text[0].text = "" + args[6];
				
		// The bonus grows linearly with stars: with a coefficient of 50, two stars pay 100, and
		// TotalCash adds args[6] to it.
		int Paid = Star * ConstInstance.getEvaluateCoefficient();
		Value3Text[0].text = "" + Paid;
		
		int TotalCash = args[6] + Paid;
		
		Value1Text[0].text = "" + TotalCash;
		
		// Progress, and with it isStageChanged, only moves on a survived run; unlockPop slot 3
		// equal to 1 marks a stage change.
		if(!isDead){
			unlockPop = ConstInstance.updateLevelProgress();
			isStageChanged = unlockPop[3] == 1;
		}
		
		// Play Next is enabled only when a non-zero next level exists and this build allows its
		// main index; isShowNextLevel is only ever set true here.
		Vector2 nextLevel = ConstInstance.getNextLevel();
		if(nextLevel != Vector2.zero && ConstInstance.VersionLevelCheck((int)nextLevel.x)){
			PlayNextButton.isEnabled = true;
			isShowNextLevel = true;
		}else{
			PlayNextButton.isEnabled = false;
			PlayNextButton.UpdateColor(false,true);
		}
		
		bool IsBuyPlz = ConstInstance.updateEquipmentInfo();
		BuyAmmoButton.isEnabled = IsBuyPlz;
		if(!IsBuyPlz){
			BuyAmmoButton.UpdateColor(false,true);
		}
		
		ConstInstance.playerInfo.getEquipmentInfo();

		ConstInstance.updatePlayerCash(TotalCash);
		
		// The array is shared with the caller, so these writes hand back whole seconds since scene
		// load, 1 or 0 for survived or dead, and the cash credited.
		int totalTime = (int)Time.timeSinceLevelLoad;
		
		args[0] = totalTime;
		args[5] = isDead ? 0 : 1;
		args[6] = TotalCash;
		
		// Survived runs decrement currentPassingCount and store rating data; the save file is
		// written in every case.
		if(!isDead){
			ConstInstance.currentPassingCount --;
			ConstInstance.storeData(StoreDataType.Rating,true);
		}
			ConstInstance.writeFile();
	}
	
	public virtual void checkUnlockPopUp(){
		isShowUnlockPop = false;
	}
	
	public virtual void checkRatingPopUp(){
	}
	
	public virtual void resetHandler(){
		Reset();
		showAD(false);
		gameControl.reset();
	}

	
	public virtual void OnClickRetry(GameObject gameObject){
		ConstInstance.PlaySound(0);
		if(Debug.isDebugBuild){
		Debug.Log("GameResultHandler OnClickRetry");
		}
		isPause = true;
		resetHandler();
		Application.LoadLevel(Application.loadedLevelName);
	}
	
	public virtual void OnClickPlay(GameObject gameObject){
		ConstInstance.PlaySound(0);
		if(Debug.isDebugBuild){
		Debug.Log("GameResultHandler OnClickPlay");
		}
		isPause = true;
		resetHandler();
		ConstInstance.setLevelIndex(ConstInstance.getNextLevel());
		if(Debug.isDebugBuild){
		Debug.Log("GameResultHandler mainIndex=" + ConstInstance.mainLevelSelectIndex + 
				",subIndex=" + ConstInstance.subLevelSelectIndex);
		}
	// A next level in the same scene is reloaded directly; a different scene goes through the fade
	// loader.
	if(LevelResourceLoader.getLevelName() != Application.loadedLevelName){
		ConstInstance.instance.levelLoadFade.FadeAndLoadLevel(LevelResourceLoader.getLevelName());
	}else{
		Application.LoadLevel(Application.loadedLevelName);
	}
	}
	
	public virtual void openLevelSelect(GameObject gameObject){
		ConstInstance.PlaySound(1);
		if(Debug.isDebugBuild){
		Debug.Log("GameResultHandler openLevelSelect");
		}
		openLevelSelect();
	}
	
	public virtual void openLevelSelect(){
		showAD(false);
		
		isPause = true;
		resetHandler();
		ConstInstance.instance.levelLoadFade.FadeAndLoadLevel("GameLevelSelect");
	}
	
	/// <summary>
	/// Stays in the scene: hides the results panel but keeps the ad shown, then opens the in-game
	/// store panel.
	/// </summary>
	public virtual void OnClickBuy(GameObject gameObject){
		ConstInstance.PlaySound(0);
		if(Debug.isDebugBuild){
		Debug.Log("GameResultHandler OnClickBuy");
		}
		Reset();
		showGameResult(false,true);
		gameStoreHandler.showGameStore(true);
	}
	
	public virtual void openStore(GameObject gameObject){
		ConstInstance.PlaySound(0);
		if(Debug.isDebugBuild){
		Debug.Log("GameResultHandler openStore");
		}
		openStore();
	}
	
	public virtual void openStore(){
		showAD(false);
		
		isPause = true;
		resetHandler();
		ConstInstance.openStorefromGame = true;
		ConstInstance.instance.levelLoadFade.FadeAndLoadLevel("GunShop");
	}
	
	public virtual void updateNewGUITexture(){
		// Alert 1 shows if any of the first four gun reminder flags is set; slot 0 of the same
		// array is then reused for the bullet reminder that drives alert 0.
		bool[] isShowGuns = ConstInstance.getGunRemindState();
		if(Alerts[1] != null){
			Alerts[1].gameObject.SetActive(isShowGuns[0] || isShowGuns[1] || isShowGuns[2] || isShowGuns[3]);
		}else if(Debug.isDebugBuild){
			Debug.LogError("Alerts is Empty!");
		}
		isShowGuns[0] = ConstInstance.checkBuyBulletRemind();
		if(Alerts[0] != null){
			Alerts[0].gameObject.SetActive(isShowGuns[0]);
		}else if(Debug.isDebugBuild){
			Debug.LogError("Alerts is Empty!");
		}
	}
	
	public virtual void Main() {
	}
	
}
