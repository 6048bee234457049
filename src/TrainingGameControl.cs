/*
 * Runs a shooting-range training level as a per-frame state machine driven by gameStatus, which
 * moves from load through init, run, slow motion and game over to result. Level settings come from
 * one flat int array, and modeTrainingLevelDataIdx selects the block of that array that belongs to
 * the active target kind. setModeTrainingKind activates the matching RangeTarget and then calls
 * InitWaves, which builds hidden template objects and wave rows, and setNextWave, which clones
 * templates into a timed queue. Update releases queued clones into the range and advances waves,
 * while kills and failures pass through updateLeft to count targets down.
 */
using System;
using System.Collections;
using UnityEngine;
using Paladin.Util;

[Serializable]
public class TrainingGameControl : GameControlBase
{				
	/// <summary>
	/// The result value offsets the stage object shown at game over:
	/// AddShowStageLevelObject(1+(int)gameResult), so LEVEL_FAIL shows object 1 and LEVEL_CLEAR
	/// shows object 2.
	/// </summary>
	[Serializable]
	public enum GAME_RESULT
	{
		LEVEL_FAIL = 0,
		LEVEL_CLEAR
	};
	/// <summary>
	/// When either value is not -1, Awake copies it over the selected level index and logs a
	/// warning in debug builds; -1 keeps the selection made elsewhere.
	/// </summary>
	public int            test_mainLevelIndex = -1;
	public int            test_subLevelIndex = -1;		

	//gui data
	public UILabel gui_leftCount;
	public UILabel gui_waveCount;
	public UILabel gui_totalEnemy;		
	public UILabel gui_totalHit;		
	public UILabel gui_totalShot;		
	public UILabel gui_hitRate;		
	public UILabel gui_headShot;		
	//new for training {
	public UISprite[] gui_gameModeTexture1 = new UISprite[7];
	public UILabel[] gui_gameModeText1 = new UILabel[7];
	public UISprite[] gui_gameModeTexture2 = new UISprite[7];
	public UILabel[] gui_gameModeText2 = new UILabel[7];
	//}			
	
	//game data
	protected int[]			current_level_data;	
	/// <summary>
	/// Maps a template index to its target row; column 0 is passed to LoadModelPrefab, column 1 to
	/// setDamageHP and column 4 becomes the move speed.
	/// </summary>
	protected Hashtable		current_level_npcs = new Hashtable();
	protected Hashtable		current_level_waves = new Hashtable();
	/// <summary>
	/// Hidden templates that setNextWave clones; currentDeadObject parallels it and is filled only
	/// when rangeTargetKind is 3.
	/// </summary>
	protected GameObject[]	currentObject;
	protected GameObject[]	currentDeadObject;
	/// <summary>
	/// Clones of the latest wave, destroyed by the next InitWaves.
	/// </summary>
	protected GameObject[]	currentLifeObject;
	protected GameObject[]	currentLifeDeadObject;
	
	protected int 			currentWaveDataStart;
	/// <summary>
	/// Counts waves already spawned; setNextWave reads the row at this index before incrementing
	/// it, so wave 0 is read first.
	/// </summary>
	protected int			currentWaveIndex = 0;
	protected int 			currentWaveTotle = 0;
	
	protected int			generateNpcCount;
	protected int			generateTotalNpcCount;
	protected float			generateNpcTime;
	
	/// <summary>
	/// Targets still to be hit; setNextWave adds each wave's count to whatever remains, and
	/// updateLeft subtracts one per kill or failure.
	/// </summary>
	public int				LeftNpcCount;
	
	protected int			bestHuntingCombo;
	protected int			currentHuntingCombo;
	
	protected int			generateFixPoint_count;
	
	/// <summary>
	/// Grows only while the range waits between waves; a waveLimitTime of -1 disables the time
	/// limit.
	/// </summary>
	protected float 		wavePassTime;
	protected float			waveLimitTime;
	
	//effect
	private Effect_Level effectLevel = Effect_Level.None;
	
	/// <summary>
	/// Real seconds the game over state waits after gameOverTimePass before moving to the result
	/// state.
	/// </summary>
	protected float			gameOverTimePeriod = 3.5f;
	protected int 			gameOverFrameCount;
	protected float			gameOverTimePass;
	
	protected GAME_RESULT   gameResult = GAME_RESULT.LEVEL_FAIL; 
	protected bool          isSlowMotion=false; 
	protected float         slowMotionTime = 5.0f;
	protected float         slowMotionTimeCnt = 0;
	//AI show time data
	protected UnityScript.Lang.Array		timeToShowObj = new UnityScript.Lang.Array();
	
