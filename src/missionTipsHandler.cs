/*
 * Shows the pre-level mission briefing: stage number, map and mode, the success and failure
 * conditions with the level's numbers filled in, and a random loading tip. showMissionTips builds
 * the text only when showing. While game control reports the tip as showing, Update waits for a
 * back press or any touch and blinks the continue sprite meanwhile. doContinue hides the panel and
 * sets isPause, which stops Update for good.
 */
using UnityEngine;
using System;
using Paladin.Util;


[Serializable]
public class MissionTipsHandler : MonoBehaviour{
	
	public UILabel StageText;
	public UILabel gameModeText;
	public UILabel successFailText;
	public UILabel tipsText;
	
	public Color hightlightColor;
	
	public UISprite continueSprite;
	public float continueFlashTime = 1.0f;
	private float continuePassTime;
	
	public UIPanel uiPanel;
	
	public GameControl gameControl;
	
	public HexConverter hexConverter;
	
	private bool isPause;
	[HideInInspector]
	public bool isShow;
	
	public virtual void Start(){
		
	}
	
	public virtual void showMissionTips(bool _isShow){
		isShow = _isShow;
		uiPanel.gameObject.SetActive(isShow);
		if(isShow){
			setMissionTips();
		}
	}
	
	public virtual void setMissionTips(){
		// Headings are wrapped in NGUI color markup, the hex code opening and [-] closing, so they
		// draw in hightlightColor.
		string hightlight = hexConverter.RGBToHex(hightlightColor);
		// Text tables are indexed by buildLocal first; the sub level is shown one-based, as in
		// "2-1" for main 2, sub 0.
		StageText.text = "[" + hightlight + "]" + LevelData.Mission_Prefix_Text[(int)ConstInstance.buildLocal][0] + " " + ConstInstance.mainLevelSelectIndex + "-" + (ConstInstance.subLevelSelectIndex + 1) + "[-]";
		gameModeText.text = "[" + hightlight + "]" + LevelResourceLoader.getLevelMapName() + "-" + LevelData.GameMode_Mission_Text[(int)ConstInstance.buildLocal][0][(int)ConstInstance.gameMode] + "[-]";
		successFailText.pivot = UIWidget.Pivot.Center;
		successFailText.text = "[" + hightlight + "]" + LevelData.Mission_Prefix_Text[(int)ConstInstance.buildLocal][1] + "[-]" + getMissionSuccessText() + "\n" + "[" + hightlight + "]" + LevelData.Mission_Prefix_Text[(int)ConstInstance.buildLocal][2] + "[-]" + getMissionFailText();
        successFailText.pivot = UIWidget.Pivot.Left;
        tipsText.pivot = UIWidget.Pivot.Center;
		tipsText.text = getLoadingTip();
        tipsText.pivot = UIWidget.Pivot.Left;
	}
	
	public virtual void Update(){
		if(isPause){
			return ;
		}
		if(gameControl.isShowMissionTip()){
			if(Utility.onBack_check()){
                doContinue();
			}else{
				if(Input.touchCount != 0){
	                doContinue();
				}
				continuePassTime += Time.deltaTime;
				// With the default of 1 second, the sprite is on for one second and off the next;
				// the timer restarts on each flip.
				if(continuePassTime >= continueFlashTime){
					continueSprite.gameObject.SetActive(!continueSprite.gameObject.activeInHierarchy);
					continuePassTime = 0;
				}
			}
		}
	}
	
	public virtual void doContinue(){
		isPause = true;
		showMissionTips(false);
	}
	
	public virtual string getLoadingTip(){
		// Loading_Tips_Priority holds rising cut-offs over 0 to 99: the first cut-off above the
		// roll picks the tip group, e.g. cut-offs 60, 90, 100 and a roll of 75 pick group 1. A tip
		// is then drawn uniformly from that group.
		int rand = UnityEngine.Random.Range(0,100);
		int i = 0;
		for(; i < LevelData.Loading_Tips_Priority.Length;i++){
			if(rand < LevelData.Loading_Tips_Priority[i]){
				break;
			}
		}
		int j = UnityEngine.Random.Range(0,LevelData.Loading_Tips[(int)ConstInstance.buildLocal][i].Length);
		return LevelData.Loading_Tips[(int)ConstInstance.buildLocal][i][j];
	}
	
	public virtual string getMissionSuccessText(){
		string SuccessText = LevelData.GameMode_Mission_Text[(int)ConstInstance.buildLocal][1][(int)ConstInstance.gameMode];
		int[] tmp = gameControl.getLevelData();
		switch(ConstInstance.gameMode){
		case GameMode.Campaign:
		case GameMode.Survival:
		case GameMode.Hostage:
		case GameMode.VIP:
		case GameMode.Boss:
		case GameMode.Assault:
			// Most modes fill placeholder ##1 from slot 2 of the level data; Hunting also fills
			// ##2 from slot 3, and training and target modes keep the text as written.
			SuccessText = SuccessText.Replace("##1","" + tmp[2]);
			break;
		case GameMode.Hunting:
			SuccessText = SuccessText.Replace("##1","" + tmp[2]);
			SuccessText = SuccessText.Replace("##2","" + tmp[3]);
			break;
		case GameMode.Training:
		case GameMode.FixTarget:
		case GameMode.MovingTarget:
		case GameMode.Barrel:
		case GameMode.Bottle:
			break;
		}
		return SuccessText;
	}
	
	public virtual string getMissionFailText(){
		string FailText = LevelData.GameMode_Mission_Text[(int)ConstInstance.buildLocal][2][(int)ConstInstance.gameMode];
		int[] tmp = gameControl.getLevelData();
		switch(ConstInstance.gameMode){
		case GameMode.Hostage:
			// Only Hostage fills a failure placeholder, with slot 3 of the level data.
			FailText = FailText.Replace("##1","" + tmp[3]);
			break;
		case GameMode.Campaign:
		case GameMode.Survival:
		case GameMode.VIP:
		case GameMode.Boss:
		case GameMode.Assault:
		case GameMode.Hunting:
		case GameMode.Training:
		case GameMode.FixTarget:
		case GameMode.MovingTarget:
		case GameMode.Barrel:
		case GameMode.Bottle:
			break;
		}
		return FailText;
	}
	
	public virtual void Main() {
	}
	
}
