/*
 * Runs the options screen on a working copy of the game settings, then either commits or discards
 * it. InitOption copies ConstInstance.getGameSetting into temp_GameSetting and pushes it into the
 * widgets, and each widget callback writes back by fixed index. Sound and music sliders apply
 * volume at once, so Cancel restores the saved volumes while Accept commits through
 * updateGameSetting. OnButtonBack returns to the page picked by setDisplayMode. A touch gesture
 * can open a debug overlay drawn in OnGUI.
 */
using UnityEngine;
using Paladin.Util;
using PreviewLabs;

[System.Serializable]
public class OptionHandler : MonoBehaviour 
{
	public UIPanel optionPanel;
	public TabHandler tabHandler;
	
	public GameObject prePageObject;
	private object prePageHandler;
	
	public ButtonGroupHandler control_Mode;						//Setting in the game control sensitivity
	public UISlider control_Sensitivity;
	public UISprite control_AntiShake_Label;
	public ButtonGroupHandler control_AntiShake;
	
	public ButtonGroupHandler effect_Level;
	public UISlider effect_Sound;
	public UISlider effect_Music;
	
	public UIInput profile_Name;
	public ButtonGroupHandler profile_Country;
	public ButtonGroupHandler profile_CloudSave;
	
	public UIButton profile_FBLogin;
	public GameObject profile_CloudSaveOBJ;
	public GameObject profile_FacebookOBJ;
	
	/// <summary>
	/// Index map: 0 control mode; 1 sensitivity and 4 anti-shake when the mode is 1, or 6 and 7
	/// otherwise; 2 sound; 3 effect level; 5 music; 8 country; 9 cloud save. Sensitivity and
	/// volumes are stored as 0 to 100.
	/// </summary>
	private int[] temp_GameSetting;
	private string temp_Name;
	public UISprite testBG;
	private bool debugMode;
	/// <summary>
	/// Cleared on enable and set at the end of showPage, so button click sounds stay silent until
	/// the page has been shown.
	/// </summary>
	private bool isCanPlaySound = false;	
	private OptionMode displayMode;

	public OptionHandler()
	{
		displayMode = OptionMode.GamePage;
	}	

	public virtual void Awake () 
	{
		// In development builds the debug overlay is on from the start, without the touch gesture.
		debugMode = ((Debug.isDebugBuild) ? true :false);
	}

	public virtual void Start () 
	{
		profile_CloudSaveOBJ.SetActive(ConstInstance.useCloudSave);
		profile_FacebookOBJ.SetActive(ConstInstance.useFacebook);
	}

	public virtual void OnEnable () 
	{
		isCanPlaySound = false;
	}

	public virtual void  Update () 
	{
		//Platform independently back button input
		if (Utility.onBack_check())
		{
			// The first back press closes the debug overlay if it is open. Otherwise it leaves the
			// options page.
			if(debugMode)
			{
				debugMode = false;			
				testBG.gameObject.SetActive(debugMode);
			}
			else
			{
				OnButtonBack();
			}
		}
		else
		{
			if(!debugMode)
			{
				// While two or more fingers touch the screen, ConstInstance.checkDebugMode is
				// asked every frame whether to open the overlay.
				if(Input.touchCount >= 2)
				{
					debugMode = ConstInstance.checkDebugMode();	
					testBG.gameObject.SetActive(debugMode);
				}
			}
		}
	}
	
	public virtual void setDisplayMode( OptionMode mode )
	{
		displayMode = mode;
		// Picks which component on prePageObject receives control back. The four SmallGamePage
		// modes share the training pause handler, and any other mode leaves prePageHandler
		// unchanged.
		switch(displayMode)
		{	
		case OptionMode.MainPage:
		{
			prePageHandler = prePageObject.GetComponent(typeof(MainMenuHandler)) as MainMenuHandler;	
		}
		break;
		
		case OptionMode.GamePage:
		{
			prePageHandler = prePageObject.GetComponent(typeof(GamePauseHandler)) as GamePauseHandler;
		}
		break;

		case OptionMode.SmallGamePage1:
		case OptionMode.SmallGamePage2:
		case OptionMode.SmallGamePage3:
		case OptionMode.SmallGamePage4:
		{
			prePageHandler = prePageObject.GetComponent(typeof(TrainingGamePauseHandler)) as TrainingGamePauseHandler;
		}
		break;
		}

		if(Debug.isDebugBuild )
			Debug.Log ("prePageHandler="+ prePageHandler);
	}

