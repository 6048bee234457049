	/*
	 * Pause menu overrides for training. Options opens a smaller option page in place of the pause
	 * menu, and exit returns to the gun shop or to level select depending on
	 * ConstInstance.openTrainingfromStore.
	 */
	using UnityEngine;
	
	[System.Serializable]
	public class TrainingGamePauseHandler : GamePauseHandler {
		
		// * pause event *
		
		
		public override void OnButtonOption (GameObject gameObject) {
			// play sound
			ConstInstance.PlaySound(0);
			
			if(Debug.isDebugBuild){
				Debug.Log("TrainingGamePauseHandler OnButtonOption()");
			}
			
			// close pause menu
			showPauseMenu(false);
			// set option display mode
			optionHandler.setDisplayMode(OptionMode.SmallGamePage1);
			// open option menu	
			optionHandler.showPage(true);
			
		}
		// * exit event *
		
		public override void OnButtonExit (GameObject gameObject) {
			// play sound
			ConstInstance.PlaySound(1);
			
			if(Debug.isDebugBuild){
				Debug.Log("TrainingGamePauseHandler OnButtonExit()");
			}
			// The exit is skipped while a fade load is already running, so a repeated press does
			// not start a second load.
			if( !ConstInstance.isFadeLoadingLevel)
			{
				
				gameControl.showPauseMenu(false);	
				isQuit = true;
				
				ConstInstance.instance.levelLoadFade.FadeAndLoadLevel((ConstInstance.openTrainingfromStore)?"GunShop":"GameLevelSelect");
				
			}
			
		}	
		
	}
