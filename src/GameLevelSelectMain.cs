	/*
	 * Runs the level-select screen. It shows the total star count and, on first use, creates one
	 * ad viewer chosen by whichever ad flag in ConstInstance is set. It hides that ad before
	 * fading to the gun shop or main menu. The back check in Update and the button handlers both
	 * go through the parameterless methods, so the ad is hidden on every exit path.
	 */
	using UnityEngine;
	
	[System.Serializable]
	public class GameLevelSelectMain : MonoBehaviour {
		
		public UILabel totalStar;
		
		private object adViewer;
		
		public virtual void Start(){
			
			totalStar.text = string.Empty+ConstInstance.getAllStageStar();
			
			showAD(true);
		}
		
		public virtual void showAD(bool isShow){
			
			// The viewer is created only once. The flags are tested in a fixed order, so the first
			// enabled network wins; if no flag is set, adViewer stays null and no ads are set up.
			if(adViewer == null){
				if(ConstInstance.useAdMob)
					adViewer = new AdMobViewer((int)ConstInstance.operatorChannel,(int)ConstInstance.buildLocal, false);
					
				else if(ConstInstance.useAdwo)
					adViewer = new AdwoViewer((int)ConstInstance.operatorChannel,(int)ConstInstance.buildLocal, false);
					
				else if(ConstInstance.useUmeng)
					adViewer = new UmengViewer((int)ConstInstance.operatorChannel,(int)ConstInstance.buildLocal, false);
					
				else if(ConstInstance.useDianJinOfferBanner)
					adViewer = new DianJinViewer();				
					
			}

			if(adViewer != null){
				// The same flag order is repeated to cast adViewer back to the type it was built
				// as, so the flags must not change between calls. The value 81 is passed unchanged
				// to every viewer.
				if(ConstInstance.useAdMob)
					(adViewer as AdMobViewer).setupAds(isShow, 81, ConstInstance.showAdMobDebug);
					
				else if(ConstInstance.useAdwo)
					(adViewer as AdwoViewer).setupAds(isShow, 81, ConstInstance.showAdMobDebug);
					
				else if(ConstInstance.useUmeng)
					(adViewer as UmengViewer).setupAds(isShow, 81, ConstInstance.showAdMobDebug);
					
				else if(ConstInstance.useDianJinOfferBanner)
					(adViewer as DianJinViewer).setupAds(isShow, 81, ConstInstance.showAdMobDebug);
			}			
		}
		
		public virtual void Update () {
			if(Paladin.Util.Utility.onBack_check()) {
	            openMainMenu();
	        }
		}
				
		public virtual void openStore(GameObject gameObject){
			
			ConstInstance.PlaySound(0);
			openStore();
		}
		
		public virtual void openStore(){
			
			showAD(false);
			ConstInstance.openStorefromGame = false;
			ConstInstance.instance.levelLoadFade.FadeAndLoadLevel("GunShop");
		}
		
		public virtual void openMainMenu (GameObject gameObject) {
			
			ConstInstance.PlaySound(1);
			openMainMenu();
		}
		
		public virtual void openMainMenu () {
			
			showAD(false);
			ConstInstance.instance.levelLoadFade.FadeAndLoadLevel("MainMenu");
		}
	
	}