	//目前的hit obj模組
	public RangeTarget[]	rangeTargetScript;
	
	//hit obj種類
	protected int			rangeTargetKind;
	
	/// <summary>
	/// -1 means the kind was chosen at random, so finishing all waves rolls a new kind instead of
	/// repeating the current one.
	/// </summary>
	protected int			trainingMode = -1;
	//fail 
	protected int			objFailValue=0;
	protected int			objFailCnt=0;
	
	protected int modeTrainingLevelDataIdx;
	
	//訓練物管理Script
	public TrainingMain trainingMainScript;

	// Use this for initialization
	public override void Awake()
	{
		useGUILayout = false;
		
		// Game info is reset here so counters from an earlier session start at their reset values
		// before Start or any shot handler reads them.
		playerInfo = ConstInstance.getPlayerInfo();
		playerInfo.resetGameInfo();
		
		if(Debug.isDebugBuild)
			Debug.Log(" TrainingGameControl Awake");
		// Registers this instance as the global game control so other scripts reach it through
		// ConstInstance.
		ConstInstance.gameControl = this;
		
		//目前是否在單獨測試模式?
		if(test_mainLevelIndex != -1)
		{
			ConstInstance.mainLevelSelectIndex = test_mainLevelIndex;
		}
		
		if(test_subLevelIndex != -1)
		{
			ConstInstance.subLevelSelectIndex = test_subLevelIndex;
		}
					
		if(test_mainLevelIndex != -1 || test_subLevelIndex != -1)
		{
			if(Debug.isDebugBuild)
				Debug.LogWarning("[Warring] GameControl 目前在單獨測試模式!!!");
		}		
	}
	public override void Start()
	{
		base.Start();
		if(Debug.isDebugBuild)
			Debug.Log("TrainingGameControl Start()");
		
		inputControl = GetComponent(typeof(InputControl)) as InputControl;
		
		// Awake runs before Start, so any test index override is already applied when the level
		// array is fetched here.
		current_level_data  = LevelData.getLevelData(ConstInstance.mainLevelSelectIndex, ConstInstance.subLevelSelectIndex);
		if(Debug.isDebugBuild)
				Debug.Log("TrainingGameControl ConstInstance.subLevelSelectIndex = "+ConstInstance.subLevelSelectIndex);
		
		ConstInstance.gameMode		= (GameMode)current_level_data[0];
		// In Training mode setModeTrainingKind later replaces this with the +3 value of the chosen
		// kind block.
		waveLimitTime				= (int)current_level_data[3];
		
		current_level_npcs = new Hashtable();
		current_level_waves = new Hashtable();
		// The result panel starts hidden.
		gameResultHandler.showGameResult(false);
		
		resetEffect();
		
		//先檢查設定是否有問題
		if(rangeTargetScript[0]==null && Debug.isDebugBuild)
			Debug.LogError("rangeTargetScript[0] is Empty!");
		
		// Only Training mode opens the weapon panel through trainingMainScript, so only that mode
		// needs it assigned.
		if(ConstInstance.gameMode == GameMode.Training)
		{
			if(trainingMainScript==null && Debug.isDebugBuild)
				Debug.LogError("trainingMainScript is Empty!");
			
		}
		
		FlurryUtil.FlurryPlayGame();
	}
	