	public virtual void showPage( bool isShow )
	{
		optionPanel.gameObject.SetActive(isShow);
		if(isShow)
		{
			InitOption();
		}  
		if(isShow)
			testBG.gameObject.SetActive(debugMode);  

		// Set even when hiding the page.
		isCanPlaySound = true;
	}
	
	public virtual void InitOption()
	{
		temp_GameSetting = ConstInstance.getGameSetting();
		control_Mode.setTabIndex(temp_GameSetting[0]);
		updateModeValue();

		effect_Level.setTabIndex(temp_GameSetting[3]);
		// Stored ints map to the slider's 0 to 1 range, e.g. 75 becomes 0.75.
		effect_Sound.sliderValue = (float)temp_GameSetting[2]/100;
		effect_Music.sliderValue = (float)temp_GameSetting[5]/100;
		
		profile_Country.setTabIndex(temp_GameSetting[8]);

		profile_CloudSave.setTabIndex(temp_GameSetting[9]);
	}

	public virtual void OnButtonBack( GameObject gameObject )
	{
		if(isCanPlaySound)
			ConstInstance.PlaySound(1);

		if(Debug.isDebugBuild )
			Debug.Log("OptionHandler OnButtonBack()");
		OnButtonBack();	
	}
	
	public virtual void OnButtonCancel( GameObject gameObject )
	{
		if(isCanPlaySound)
			ConstInstance.PlaySound(1);

		if(Debug.isDebugBuild )
			Debug.Log("OptionHandler OnButtonCancel()");

		// Re-applying the saved volumes undoes the live preview from the sliders. The working copy
		// is simply dropped and reloaded by the next InitOption.
		ConstInstance.setAudioVolume(ConstInstance.getAudioVolume());
		ConstInstance.setMusicVolume(ConstInstance.getMusicVolume());
		OnButtonBack();	
	}
	
	public virtual void OnButtonAccept( GameObject gameObject )
	{
		if(isCanPlaySound)
			ConstInstance.PlaySound(0);

		if(Debug.isDebugBuild )
			Debug.Log("OptionHandler OnButtonAccept()");

		bool checkChangeResource = false;
		// Compared before updateGameSetting, which would make getEffectLevel return the new value.
		if((int)ConstInstance.getEffectLevel() != temp_GameSetting[3])
		{
			checkChangeResource = true;
		}
		ConstInstance.updateGameSetting(temp_GameSetting);	

		if(checkChangeResource)
		{
			// Dynamic resources are reloaded with a suffix chosen by the newly committed effect
			// level.
			ConstInstance.changeDynamicResource((ConstInstance.getEffectLevel() == Effect_Level.High) ? "" : "_low");
		}
		OnButtonBack();		
	}
	
	public virtual void OnButtonBack()
	{
		showPage(false);
		// The cast matches the case set in setDisplayMode, so setDisplayMode must have run before
		// this.
		switch(displayMode)
		{	
		case OptionMode.MainPage:
		{
			(prePageHandler as MainMenuHandler).showPage(true, true);
		}
		break;
		
		case OptionMode.GamePage:
		{
			(prePageHandler as GamePauseHandler).showPauseMenu(true, true);
		}
		break;
	
		case OptionMode.SmallGamePage1:
		case OptionMode.SmallGamePage2:
		case OptionMode.SmallGamePage3:
		case OptionMode.SmallGamePage4:
		{
			(prePageHandler as TrainingGamePauseHandler).showPauseMenu(true, true);
		}
		break;
		}
	}

	public virtual void OnButtonMode( GameObject gameObject )
	{
		if(isCanPlaySound)
			ConstInstance.PlaySound(0);

		if(Debug.isDebugBuild )
			Debug.Log("OptionHandler OnButtonMode()="+ control_Mode.getTabIndex());
		temp_GameSetting[0] = control_Mode.getTabIndex();
		updateModeValue();
	}

