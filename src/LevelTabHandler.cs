	/*
	 * Builds a horizontal row of level tabs from a prefab, one per entry in the first row of
	 * ConstInstance.MainLevelData, and keeps one tab focused. Start lays out the tabs, marks locks
	 * and caches each tab's sprites. It then focuses the tab saved in
	 * ConstInstance.mainLevelSelectIndex through OnClickTab, which raises that tab, swaps sprites,
	 * shows the lock tip and sets the play button. OnClickPlay checks canPlay before LoadLevel
	 * writes the main and sub level indices to ConstInstance and fades into the level.
	 */
	using UnityEngine;
	
	[System.Serializable]
	
	public class LevelTabHandler : MonoBehaviour {
		
		public UIDraggableCamera viewCamera;
		
		public GameObject LevelTabPrefab;
		public GameObject LevelTabRoot;
		public UIButton arrowLeft;
		public UIButton arrowRight;
		public UIButton playButton;
		public GameObject levelLockTip;
		public UISprite levelLockText;
		
		public int OnFocusDepth = 4;
		public int OffFocusDepth = 1;
		public float OnFocusShift = 4;

		public SubLevelHandler subLevelHandler;
		
		public GameLevelSelectMain gameLevelSelectMain;
		
		public float item_width = 167;
		private int item_column;
		
		
		private string TabNormalSpriteName="level_";
		private string TabFocusSpritePrefix="f";		
		
		private GameObject[] Tabs;
		private UISprite[] TabSprite;	
		private UISprite[] TabLocked;
		private float yPos;
		private int tabIndex=1;
		private int itemIndex;
		
		/// <summary>
		/// Lock tip sprite for each main level, indexed by tab index; it covers indices 0 to 8.
		/// </summary>
		private string[] MainLevelLockSprite = {"unlock_010","unlock_010","unlock_010","unlock_025", "unlock_050","unlock_080","unlock_120","unlock_150","unlock_180"};		
		
		public virtual void Start () {
			tabIndex = ConstInstance.mainLevelSelectIndex;
						
			// Counts how many whole tabs fit across the screen. For example, a 1280-pixel screen
			// gives floor(1280 / 167) = 7, so the right arrow starts visible only when there are
			// more than 7 tabs.
			item_column = Mathf.FloorToInt(Screen.width / item_width);
			
			arrowRight.gameObject.SetActive(((ConstInstance.MainLevelData[0].Length > item_column)));
			
			// The left arrow starts hidden; after that, TabArrowHandler updates both arrows on
			// drag and scroll.
			arrowLeft.gameObject.SetActive((false));
						
			Tabs = new GameObject[ConstInstance.MainLevelData[0].Length];
			TabSprite = new UISprite[Tabs.Length];			
			TabLocked = new UISprite[Tabs.Length];
			
			GameObject tmpGO = null;
			LevelTab levelTab = null;
			
			for(var i=0;i<Tabs.Length;i++){
				
				tmpGO = GameObject.Instantiate(LevelTabPrefab) as GameObject;
				tmpGO.name = "Level_"+(i+1);
				tmpGO.transform.parent = LevelTabRoot.transform;
				tmpGO.transform.localPosition = Vector3.zero;
				tmpGO.transform.localScale = Vector3.one;
				
				// Tab i is placed at i * item_width; for example, tab 3 sits at x = 501.
				var x = i * item_width;			
				var position = tmpGO.transform.localPosition;
			    position.x = x;
			    tmpGO.transform.localPosition = position;
				
				levelTab = tmpGO.GetComponent(typeof(LevelTab)) as LevelTab;
				
				// add drag camera
				levelTab.setViewCamera(viewCamera);
				
				// set button target message
				levelTab.setButtonMessageTarget(this.gameObject);
				
				// add message target
				levelTab.addButtonMessageTarget(subLevelHandler.gameObject, "OnClickTab");
				
				//設定每個按鈕的左右箭頭
				levelTab.setDragTarget(viewCamera, arrowLeft, arrowRight);
				
				// set lock status
				levelTab.setTabLocked((ConstInstance.MainLevelData[0][i] == 0 || !ConstInstance.VersionLevelCheck(i))?true:false);
				
				levelTab.setTabIndex(i);
				
				Tabs[i] = tmpGO;
				
				TabSprite[i] = levelTab.getSprite();
				TabLocked[i] = levelTab.getLocked();
								
				// set origin position
				setTabSprite(i, false);				
			}//for
			
			// Baseline y for setTabDepth, taken from the first tab because all tabs share it.
			yPos = Tabs[0].transform.localPosition.y;	
			
			// The restored index must lie inside Tabs.
			OnClickTab(Tabs[tabIndex]);	
		}
		
		public virtual void OnDestroy () {
			// save info
			ConstInstance.mainLevelSelectIndex = tabIndex;
		}
			
		public virtual int getTabIndex(){
			return tabIndex;
		}
		
		public virtual int getItemIndex(){
			return itemIndex;
		}
		
		
		public virtual string getLevelSpriteName(int index, bool focus){
			// Index 3 with focus gives "level_03f"; without focus it gives "level_03".
			return TabNormalSpriteName+string.Format("{0:00}",index) + ((!focus)?string.Empty:TabFocusSpritePrefix);
		}
				
		// * click tab event *
		public virtual void OnClickTab(GameObject gameObject){
			if(Debug.isDebugBuild)
				Debug.Log("LevelTabHandler OnClickTab");
			
			LevelTab levelTab = null;
			
			// Walks every tab so the clicked one gains focus and the rest are reset. If gameObject
			// matches no tab, all tabs lose focus and tabIndex keeps its value.
			for(var i=0;i<Tabs.Length;i++){
				if( gameObject == Tabs[i] ){
					getFocus(i);
					setTabSprite(i, true);
					tabIndex = i;
					levelTab = gameObject.GetComponent(typeof(LevelTab)) as LevelTab;
					
					levelLockTip.SetActive(levelTab.getTabLocked());
					
					if(levelTab.getTabLocked())
						levelLockText.spriteName = MainLevelLockSprite[i];
					
					// The button reflects only the main tab lock; OnClickPlay still calls canPlay,
					// which also checks the sub level.
					playButton.isEnabled = !levelTab.getTabLocked();

				}
				else{
					lostFocus(i);						
					setTabSprite(i, false);						
				}				
			}
		}
		
		
		public virtual void OnClickPlay(GameObject gameObject){
			if(Debug.isDebugBuild)
				Debug.Log("LevelTabHandler OnClickPlay");
			
			if(canPlay()){
				ConstInstance.PlaySound(0);
				AudioAmountManager.StopMusic();
				LoadLevel();
			}
			else
				ConstInstance.PlaySound(2);
		}
		
		/// <summary>
		/// Runs three checks, each only if the previous one passed: the version check, the main
		/// level value equal to 1, and the first value of the selected sub level's campaign data
		/// equal to 1.
		/// </summary>
		public virtual bool canPlay(){
			var _lock1 = ConstInstance.VersionLevelCheck(tabIndex);
			
			if(_lock1)
				_lock1 = ConstInstance.MainLevelData[0][tabIndex] == 1;
			
			if(_lock1)
				_lock1 = ConstInstance.CampaignLevelData[tabIndex][subLevelHandler.getSubLevelIndex()][0] == 1;
		
			return _lock1;
		}

		
		public virtual void LoadLevel() {
			
			gameLevelSelectMain.showAD(false);
			
			ConstInstance.mainLevelSelectIndex = tabIndex;
			ConstInstance.subLevelSelectIndex = subLevelHandler.getSubLevelIndex();
			
			// For tab 0, the try slots are reset to the player's current equipment and
			// openTrainingfromStore is cleared; TrainingGamePauseHandler reads that flag when the
			// player exits.
			if( tabIndex == 0 )
			{
				ConstInstance.GunShopTryTabIndex = 0;
				ConstInstance.GunShopTryItemIndex[0] = ConstInstance.playerInfo.EquipmentIndex[0];
				ConstInstance.GunShopTryItemIndex[1] = ConstInstance.playerInfo.EquipmentIndex[1];
				ConstInstance.openTrainingfromStore = false;
			}			
			
			if(Debug.isDebugBuild)
				Debug.Log("LevelTabHandler LoadLevel() main = "+ConstInstance.mainLevelSelectIndex+",sub = "+ConstInstance.subLevelSelectIndex);
			
			ConstInstance.instance.levelLoadFade.FadeAndLoadLevel(LevelResourceLoader.getLevelName());
		}		
		
		public virtual void getFocus(int index){
			setTabDepth(index, OnFocusDepth, OnFocusShift);
		}
		
		public virtual void lostFocus(int index){
			setTabDepth(index, OffFocusDepth, 0);
		}
		
		public virtual void setTabDepth (int index,int depth,float shift) {
			// Positions the tab relative to yPos, so raising the focused tab by OnFocusShift and
			// restoring the others never adds up over repeated clicks.
			float fixshift = yPos + shift;
			var position = Tabs[index].transform.localPosition;
			position.y = fixshift;
			Tabs[index].transform.localPosition = position;
			TabSprite[index].depth = depth;
			// The lock overlay gets one depth above the tab sprite so it draws on top.
			TabLocked[index].depth = depth+1;
		}
		
		public virtual void setTabSprite(int index, bool onFocus){
			
			TabSprite[index].spriteName = getLevelSpriteName(index, onFocus);
			TabLocked[index].spriteName = (!onFocus)?"level_locked":"level_locked_f";
			
		}					
		
		public virtual void OnSpringFinished (SpringPosition spring) {
			if(Debug.isDebugBuild)
				Debug.Log("LevelTabHandler OnSpringFinished() spring.target = "+spring.target);
		}
	
	}