	// Update is called once per frame
	public override void Update()
	{
		// The exit key takes priority over every state this frame and opens the pause menu unless
		// the game is already paused.
		if(Utility.onExitDown_check())
		{	
			if(!isPause)
			{
				showPauseMenu(true);
			}
		}
		else if(isDelayPause)
		{
			// A requested delayed unpause is applied on a later frame, and that frame skips the
			// state machine.
			isDelayPause = false;
			setPause(false);
		}
		else
		{
			if(gameStatus == GAME_STATUS_LOAD)
			{
				//設定目前模式
				switch(ConstInstance.gameMode)
				{
				case GameMode.Training:
					setTrainingRandomKind();
					break;
				case GameMode.FixTarget:
					setTrainingKind0();
					break;
				case GameMode.MovingTarget:
					setTrainingKind1();
					break;
				case GameMode.Barrel:
					setTrainingKind2();
					break;
				case GameMode.Bottle:
					setTrainingKind3();
					break;
				}
				
				// The status advances before initData runs; initData only changes anything in
				// Training mode.
				gameStatus = GAME_STATUS_LOAD_DEAD; 
				//順便初始化變數 
				initData();
			}
			else if(gameStatus == GAME_STATUS_LOAD_DEAD)
			{
				//先create npc and player
				gameStatus = GAME_STATUS_INIT;
				// Slot 3 of the level equipment selects the character row; fields 1 and 2 are
				// parsed as integers for createPlayerModel.
				string[] player_data = LevelData.getCharacterData(ConstInstance.getLevelDataEquipmentID(3));
				int[] equipmentId ={ ConstInstance.getLevelDataEquipmentID(0),  ConstInstance.getLevelDataEquipmentID(1), ConstInstance.getLevelDataEquipmentID(2)};
				int[] equipmentIdx ={ ConstInstance.getEquipmentIndex(0),  ConstInstance.getEquipmentIndex(1), ConstInstance.getEquipmentIndex(2)};
				// Training replaces the primary and secondary weapons with the gun shop try items,
				// while slot 2 keeps the level's equipment.
				if(ConstInstance.gameMode == GameMode.Training){
					equipmentId[0]= ConstInstance.getLevelDataEquipmentID(0,ConstInstance.GunShopTryItemIndex[0]);
					equipmentId[1]= ConstInstance.getLevelDataEquipmentID(1,ConstInstance.GunShopTryItemIndex[1]);
					equipmentIdx[0]= ConstInstance.GunShopTryItemIndex[0];
					equipmentIdx[1]= ConstInstance.GunShopTryItemIndex[1];
				}
				createPlayerModel(ConstInstance.getIsTrainigMiniGameMode(), player_data[0], int.Parse(player_data[1]), int.Parse(player_data[2]), 
					equipmentId, equipmentIdx);
				
				// Stage object 0 is the intro; the init state waits until it has been destroyed.
				AddShowStageLevelObject(0);
			}
			else if(gameStatus == GAME_STATUS_INIT)
			{
				// The game only starts once the intro object is gone and the global frame counter
				// has passed 50.
				if(myShowStageLevelObject == null)
				{
					if(isShowStageWord)
					{
						inputControl.ResumeAim();
						isShowStageWord = false;
					}
					
					//等表演物件結束再開始
					if(Time.frameCount > 50)
					{
						inputControl.checkWeaponMode();
						doGameStart();
					}
				}
			}
			else if(gameStatus == GAME_STATUS_RUN)
			{
				// While the range accepts objects, each queued clone's timer advances; a clone
				// whose delay has passed is activated only if setDummyObj accepts it, otherwise it
				// is retried next frame.
				if(rangeTargetScript[rangeTargetKind].canAddObjet())
				{
					//npc enter AI
					int tmpTTSLength = timeToShowObj.length;
					
					// After a RemoveAt the loop still increments i, so the entry that shifts into
					// slot i is skipped this frame. For example, with timeUp 2.3 at 60 fps,
					// release happens after about 138 frames.
					for(int i=0; i<tmpTTSLength; ++i)
					{
						TShowObject tShowObject = (TShowObject)timeToShowObj[i];
	
						tShowObject.timecnt += Time.deltaTime;
	
						if(tShowObject.timecnt > tShowObject.timeUp)
						{
							if(rangeTargetScript[rangeTargetKind].setDummyObj(tShowObject.go) == true)
							{
								tShowObject.go.SetActive(true);
								timeToShowObj.RemoveAt(i);
								tmpTTSLength = timeToShowObj.length;
							}
						}
					}
	
				}
				else if(rangeTargetScript[rangeTargetKind].canInitObject())
				{
					
					switch(ConstInstance.gameMode)
					{
					case GameMode.Training:
						updateGUI();
						break;
					case GameMode.FixTarget:
					case GameMode.MovingTarget:
					case GameMode.Barrel:
					case GameMode.Bottle:
						break;
					}
					
					//wave check
					if(LeftNpcCount <= 0 || (waveLimitTime != -1 && wavePassTime >= waveLimitTime))
					{
						
						//是否有下一波
						if(currentWaveIndex >= current_level_data[modeTrainingLevelDataIdx+2])
						{
							// All waves of the block have been spawned, for example three waves
							// after three setNextWave calls. Training then either rolls a new
							// random kind or resets the index so wave 0 replays; the other modes
							// take no action here.
							switch(ConstInstance.gameMode)
							{
							case GameMode.Training:
								if(ConstInstance.gameMode == GameMode.Training)
								{								                                    
									if(trainingMode == -1)
									{
										setTrainingRandomKind();
									}
									else
									{
										currentWaveIndex = 0;
									}
								}
								break;
							case GameMode.FixTarget:
							case GameMode.MovingTarget:
							case GameMode.Barrel:
							case GameMode.Bottle:
								break;
							}
							
						}
						else
						{
							
							// The range data is set before the wave is queued, and gameStart runs
							// after it so the range starts with the new clones pending.
							rangeTargetScript[rangeTargetKind].setRangeData();	
							setNextWave();
							rangeTargetScript[rangeTargetKind].gameStart();
						}
						
					}
					else
					{
						// With a limit of 30, after 30 seconds in this state the next wave spawns
						// even if targets remain, and the remaining count carries into that wave.
						wavePassTime += Time.deltaTime;
					}
				}
			}
			else if(gameStatus == GAME_STATUS_GAMEOVER)
			{
				// Real time is used because slow motion changes timeScale; the wait also lasts
				// until the result stage object is gone.
				if(Time.realtimeSinceStartup > gameOverTimePass + gameOverTimePeriod)
				{
					if(myShowStageLevelObject == null)//等表演物件結束才算結束
					{
						if(Debug.isDebugBuild)
							Debug.Log(" GameOver !!!");
						gameStatus = GameControlBase.GAME_STATUS_RESULT;
					}
				}
			}
			else if(gameStatus == GameControlBase.GAME_STATUS_RESULT)
			{
				//none
			}
			else if(gameStatus == GAME_STATUS_PAUSE)
			{
			}
			else if(gameStatus == GAME_STATUS_SLOWMOTION)
			{
				// The slow motion state calls doGameOver every frame until its timer ends.
				doGameOver();
			}
		}
	}
	