	public virtual void OnButtonAntiShake( GameObject gameObject )
	{
		if(Debug.isDebugBuild )
			Debug.Log("OptionHandler OnButtonAntiShake()="+ control_AntiShake.getTabIndex());

		// Anti-shake is kept per control mode: slot 4 for mode 1, slot 7 for any other mode.
		if(temp_GameSetting[0] == 1)
		{	//Setting in the game control sensitivity
			temp_GameSetting[4] = control_AntiShake.getTabIndex();
		}
		else
		{	//Setting in the game control sensitivity
			temp_GameSetting[7] = control_AntiShake.getTabIndex();
		}
	}

	public virtual void updateModeValue()
	{
		if(temp_GameSetting[0] == 1)
		{	//Setting in the game control sensitivity
			control_Sensitivity.sliderValue  = (float)temp_GameSetting[1]/100;
			control_AntiShake.setTabIndex(temp_GameSetting[4]);
			// The same toggle is relabelled as anti-shake or enhance accuracy depending on the
			// mode.
			control_AntiShake_Label.spriteName = "option_font_anti shake";
		}
		else
		{	//Setting in the game control sensitivity
			control_Sensitivity.sliderValue = (float)temp_GameSetting[6]/100;
			control_AntiShake.setTabIndex(temp_GameSetting[7]);
			control_AntiShake_Label.spriteName = "option_font_enhance accuracy";
		}
	}
	
	public virtual void OnSliderSensitivity( float sliderValue )
	{
		// Sliders can fire before InitOption has created the working copy, so their callbacks
		// return early then.
		if(temp_GameSetting == null)
		{
			return ;
		}

		if(Debug.isDebugBuild )
			Debug.Log("OptionHandler OnSliderSensitivity()="+ sliderValue);
		if(temp_GameSetting[0] == 1)
		{	//Setting in the game control sensitivity
			// The cast truncates, e.g. 0.756 becomes 75.
			temp_GameSetting[1]= (int)(sliderValue*100);
		}
		else
		{	//Setting in the game control sensitivity
			temp_GameSetting[6]= (int)(sliderValue*100);
		}
	}

	public virtual void OnButtonEffect( GameObject gameObject )
	{
		if(isCanPlaySound)
			ConstInstance.PlaySound(0);

		if(Debug.isDebugBuild )
			Debug.Log("OptionHandler OnButtonEffect()="+ effect_Level.getTabIndex());
		temp_GameSetting[3]	= effect_Level.getTabIndex();
	}
	
	public virtual void OnSliderSound( float sliderValue )
	{
		if(temp_GameSetting == null)
		{
			return ;
		}

		if(Debug.isDebugBuild )
			Debug.Log("OptionHandler OnSliderSound()="+ sliderValue);
		temp_GameSetting[2] = (int)(sliderValue*100);
		// Applied immediately as a preview; OnButtonCancel restores the saved value.
		ConstInstance.setAudioVolume(temp_GameSetting[2]);
	}
	
	public virtual void OnSliderMusic( float sliderValue )
	{
		if(temp_GameSetting == null)
		{
			return ;
		}

		if(Debug.isDebugBuild )
			Debug.Log("OptionHandler OnSliderMusic()="+ sliderValue);
		temp_GameSetting[5] = (int)(sliderValue*100);
		ConstInstance.setMusicVolume(temp_GameSetting[5]);		
	}
	
	public virtual void OnButtonCountry( GameObject gameObject )
	{
		if(isCanPlaySound)
			ConstInstance.PlaySound(0);

		if(Debug.isDebugBuild )
			Debug.Log("OptionHandler OnButtonCountry()="+ profile_Country.getTabIndex());
		temp_GameSetting[8] = profile_Country.getTabIndex();
	}

	public virtual void OnButtonCloudSave( GameObject gameObject )
	{
		if(isCanPlaySound)
			ConstInstance.PlaySound(0);

		if(Debug.isDebugBuild )
			Debug.Log("OptionHandler OnButtonCloudSave()="+ profile_CloudSave.getTabIndex());
		temp_GameSetting[9] = profile_CloudSave.getTabIndex();
	}

