/*
 * Runs the ammo store panel shown between levels. showGameStore fills up to three GunShopSubInfo
 * rows from the player's equipped slots and hides the rest, and OnClickBuyAmmo charges the player
 * after a row refills itself. Every way out of the store (back button, hardware back, play, free
 * ammo) first saves equipment and player info through storeData. isPause is set when a leave
 * action starts, so Update stops reacting to back input, and only showGameStore(true) clears it.
 */
using UnityEngine;
using UnityScript.Lang;
using Paladin.Util;

[System.Serializable]
public class GameStoreHandler : MonoBehaviour
{
	/// <summary>
	/// Rows are filled in order by showGameStore, one per equipment slot with a nonzero item cost,
	/// so this array needs at least three entries.
	/// </summary>
	public GunShopSubInfo[] GameStoreScripts = new GunShopSubInfo[3];
	public UIButton nextButton;	//下一步按鍵
	public UILabel board_Cash;			//現金層
	public UIButton freeAmmoButton;
	
	public UIPanel storePanel;
	public GameControl gameControl;
	public GameResultHandler gameResultHandler; 

	private PlayerInfo playerInfo;			
	private int currentCash;

	private bool isPause = false;
	
	public virtual void Awake ()
	{
		playerInfo = ConstInstance.getPlayerInfo();
	}

	public virtual void Start ()
	{
		updateCash();
		// The free ammo button is shown only when the IAP store is enabled and the player's
		// freeBullet flag is false.
		if(ConstInstance.useIAPStore)
			freeAmmoButton.gameObject.SetActive(!ConstInstance.playerInfo.freeBullet);
		else
			freeAmmoButton.gameObject.SetActive(false);
	}

	public virtual void showGameStore(bool isShow)
	{
		const bool IS_SHOW = true;
		storePanel.gameObject.SetActive(isShow);

		int count = 0;
		int i = 0;
        if( isShow)
		{
			//若玩家已有裝備
			for(i = 0; i < 3 ; i++)
			{
				if(playerInfo.EquipmentIndex[i] != -1)
				{
					// The cost comes from the equipment ID that ConstInstance resolves for slot i,
					// and zero-cost items get no row.
					int itemCost = UnityBuiltins.parseInt(LevelData.ItemFullData[i][ConstInstance.getLevelDataEquipmentID(i)][LevelData.ITEM_SUBITEM_COST]);
					if(itemCost != 0)
					{	
						GameStoreScripts[count].setLayout( i, playerInfo.EquipmentIndex[i]);
						count++;
					}
				}
			}	

			//Hide the left panel
			for( ; count < GameStoreScripts.Length ; count++ )
			{
				GameStoreScripts[ count ].gameObject.SetActive(false);
			}
        }

		if( isShow == IS_SHOW)
			isPause = false;
	}
	
	public virtual void handleBack()
	{
        // Saves first, then shows the result screen, then hides the store.
        storeData();
		gameResultHandler.showGameResult(true);
		showGameStore(false);
	}	
	
	public virtual void Update()
	{
		if(isPause)
			return;

		//Platform independently back button input
        if (Utility.onBack_check())
		{
            handleBack();		
        }
	}

	public virtual void updateCash()
	{
		currentCash = ConstInstance.getPlayerCash();
		board_Cash.text = "" + currentCash;
		// The cash label turns red only when cash is exactly zero.
		board_Cash.color = (currentCash != 0)? Color.white :Color.red;		
	}
	
	public virtual void storeData()
	{
		ConstInstance.storeData(StoreDataType.Equipments, true);
		ConstInstance.storeData(StoreDataType.PlayerInfo, true);
		ConstInstance.writeFile();
	}
	
	public virtual void OnClickPlay( GameObject gameObject )
	{
		ConstInstance.PlaySound(0);
		if(Debug.isDebugBuild )
			Debug.Log("GameStoreHandler OnClickPlay");

		// Blocks Update's back handling while the scene reloads.
		isPause = true;

		//reset the gameResultHandler manual
		gameResultHandler.showAD(false);		
		gameControl.reset();//reset and resume the game time

		storeData();
				
		// Moves to the next level only if the result screen offered it. Otherwise the current
		// level index is played again.
		if(gameResultHandler.isShowNextLevel)
		{
			ConstInstance.setLevelIndex(ConstInstance.getNextLevel());
		}
		
		if(Debug.isDebugBuild )
			Debug.Log("GameStoreHandler mainIndex="+ ConstInstance.mainLevelSelectIndex +",subIndex="+ ConstInstance.subLevelSelectIndex );
		//Load next level		
		if(LevelResourceLoader.getLevelName() != Application.loadedLevelName)
		{
			ConstInstance.instance.levelLoadFade.FadeAndLoadLevel(LevelResourceLoader.getLevelName());
		}
		else
		{
			Application.LoadLevel(Application.loadedLevelName);
		}
	}
	
	public virtual void OnClikBack( GameObject gameObject )
	{
		ConstInstance.PlaySound(1);

		isPause = true;
		handleBack();
	}

	public virtual void OnClickBuyAmmo( GameObject gameObject )
	{
		ConstInstance.PlaySound(0);
		if(Debug.isDebugBuild )
			Debug.Log("GameShopSubInfo OnClickBuyAmmo");
		// The clicked buy button's parent object carries the row component.
		GunShopSubInfo gunShopSubInfo = gameObject.transform.parent.gameObject.GetComponent(typeof(GunShopSubInfo)) as GunShopSubInfo;
		if( ConstInstance.getPlayerCash() >= gunShopSubInfo.getAmmoCost())
		{
			// doBuyAmmo does not change the row's ammoBuyCost, so getAmmoCost below still returns
			// the price just checked. setPlayerCash is passed the negated price as a change in
			// cash.
			gunShopSubInfo.doBuyAmmo();
						
			ConstInstance.setPlayerCash( - gunShopSubInfo.getAmmoCost());
			updateCash();				
		}
	}

	public virtual void OnClickFreeAmmo()
	{
		ConstInstance.PlaySound(0);
		if(Debug.isDebugBuild )
			Debug.Log("GameStoreHandler OnClickFreeAmmo");

		isPause = true;
		
		//reset the gameResultHandler manual
		gameResultHandler.showAD(false);		
		gameControl.reset();//reset and resume the game time
		
		storeData();

		ConstInstance.iapDefaultIdx = 8;
		ConstInstance.instance.levelLoadFade.FadeAndLoadLevel( "IAPStore" );
	}
}//Class(GameStoreHandler) end