	//--------------------------------------------------------
	//newData
	//--------------------------------------------------------
	public override void InitWaves()
	{
		int i=0, j=0;
		int targetModelTotle = current_level_data[modeTrainingLevelDataIdx+4];
		
		// Clearing the queue and destroying all previous objects here lets InitWaves run again
		// when the kind changes mid-game.
		timeToShowObj.Clear();			
				
		//initial waveData
		current_level_npcs.Clear();
		current_level_waves.Clear();
		
		//destroy
		if(currentObject!=null)
		{
			for(i=0;i<currentObject.Length;i++)
			if(currentObject[i])
				Destroy(currentObject[i]);
		}
		if(currentDeadObject!=null)
		{
			for(i=0;i<currentDeadObject.Length;i++)
			if(currentDeadObject[i])
				Destroy(currentDeadObject[i]);
		}
		if(currentLifeObject!=null)
		{
			for(i=0;i<currentLifeObject.Length;i++)
			if(currentLifeObject[i])
				Destroy(currentLifeObject[i]);
		}
		if(currentLifeDeadObject!=null)
		{
			for(i=0;i<currentLifeDeadObject.Length;i++)
			if(currentLifeDeadObject[i])
				Destroy(currentLifeDeadObject[i]);
		}
		
		currentWaveIndex = 0;
		
		LeftNpcCount			= 0;
		
		// The range kind is read from the block again, so InitWaves also works when called without
		// setModeTrainingKind.
		rangeTargetKind = current_level_data[modeTrainingLevelDataIdx+1];
                                    
		currentObject = new GameObject[targetModelTotle];
		// Only kind 3 keeps separate dead objects for its targets.
		if(rangeTargetKind == 3)
			currentDeadObject = new GameObject[targetModelTotle];
			
		for(i=0; i< targetModelTotle; ++i)
		{
                int[] data = new int[LevelData.TARGET_NPC_DATA_COL_COUNT];
			for(j=0;j<LevelData.TARGET_NPC_DATA_COL_COUNT;j++)
			{
				// Row i column j sits at offset + START + i*COL + j; with COL 5, row 2 column 1 is
				// START+11.
				data[j] = current_level_data[modeTrainingLevelDataIdx+LevelData.TARGET_NPC_DATA_START + i * LevelData.TARGET_NPC_DATA_COL_COUNT + j];
			}
                
			current_level_npcs.Add(i,data);
			
			// The loaded object acts as a template; its ModelHP is given the row's column 1 value
			// through setDamageHP(0, ...).
			currentObject[i] = LevelData.LoadModelPrefab(data[0]);
			ModelHP mhp = currentObject[i].GetComponent<ModelHP>();
			
			if(mhp)
			{
					
				mhp.setDamageHP(0, data[1]);
				
				if(rangeTargetKind == 3 && mhp.deadObject)
				{
					// The dead object is instantiated once per template and hidden, and
					// setNextWave clones it for each live target.
					currentDeadObject[i] = MonoBehaviour.Instantiate(mhp.deadObject) as GameObject;
					currentDeadObject[i].SetActive(false);
				}
			}
				
			// Templates stay inactive so only their clones ever appear.
			currentObject[i].SetActive(false);
		
		}
		
		//wave初始化
		currentWaveTotle 		= current_level_data[modeTrainingLevelDataIdx+2];
		//波數起始位置
		currentWaveDataStart	= LevelData.getTargetWaveDataStart(current_level_data, modeTrainingLevelDataIdx);
                
		//calculate
		generateTotalNpcCount = 0;
		// Column 1 of each wave row is the spawn count; summed over all waves it gives the total
		// shown in gui_totalEnemy.
		for(i=0; i<currentWaveTotle; ++i)
		{	
                // The array is sized wave count times column count, but only the first
                // TARGET_WAVE_DATA_COL_COUNT entries are filled.
                int[] data = new int[currentWaveTotle * LevelData.TARGET_WAVE_DATA_COL_COUNT];
			for(j=0;j<LevelData.TARGET_WAVE_DATA_COL_COUNT;j++)
			{
				data[j] = current_level_data[currentWaveDataStart + i * LevelData.TARGET_WAVE_DATA_COL_COUNT + j];
				//count npc
				if(j==1)
				{
					generateTotalNpcCount += data[j];
				}
			}
			
			current_level_waves.Add(i,data);
		}
	}
	