	public virtual void  OnGUI (){
		// Drawn on every GUI event while debugMode is on. These buttons change global state
		// directly, not the working settings copy.
		if(debugMode) {
			GUILayout.Label("[Debug in All Scenes]["+ Application.systemLanguage +"]["+ ConstInstance.bundleVersion +"("+ ConstInstance.bundleVersionCode +")]");
			GUILayout.BeginHorizontal();
			if (GUILayout.Button("Debug: "+ ConstInstance.DebugMode, GUILayout.Height(48))) {	
				ConstInstance.setDebug(!ConstInstance.DebugMode);
			}
			if (GUILayout.Button("Unlock AllMap", GUILayout.Height(48))) {	
				ConstInstance.UnlockAllStage(true);
			}
			if (GUILayout.Button("Lock AllMap", GUILayout.Height(48))) {	
				ConstInstance.UnlockAllStage(false);
			}
			GUILayout.EndHorizontal();

			GUILayout.Label("[ In Game Setting ]");
			GUILayout.BeginHorizontal();
			if (GUILayout.Button("showFPS: "+ ConstInstance.showFPS, GUILayout.Height(48))) {	
				ConstInstance.showFPS = !ConstInstance.showFPS;
				if( ConstInstance.gameControl )
				{
					ConstInstance.gameControl.showTestHUD(ConstInstance.showFPS);
				}
			}
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
			if (GUILayout.Button("UnDead: "+ ConstInstance.unDeadMode, GUILayout.Height(48))) {	
				ConstInstance.unDeadMode = !ConstInstance.unDeadMode;
			}
			if (GUILayout.Button("Reload All Bullets", GUILayout.Height(48))) {	
				// Sets the total of each of the three bullet slots to 999.
				ConstInstance.playerInfo.bulletCurrentTotal[0] = 999;
				ConstInstance.playerInfo.bulletCurrentTotal[1] = 999;
				ConstInstance.playerInfo.bulletCurrentTotal[2] = 999;
			}
			if (GUILayout.Button("Add 100000 Cash", GUILayout.Height(48))) {	
				ConstInstance.setPlayerCash(100000);
			}
			if (GUILayout.Button("Add 100000 Coin", GUILayout.Height(48))) {	
				ConstInstance.setPlayerCoin(100000);
			}
			if (GUILayout.Button("Beta Version: "+ ConstInstance.isBetaVersion, GUILayout.Height(48))) {	
				ConstInstance.isBetaVersion = !ConstInstance.isBetaVersion;
			}
			GUILayout.EndHorizontal();				

			GUILayout.Label("[GCM]");
			GUILayout.BeginHorizontal();
			if (GUILayout.Button("registerGCM", GUILayout.Height(48))) {	
				if(ConstInstance.useGCM)
				{	 
					GCMFacade.Instance.setDebugMode(ConstInstance.DebugMode);
					GCMFacade.Instance.registerGCM();
				}
			}
			if (GUILayout.Button("unRegisterGCM", GUILayout.Height(48))) {	
				if(ConstInstance.useGCM)
				{	
					GCMFacade.Instance.setDebugMode(ConstInstance.DebugMode);
					GCMFacade.Instance.unregisterGCM();
				}
			}
			GUILayout.EndHorizontal();
			
			GUILayout.Label("[Other Setting]");
			GUILayout.BeginHorizontal();
			if (GUILayout.Button("Delete Current Record", GUILayout.Height(48))) {
				PlayerPrefsX.deleteCurrentRecord();
			}
			if (GUILayout.Button("Delete ALL Record", GUILayout.Height(48))) {
				PlayerPrefsX.deleteAllRecord();
			}
			GUILayout.EndHorizontal();
			
			// Closing hides both the overlay and its background until the gesture or a
			// development-build start reopens it.
			if (GUILayout.Button("<< Exit Debug Page >>", GUILayout.Height(48))) {
				debugMode = false;
				testBG.gameObject.SetActive(debugMode);
			}
		}
	}

}//Class(OptionHandler) end