	public override void setNextWave()
	{
		int i;
		int timegenerate; 
		
		// Column 0 of the wave row is the upper bound of each clone's random release delay, and
		// column 1 is the number to spawn.
		timegenerate 	= current_level_data[currentWaveDataStart+currentWaveIndex*LevelData.TARGET_WAVE_DATA_COL_COUNT];
		int npcRandomId = 0;
		
		//目前npc生成數量
		generateNpcCount = current_level_data[currentWaveDataStart+currentWaveIndex*LevelData.TARGET_WAVE_DATA_COL_COUNT+1];
		
		currentLifeObject = new GameObject[generateNpcCount];
		if(rangeTargetKind == 3)
			currentLifeDeadObject = new GameObject[generateNpcCount];
		
		for(i=0; i<generateNpcCount; ++i)
		{
			//取得最大可生成數量
			if(rangeTargetKind != 1 && i >= rangeTargetScript[rangeTargetKind].allDummy.Length)
			{
				// For kinds other than 1 the count is capped at the number of dummy slots, so 8
				// requested with 5 slots becomes 5, and the arrays keep null entries after that.
				generateNpcCount = i;
				break;
			}
			
			// The integer Range excludes its upper bound, so any template index can be picked.
			npcRandomId = UnityEngine.Random.Range(0,currentObject.Length);
			
			currentLifeObject[i]= (GameObject)MonoBehaviour.Instantiate(currentObject[npcRandomId]);
			
			if(rangeTargetKind == 3)
			{
				ModelHP modelHp = currentLifeObject[i].GetComponent<ModelHP>();
				if(modelHp && modelHp.deadObject)
				{
					// Each live clone gets its own copy of the template's dead object, linked
					// through its ModelHP.
					currentLifeDeadObject[i] = (GameObject)MonoBehaviour.Instantiate(currentDeadObject[npcRandomId]);
					modelHp.deadObject = currentLifeDeadObject[i];
				}
			}
			
			MoveTargetAI moveTarget = currentLifeObject[i].GetComponent<MoveTargetAI>();
			// current_level_npcs is keyed by template index, the same index used to pick the
			// clone.
			if(moveTarget && current_level_npcs.Contains(npcRandomId))
			{
				int[] npc_data = current_level_npcs[npcRandomId] as int[];
				
				moveTarget.speed = npc_data[4];
			}
			
			float allShowTime = 0;
			// Kind 1 waves after the first delay every release by at least 1 second; with
			// timegenerate 4 the delay falls between 1 and 4.
			if(rangeTargetKind==1)
				allShowTime = currentWaveIndex > 0 ? 1 : 0;
			
			TShowObject tShowObject = new TShowObject(currentLifeObject[i],
				UnityEngine.Random.Range(allShowTime,timegenerate));
			
			timeToShowObj.Add(tShowObject);
		}
		
		//add
		currentWaveIndex++;
		
		// The index was incremented above, so the "W:" label shows a 1-based wave number.
		generateNpcTime = 0;
		wavePassTime	= 0;
		
		LeftNpcCount = LeftNpcCount + generateNpcCount;
		
		if(gui_leftCount)
		{
			gui_leftCount.text = "En:"+LeftNpcCount;
		}
		if(gui_waveCount)
		{
			gui_waveCount.text = "W:"+currentWaveIndex;
		}			
		
		//遊戲敵人總數
		if(gui_totalEnemy)
		{
			// The count is zero-padded to three digits, so 7 shows as "007".
			gui_totalEnemy.text = string.Format("{0:000}", generateTotalNpcCount);
		}
		updateGUI();
		
	}
	
	/// <summary>
	/// Refills ammo for the tried weapons from item data: the clip column gives the current count
	/// and the subitem limit gives the total, while slot 2's total is set to 9.
	/// </summary>
	public override void initData()
	{
		//設定設定玩家武器
		switch(ConstInstance.gameMode)
		{
		case GameMode.Training:
			//init bullet count
			int itm_data_id = ConstInstance.getLevelDataEquipmentID(0,ConstInstance.GunShopTryItemIndex[0]);
			playerInfo.bulletCurrentCount[0] = int.Parse(LevelData.ItemFullData[0][itm_data_id][LevelData.ATTRIBUTE_CLIP1]);
			playerInfo.bulletCurrentTotal[0] = int.Parse(LevelData.ItemFullData[0][itm_data_id][LevelData.ITEM_SUBITEM_LIMIT]);
			itm_data_id = ConstInstance.getLevelDataEquipmentID(1,ConstInstance.GunShopTryItemIndex[1]);
			playerInfo.bulletCurrentCount[1] = int.Parse(LevelData.ItemFullData[1][itm_data_id][LevelData.ATTRIBUTE_CLIP1]);
			playerInfo.bulletCurrentTotal[1] = int.Parse(LevelData.ItemFullData[1][itm_data_id][LevelData.ITEM_SUBITEM_LIMIT]);

			playerInfo.bulletCurrentTotal[2] = 9;

			inputControl.updateBulletText(0);//主武器
			inputControl.updateBulletText(1);
			inputControl.updateBulletText(2);
			break;
		}
	}
	
	/// <summary>
	/// Each overload fills the missing flags with false and forwards to the six-argument version.
	/// </summary>
	public override void killNpc(GameObject gameObject,bool updateKill, bool isGunShot)
	{
		killNpc(gameObject, updateKill, isGunShot, false, false, false);
	}
	
	public override void killNpc(GameObject gameObject,bool updateKill, bool isGunShot, bool isHeadShot)
	{
		killNpc(gameObject, updateKill, isGunShot, isHeadShot, false, false);
	}
	
	public override void killNpc(GameObject gameObject, bool updateKill, bool isGunShot, bool isHeadShot, bool isFlashed)
	{
		killNpc(gameObject, updateKill, isGunShot, isHeadShot, isFlashed, false);
	}
	
	/// <summary>
	/// The remaining count is decremented before updateKill, which has an empty body in this class.
	/// </summary>
	public override void killNpc(GameObject gameObject, bool updateKill, bool isGunShot, bool isHeadShot, bool isFlashed, bool isMGL)
	{
		if(Debug.isDebugBuild)
			Debug.Log(gameObject.name+" be killed!");
		updateLeft();
		this.updateKill(gameObject, updateKill, isGunShot, isHeadShot, isFlashed, isMGL);
	}
	
	public override void updateKill(GameObject gameObject, bool updateKill, bool isGunShot, bool isHeadShot, bool isFlashed, bool isMGL)
	{
	}
	
	/// <summary>
	/// The range and this class count down together; when both reach zero the range is put in its
	/// init state, and Update's canInitObject branch then spawns the next wave.
	/// </summary>
	public override void updateLeft()
	{
		rangeTargetScript[rangeTargetKind].subObjNumber();
		
		LeftNpcCount--;
		
		if(LeftNpcCount == 0 && rangeTargetScript[rangeTargetKind].getObjNumber() == 0)
		{
			rangeTargetScript[rangeTargetKind].setCanInitState();
		}
		
		if(gui_leftCount)
		{
			gui_leftCount.text = "En:"+LeftNpcCount;
		}
		
		generateTotalNpcCount--;
		
		//遊戲敵人總數
		if(gui_totalEnemy)
		{
			gui_totalEnemy.text = string.Format("{0:000}", generateTotalNpcCount);
		}
		
		switch(ConstInstance.gameMode)
		{
		case GameMode.Training:
			updateGUI();
			break;
		case GameMode.FixTarget:
		case GameMode.MovingTarget:
		case GameMode.Barrel:
		case GameMode.Bottle:
			break;
			
		}
		
	}
	
	//gui update
	
	public override void updateGUI()
	{

	}
	
	//GAME UI---------------------------
	
	public override void updateShot()
	{
		// The hit rate reads 0 until a shot is recorded; for example, 3 hits in 4 shots gives 75%.
		playerInfo.updateShot();
		
		if(gui_totalShot)
		{
			gui_totalShot.text = "TS:"+playerInfo.totalShotCount;
		}
		
		if(gui_hitRate)
		{
			gui_hitRate.text = "HR:"+
				( playerInfo.totalShotCount <= 0 ? 0 :
				 Mathf.RoundToInt(playerInfo.hitCount * 100 / playerInfo.totalShotCount )
				) +"%";
		}
	}
	
	/// <summary>
	/// Labels are refreshed only on a hit; a miss updates playerInfo without changing them here.
	/// </summary>
	public override void updateHit(bool isHit)
	{
		playerInfo.updateHit(isHit);
		
		if(isHit)
		{
			if(gui_totalHit)
			{
				gui_totalHit.text = "TH:"+playerInfo.hitCount;
			}
			
			if(gui_hitRate)
			{	
				gui_hitRate.text = "HR:"+
					( playerInfo.totalShotCount <= 0 ? 0 :
					 Mathf.RoundToInt(playerInfo.hitCount * 100 / playerInfo.totalShotCount )
					) +"%";
			}
		}
	}
	
	public override void updateheadShot()
	{
		playerInfo.updateheadShot();
		
		if(gui_headShot)
		{
			gui_headShot.text = "HS:"+playerInfo.headShotCount;
		}
	}
	
	//-----------------------
	//related game flow
	//-----------------------
	public override void setGameOver(bool isDead)
	{
		// isDead is ignored; every game over fades to the GunShop scene.
		ConstInstance.instance.levelLoadFade.FadeAndLoadLevel("GunShop");		
	}
	
	public override void doGameOver()
	{
		// Without slow motion the level is left at once; otherwise time is counted unscaled.
		if(!isSlowMotion)
		{
			setGameOver(false);
			return;
		}
		else
		{   
			// deltaTime is scaled, so dividing by timeScale gives real seconds; at timeScale 0.25
			// a scaled 0.005 counts as 0.02.
			slowMotionTimeCnt += Time.deltaTime/Time.timeScale;                           
			if(slowMotionTimeCnt>=slowMotionTime)
			{
				// Normal speed is restored, the current stage object is replaced by the result
				// object, and the game over timer starts.
				isSlowMotion = false;
				Time.timeScale = 1;
				DestroyShowStageLevelObject();

				AddShowStageLevelObject(1+(int)gameResult);
				
				gameStatus = GAME_STATUS_GAMEOVER;
				
				gameOverTimePass = Time.realtimeSinceStartup;

			}
		}
	}
	
	public override void setPause(bool pause) 
	{
		// Pausing stops this object, input and the active range, forces a garbage collection, and
		// sets timeScale to 0; resuming reverses this and calls preAllocation.
		base.setPause(pause);
		
		if(pause)
		{
			Pause();
			
			if(inputControl)
				inputControl.Pause();
			
			System.GC.Collect();
			
		}
		else
		{
			Resume ();
			if(myShowStageLevelObject==null)
				inputControl.Resume();
			
			if(inputControl)
				inputControl.Resume();
			
			//npc enter control
			//防止打完記分時NPC都衝出來
			preAllocation();
		}
		
		if(pause)
		{
			rangeTargetScript[rangeTargetKind].Pause();
		}
		else
		{
			rangeTargetScript[rangeTargetKind].Resume();
		}
		
		Time.timeScale = (pause) ? 0 : 1;
	}
	
	public override void setModeTrainingKind(int _kind)
	{
		// Every range is hidden first so only the chosen kind's range stays active.
		int i;
		
		for(i=0; i<rangeTargetScript.Length; ++i)
		{
			rangeTargetScript[i].gameObject.SetActive(false);
		}
		
		if(ConstInstance.gameMode == GameMode.Training)
		{
			if(_kind == 0)
			{
				// Kind 0 starts at offset 0, kinds 1 to 3 get their block start from LevelData,
				// and any other value keeps the previous offset.
				modeTrainingLevelDataIdx = 0;
			}
			else if(_kind == 1)
			{
				modeTrainingLevelDataIdx = LevelData.getTrainingMoveTargetDataStart(current_level_data);
			}
			else if(_kind == 2)
			{
				modeTrainingLevelDataIdx = LevelData.getTrainingBarrelDataStart(current_level_data);
			}
			else if(_kind == 3)
			{
				modeTrainingLevelDataIdx = LevelData.getTrainingBottleDataStart(current_level_data);
			}
			
			waveLimitTime	= (int)current_level_data[modeTrainingLevelDataIdx+3];
			
			rangeTargetKind = current_level_data[modeTrainingLevelDataIdx+1];
			
			// A mid-game switch replays the intro and returns to the init state, so Update waits
			// for the intro again and calls doGameStart.
			if(gameStatus != GAME_STATUS_LOAD)
			{
				//顯示關卡配置
				AddShowStageLevelObject(0);
				
				//設定遊戲流程
				gameStatus = GAME_STATUS_INIT;
			}
		}
		
		rangeTargetKind = current_level_data[modeTrainingLevelDataIdx+1];
		rangeTargetScript[rangeTargetKind].gameObject.SetActive(true);
		
		// The first wave is queued immediately; its clones are released once the range reports it
		// can add objects.
		InitWaves();
		rangeTargetScript[rangeTargetKind].setRangeData();
		setNextWave();
		
	}
	
	//隨機
	public override void setTrainingRandomKind()
	{
		// The integer Range gives 0 to 3; trainingMode is set to -1 afterwards so the end of the
		// waves rolls again.
		setModeTrainingKind(UnityEngine.Random.Range(0,4));
		trainingMode = -1;
	}
	
	public override void setTrainingKind0()
	{
		trainingMode = 0;
		setModeTrainingKind(trainingMode);
	}
	
	public override void setTrainingKind1()
	{
		trainingMode = 1;
		setModeTrainingKind(trainingMode);
	}
	
	public override void setTrainingKind2()
	{
		trainingMode = 2;
		setModeTrainingKind(trainingMode);
	}
	
	public override void setTrainingKind3()
	{
		trainingMode = 3;
		setModeTrainingKind(trainingMode);
	}
	
	//Reset effects
	public override void resetEffect()
	{
		AudioAmountManager.Clear();
	}
	
	public override void appleObjectFail()
	{
		 // A failed object counts as removed, so the wave can still finish.
		 objFailCnt++;
		 updateLeft();
	}
	
	public override void OnDestroy()
	{
		if(Debug.isDebugBuild)
			Debug.Log(this.name+"-> OnDestroy");
		// reset runs when this object is destroyed, which includes the scene change after game
		// over.
		reset();
	}
	
	public override void doGameStart()
	{
		gameStatus = GAME_STATUS_RUN;
		// The range starts on the kind that the load state selected.
		rangeTargetScript[rangeTargetKind].gameStart();
	}
	
	
	//武器選擇頁面開啟
	public override void openSelectWeaponPage()
	{
		// Pausing first sets timeScale to 0 while the weapon panel is open.
		setPause(true);
		trainingMainScript.showPanel(true);
		
	}
	
	
	//設定使用哪些武器
	public override void setSelectWeapon(bool typeChange, bool primaryChange, bool secondaryChange)
	{
		// Changed slots are re-equipped with the current try items; any change then rebuilds input
		// weapon data, selects the try tab, and refills ammo through initData.
		if(primaryChange) {
			playerScript.setAnimatorControllerAndWeapon(0, ConstInstance.getLevelDataEquipmentID(0,ConstInstance.GunShopTryItemIndex[0]),ConstInstance.GunShopTryItemIndex[0]);//player set weapon and tab index
		}
		
		if(secondaryChange) {
			playerScript.setAnimatorControllerAndWeapon(1, ConstInstance.getLevelDataEquipmentID(1,ConstInstance.GunShopTryItemIndex[1]),ConstInstance.GunShopTryItemIndex[1]);//player set weapon and tab index
		}

		
		if(typeChange || primaryChange || secondaryChange)
		{
			inputControl.InitWeaponsData();
			inputControl.checkWeaponMode(ConstInstance.GunShopTryTabIndex);//主武器、副武器、投射武器Tab連動
			
			initData();
		}
	}
	
	//-----------------------------------
}
