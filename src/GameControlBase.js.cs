/*
 * Holds the scene-wide state shared by the game controllers: a game status code, a pause flag, the
 * time scale to restore, and the player model built from the equipment selection. Pausing works
 * through Time.timeScale: setPause sets it to 0 or back to currentTimeScale, showPauseMenu pairs
 * that with the pause menu, and OnDestroy restores it through reset. createPlayerModel
 * instantiates the character prefab, adds ModelPlayer, loads the secondary weapons and configures
 * every weapon slot from LevelData and ConstInstance, then points the look-at dummy at the model.
 * Most other members are empty or constant-returning hooks, and the shorter overloads forward to
 * the fullest one with false defaults.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class GameControlBase : MonoBehaviour
{
	/// <summary>
	/// isPause is written only by Pause and Resume in this class; setPause and showPauseMenu change
	/// the time scale without touching it, and OnApplicationPause and Update read it to avoid
	/// reopening the menu.
	/// </summary>
	protected bool isPause;

	/// <summary>
	/// These codes are stored in gameStatus; only LOAD, SHOW_MISSION_TIPS and RUN are read or
	/// written in this class.
	/// </summary>
	protected const int GAME_STATUS_LOAD = 0;

	protected const int GAME_STATUS_SHOW_MISSION_TIPS = 1;

	protected const int GAME_STATUS_INIT = 2;

	protected const int GAME_STATUS_RUN = 3;

	protected const int GAME_STATUS_GAMEOVER = 4;

	protected const int GAME_STATUS_RESULT = 5;

	protected const int GAME_STATUS_PAUSE = 6;

	protected const int GAME_STATUS_LOAD_DEAD = 7;

	protected const int GAME_STATUS_SLOWMOTION = 8;

	/// <summary>
	/// Awake writes 19 again after Unity has deserialized the component, so a value saved in the
	/// scene never survives into play.
	/// </summary>
	[HideInInspector]
	public int teachingStep = 19;

	public UIPanel gamePanel;

	public GamePauseHandler gamePauseHandler;

	public GameResultHandler gameResultHandler;

	public MissionTipsHandler missionTipsHandler;

	/// <summary>
	/// Set by setDelayPause and consumed by the next Update in which the exit key is not pressed;
	/// that Update restores the time scale.
	/// </summary>
	protected bool isDelayPause;

	protected bool isGameOver;

	protected GameObject playerModel;

	protected ModelPlayer playerScript;

	public LookAtControl lookAtDummyScript;

	protected InputControl inputControl;

	protected AnimatedNGUIObject animatedNGUIObject;

	protected PlayerInfo playerInfo;

	/// <summary>
	/// Starts at LOAD; doGameStart moves it to RUN.
	/// </summary>
	protected int gameStatus = GAME_STATUS_LOAD;

	/// <summary>
	/// This is the scale restored on unpause and on destroy, so whatever value a subclass stores
	/// here is the one the game returns to.
	/// </summary>
	protected float currentTimeScale = 1f;

	public TestHUD testHUDScript;

	public Transform showStageLevelDummy;

	public GameObject[] showStageLevelObject;

	/// <summary>
	/// Only one stage-level banner exists at a time; AddShowStageLevelObject destroys the previous
	/// one before creating a new one.
	/// </summary>
	protected GameObject myShowStageLevelObject;

	protected bool isShowStageWord;

	public virtual void Awake()
	{
		teachingStep = 19;
	}

	public virtual void Start()
	{
		showTestHUD(ConstInstance.showFPS);
		object obj = null;
		// Only the first enabled ad viewer, in the order checked, is created, and it is told to
		// destroy older ads; obj is only a local, so no reference to the viewer is kept.
		if (ConstInstance.useAdMob)
		{
			obj = new AdMobViewer((int)ConstInstance.operatorChannel, (int)ConstInstance.buildLocal, false);
			((AdMobViewer)obj).destroyOldAds(true);
		}
		else if (ConstInstance.useAdwo)
		{
			obj = new AdwoViewer((int)ConstInstance.operatorChannel, (int)ConstInstance.buildLocal, false);
			((AdwoViewer)obj).destroyOldAds(true);
		}
		else if (ConstInstance.useUmeng)
		{
			obj = new UmengViewer((int)ConstInstance.operatorChannel, (int)ConstInstance.buildLocal, false);
			((UmengViewer)obj).destroyOldAds(true);
		}
	}

	public virtual void updateShot()
	{
	}

	public virtual void updateHit(bool isHit)
	{
	}

	public virtual void hitItem(DropItem _itemType, GameObject gameObject, int money, bool is_use, int _value1, int _value2)
	{
	}

	public virtual void hitItem(DropItem _itemType, GameObject gameObject, int money)
	{
	}

	/// <summary>
	/// With no power-up or unlimited-ammo mode, these defaults report false and 0.
	/// </summary>
	public virtual bool getPowerUpMode()
	{
		return false;
	}

	public virtual float getPowerUpModeNumber()
	{
		return 0;
	}

	public virtual bool getAmmoUnlimitedMode()
	{
		return false;
	}

	public virtual void setGameOver(bool isDead)
	{
	}

	public virtual void setGameOver(bool isDead, bool isSlowMotion)
	{
	}

	public virtual void showPauseMenu(bool isShowMenu)
	{
		// After game over the time scale is left alone, so showing or hiding the menu neither
		// freezes nor unfreezes the game.
		if (!isGameOver)
		{
			setPause(isShowMenu);
		}
		gamePauseHandler.showPauseMenu(isShowMenu, true);
		// Closing the menu during play also resets effects and reapplies the input control mode;
		// opening it does neither.
		if (!isShowMenu && !isGameOver)
		{
			resetEffect();
			inputControl.setControlMode();
		}
	}

	public virtual void Pause()
	{
		isPause = true;
	}

	public virtual void Resume()
	{
		isPause = false;
	}

	public virtual void reset()
	{
		// Restores the saved scale without changing isPause.
		Time.timeScale = currentTimeScale;
	}

	public virtual void resetEffect()
	{
	}

	public virtual bool isPaused()
	{
		return isPause;
	}

	public virtual void setPause(bool pause)
	{
		// A scale of 0 stops every update that moves by Time.deltaTime; unpausing restores
		// currentTimeScale, for example 1.
		Time.timeScale = !pause ? currentTimeScale : 0;
	}

	public virtual void setDelayPause()
	{
		isDelayPause = true;
	}

	public virtual void preAllocation()
	{
		// Allocates 1024 blocks of 1024 bytes, about 1 MiB in all, and then drops every reference,
		// leaving the memory to the garbage collector.
		object[] array = new object[1024];
		for (int i = 0; i < 1024; i++)
		{
			array[i] = new byte[1024];
		}
		array = null;
	}

	public virtual void killNpc(GameObject gameObject, bool updateKill, bool isGunShot, bool isHeadShot, bool isFlashed, bool isMGL)
	{
	}

	public virtual void applyDamage(float damage)
	{
	}

	public virtual void appleObjectFail()
	{
	}

	public virtual void openSelectWeaponPage()
	{
	}

	public virtual void setSelectWeapon(bool typeChange, bool primaryChange, bool secondaryChange)
	{
	}

	public virtual bool createPlayerModel(bool isTraining, string model_name, int model_idx, int texture_idx, int[] equip_idx, int[] store_item_idx)
	{
		// Both debug logs read indices 0 to 2 of equip_idx and store_item_idx, so each array needs
		// at least three entries.
		if (Debug.isDebugBuild)
		{
			Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(" createPlayerModel  model_name :", model_name), " , model_idx : "), model_idx), " ,texture_idx: "), texture_idx), " ,equip_idx[0]: "), equip_idx[0]), " ,[1]:"), equip_idx[1]), " ,[2]:"), equip_idx[2]));
		}
		if (Debug.isDebugBuild)
		{
			Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("                    ,store_item_idx[0]: ", store_item_idx[0]), " ,[1]:"), store_item_idx[1]), " ,[2]:"), store_item_idx[2]));
		}
		// The character prefab is loaded from a resource path built from model_name; a null result
		// makes the method return false.
		GameObject playerObject = (GameObject)Instantiate(Resources.Load(RuntimeServices.op_Addition("Prefab/npc/", model_name)));
		if (playerObject != null)
		{
			ModelBodyAnimator bodyAnimator = playerObject.GetComponent<ModelBodyAnimator>();
			bodyAnimator.SetModelIndex(model_idx, texture_idx, LevelData.getWeaponAnimatorDataIndex(0, equip_idx[0]));
			bodyAnimator.SetWeaponName("prefab/weapons/", LevelData.getItemDataPrefabName(0, equip_idx[0]), string.Empty);
			// The four module states of the primary weapon's store item are passed to the body
			// animator unchanged, unlike the secondary slots below.
			int[] weaponDataLv = new int[4]
			{
				ConstInstance.getStoreItemDataSinperState(0, store_item_idx[0]),
				ConstInstance.getStoreItemDataRecoilState(0, store_item_idx[0]),
				ConstInstance.getStoreItemDataGrenadeState(0, store_item_idx[0]),
				ConstInstance.getStoreItemDataMagazineCountState(0, store_item_idx[0])
			};
			bodyAnimator.setWeaponsDataLv(weaponDataLv);
			string weaponAnimatorDataControllerName = LevelData.getWeaponAnimatorDataControllerName(model_name, 0, equip_idx[0]);
			bodyAnimator.setAnimatorController((RuntimeAnimatorController)Resources.Load(weaponAnimatorDataControllerName));
			// The NPC collider and any CharacterController are removed, so the displayed player
			// model has neither.
			if (bodyAnimator.npcCollider)
			{
				UnityEngine.Object.Destroy(bodyAnimator.npcCollider.gameObject);
				bodyAnimator.npcCollider = null;
			}
			playerModel = playerObject;
			playerModel.transform.parent = transform.parent;
			// Because the model is reparented under the controller's parent, this pose is fixed
			// relative to that parent.
			playerModel.transform.localPosition = new Vector3(-0.5f, -2.472527f, 10.14334f);
			playerModel.transform.localRotation = Quaternion.Euler(351f, 0.02f, -0.00114f);
			CharacterController characterController = playerModel.GetComponent<CharacterController>();
			if ((bool)characterController)
			{
				UnityEngine.Object.Destroy(characterController);
			}
			bodyAnimator.isPlayer = true;
			// inputControl is never assigned in this class, so ModelPlayer receives whatever value
			// a subclass stored there.
			playerScript = playerModel.AddComponent<ModelPlayer>();
			playerScript.setWeaponMode(0);
			playerScript.setInputCtlScript(inputControl);
			playerScript.setCharacterName(model_name);
			int animatorDataIdx = 0;
			// Slots 1 and 2 are the secondary weapons. An equip index of -1 skips loading a
			// prefab, but the mode, animator data and timing setup after the if still runs for
			// that slot.
			for (int i = 1; i < 3; i++)
			{
				if (equip_idx[i] != -1)
				{
					// The weapon prefab path is the body animator's gun resource path plus the
					// item's prefab name for this slot.
					UnityEngine.Object weaponPrefab = Resources.Load(RuntimeServices.op_Addition(bodyAnimator.gunResPath, LevelData.getItemDataPrefabName(i, equip_idx[i])), typeof(GameObject));
					GameObject weaponObject = (GameObject)Instantiate(weaponPrefab);
					ModelWeaponBase weaponBase = weaponObject.GetComponent<ModelWeaponBase>();
					weaponBase.setModelBodyScript(bodyAnimator);
					ModelWeapon weapon = weaponObject.GetComponent<ModelWeapon>();
					if ((bool)weapon)
					{
						int[] moduleLv = new int[4]
						{
							ConstInstance.getStoreItemDataSinperState(i, store_item_idx[i]),
							ConstInstance.getStoreItemDataRecoilState(i, store_item_idx[i]),
							ConstInstance.getStoreItemDataGrenadeState(i, store_item_idx[i]),
							ConstInstance.getStoreItemDataMagazineCountState(i, store_item_idx[i])
						};
						// Each module state is collapsed to a flag: 2 becomes 1 and any other
						// value becomes 0, so {2, 1, 0, 2} becomes {1, 0, 0, 1}.
						for (int j = 0; j < 4; j++)
						{
							if (moduleLv[j] == 2)
							{
								moduleLv[j] = 1;
							}
							else
							{
								moduleLv[j] = 0;
							}
						}
						weapon.moduleLv = moduleLv;
					}
					// The rigidbody and colliders are stripped and the object is deactivated; it
					// is kept only as the inactive weapon object for slot i in weaponGOs.
					if ((bool)weaponObject.rigidbody)
					{
						UnityEngine.Object.Destroy(weaponObject.rigidbody);
					}
					weaponBase.delAllCollider();
					weaponObject.SetActive(false);
					playerScript.weaponGOs[i] = weaponObject;
					weaponAnimatorDataControllerName = LevelData.getWeaponAnimatorDataControllerName(model_name, i, equip_idx[i]);
					playerScript.weaponControllers[i] = (RuntimeAnimatorController)Resources.Load(weaponAnimatorDataControllerName);
					// A missing controller is logged only in debug builds, and the null stays in
					// weaponControllers.
					if (playerScript.weaponControllers[i] == null && Debug.isDebugBuild)
					{
						Debug.LogError(RuntimeServices.op_Addition(RuntimeServices.op_Addition(" controller_name : ", weaponAnimatorDataControllerName), "  is Empty!"));
					}
				}
				playerScript.setWeaponMode(i);
				animatorDataIdx = LevelData.getWeaponAnimatorDataIndex(i, equip_idx[i]);
				bodyAnimator.setAnimatorDataIdx(animatorDataIdx);
				playerScript.setIsShotgun(i, LevelData.getWeaponIsShotgun(i, equip_idx[i]));
				playerScript.setIsFireLoad(i, LevelData.getWeaponIsFireLoad(i, equip_idx[i]));
				playerScript.setReloadTime(i, LevelData.getWeaponReloadTime(i, equip_idx[i], ConstInstance.getStoreItemDataReload(i, store_item_idx[i])));
				playerScript.setLoadTime(i, LevelData.getWeaponLoadTime(i, equip_idx[i], ConstInstance.getStoreItemDataLoad(i, store_item_idx[i])));
				playerScript.init(LevelData.getWeaponAnimatorDataIndex(i, equip_idx[i]));
			}
			// Slot 0 is configured last, so the player ends up in weapon mode 0 with the primary
			// weapon's animator data active.
			playerScript.setWeaponMode(0);
			animatorDataIdx = LevelData.getWeaponAnimatorDataIndex(0, equip_idx[0]);
			bodyAnimator.setAnimatorDataIdx(animatorDataIdx);
			playerScript.setIsShotgun(0, LevelData.getWeaponIsShotgun(0, equip_idx[0]));
			playerScript.setIsFireLoad(0, LevelData.getWeaponIsFireLoad(0, equip_idx[0]));
			playerScript.setReloadTime(0, LevelData.getWeaponReloadTime(0, equip_idx[0], ConstInstance.getStoreItemDataReload(0, store_item_idx[0])));
			playerScript.setLoadTime(0, LevelData.getWeaponLoadTime(0, equip_idx[0], ConstInstance.getStoreItemDataLoad(0, store_item_idx[0])));
			playerScript.init(LevelData.getWeaponAnimatorDataIndex(0, equip_idx[0]));
			setPlayerLookAtDummy();
		}
		else
		{
			if (Debug.isDebugBuild)
			{
				Debug.LogError(RuntimeServices.op_Addition(RuntimeServices.op_Addition(" createPlayerModel : Prefab/npc/  ", model_name), "  is Empty!"));
			}
			return false;
		}
		return true;
	}

	public virtual void setPlayerLookAtDummy()
	{
		// lookAtDummyScript is optional, but playerModel must be set; createPlayerModel sets it
		// before calling this method.
		if ((bool)lookAtDummyScript)
		{
			lookAtDummyScript.setPlayerTransform(playerModel.transform);
		}
	}

	public virtual ModelPlayer getPlayerScript()
	{
		return playerScript;
	}

	public virtual GameObject getPlayerGameObject()
	{
		return playerModel;
	}

	public virtual void showTestHUD(bool y_n)
	{
		if ((bool)testHUDScript)
		{
			testHUDScript.gameObject.SetActive(y_n);
		}
	}

	public virtual InputControl getInputControl()
	{
		return inputControl;
	}

	public virtual void testEnemyDead()
	{
	}

	public virtual int getGameStatus()
	{
		return gameStatus;
	}

	public virtual bool isShowMissionTip()
	{
		// True only while the status is SHOW_MISSION_TIPS.
		return gameStatus == GAME_STATUS_SHOW_MISSION_TIPS;
	}

	public virtual void ShowStageLevelObject()
	{
		AddShowStageLevelObject(0);
	}

	public virtual void DestroyShowStageLevelObject()
	{
		// Destroys the banner if there is one; the field itself is not cleared here.
		if (myShowStageLevelObject != null)
		{
			UnityEngine.Object.Destroy(myShowStageLevelObject);
		}
	}

	public virtual void AddShowStageLevelObject(int idx)
	{
		// An out-of-range index is only logged, and only in debug builds; nothing is created and
		// any previous banner stays.
		if (idx >= showStageLevelObject.Length)
		{
			if (Debug.isDebugBuild)
			{
				Debug.LogError(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(" *GameControl - AddShowStageLevelObject - idx(", idx), ") >= showStageLevelObject.Length("), showStageLevelObject.Length), ")"));
			}
		}
		else if (showStageLevelObject[idx] != null)
		{
			if (myShowStageLevelObject != null)
			{
				UnityEngine.Object.Destroy(myShowStageLevelObject);
			}
			// The new banner appears at the dummy's position and rotation and replaces the
			// previous one.
			myShowStageLevelObject = Instantiate(showStageLevelObject[idx], showStageLevelDummy.position, showStageLevelDummy.rotation) as GameObject;
			if (idx == 0)
			{
				// For index 0, every child is deactivated and then only the root is reactivated.
				myShowStageLevelObject.SetActiveRecursively(false);
				myShowStageLevelObject.active = true;
			}
			// Aiming is paused while the banner is shown, and isShowStageWord is set.
			inputControl.PauseAim();
			isShowStageWord = true;
		}
		else if (Debug.isDebugBuild)
		{
			Debug.LogError(" *GameControl - Start - showStageLevelObject is Empty !");
		}
	}

	public virtual void OnApplicationPause(bool pause)
	{
		// Only a system pause, and only while isPause is false, opens the menu; resuming the
		// application does nothing here.
		if (!isPause)
		{
			if (pause)
			{
				showPauseMenu(true);
			}
		}
	}

	// ---- Hooks that GameControl and TrainingGameControl fill in ----

	/// <summary>
	/// The part of the frame that both controllers share: the exit key opens the pause menu, and a
	/// delayed pause is lifted on the next frame. The subclasses run their game status after it.
	/// </summary>
	public virtual void Update()
	{
		// The exit key takes priority, so on a frame where it is pressed a pending delayed pause
		// is not lifted.
		if (Paladin.Util.Utility.onExitDown_check())
		{
			if (!isPause)
			{
				showPauseMenu(true);
			}
		}
		else if (isDelayPause)
		{
			isDelayPause = false;
			setPause(false);
		}
	}

	/// <summary>
	/// Leaving the scene gives back the normal time scale.
	/// </summary>
	public virtual void OnDestroy()
	{
		// Time.timeScale is global, so a 0 left by setPause would otherwise persist after this
		// object is gone.
		reset();
	}

	public virtual void initData()
	{
	}

	public virtual void InitWaves()
	{
	}

	public virtual void setNextWave()
	{
		// The default overload assumes no hostage.
		setNextWave(false);
	}

	public virtual void setNextWave(bool setHostage)
	{
	}

	public virtual bool checkWaveInterval(bool setHostage)
	{
		return true;
	}

	public virtual void doGameStart()
	{
		gameStatus = GAME_STATUS_RUN;
	}

	/// <summary>
	/// Without an end-of-game slow motion the game ends at once.
	/// </summary>
	public virtual void doGameOver()
	{
		setGameOver(false);
	}

	public virtual void doVIP_GameStop()
	{
	}

	public virtual void doVIP_GameOver(bool isDead)
	{
	}

	public virtual void killNpc(GameObject gameObject, bool updateKill, bool isGunShot)
	{
		// The shorter killNpc overloads fill the missing flags with false, and all of them reach
		// the six-flag overload, which does nothing in this class.
		killNpc(gameObject, updateKill, isGunShot, false, false, false);
	}

	public virtual void killNpc(GameObject gameObject, bool updateKill, bool isGunShot, bool isHeadShot)
	{
		killNpc(gameObject, updateKill, isGunShot, isHeadShot, false, false);
	}

	public virtual void killNpc(GameObject gameObject, bool updateKill, bool isGunShot, bool isHeadShot, bool isFlashed)
	{
		killNpc(gameObject, updateKill, isGunShot, isHeadShot, isFlashed, false);
	}

	public virtual void updateKill(GameObject gameObject, bool updateKill, bool isGunShot, bool isHeadShot, bool isFlashed, bool isMGL)
	{
	}

	public virtual void eraseNpc(GameObject gameObject)
	{
	}

	public virtual void updateLeft()
	{
		updateLeft(false);
	}

	public virtual void updateLeft(bool setHostage)
	{
	}

	public virtual void updateGUI()
	{
	}

	public virtual void updateheadShot()
	{
		// Delegates to playerInfo, which this class never assigns.
		playerInfo.updateheadShot();
	}

	public virtual void updateMeat(int npcIdx)
	{
	}

	public virtual void updateHostageSave()
	{
	}

	public virtual void updateHostageKill()
	{
	}

	public virtual void updateCivilianKill()
	{
	}

	public virtual void updateHostage(bool add, AI_HOSTAGE_BASE Hostage)
	{
	}

	public virtual AI_HOSTAGE_BASE getHostage(int index)
	{
		// The base class has no hostages, so every index gives null.
		return null;
	}

	/// <summary>
	/// -1: no hostage to attack.
	/// </summary>
	public virtual int hasAttackableHostage()
	{
		return -1;
	}

	public virtual bool isHostageAttackable(GameObject hostageGO)
	{
		return false;
	}

	public virtual int getHostageCount(UnityScript.Lang.Array tempArrayID, bool setHostage)
	{
		return 0;
	}

	public virtual int getHostageIndex(UnityScript.Lang.Array tempArrayID, int index, bool setHostage)
	{
		return 0;
	}

	public virtual void generateItem(GameObject gameObject)
	{
	}

	public virtual void generateMoneyItem(GameObject gameObject, int money)
	{
	}

	public virtual void hitAllItem()
	{
	}

	public virtual int[] getLevelData()
	{
		return null;
	}

	public virtual int getTotalNPCCount()
	{
		return 0;
	}

	public virtual float GetNpcToPlayerOffset()
	{
		return 0;
	}

	/// <summary>
	/// -1: no waypoint for this npc.
	/// </summary>
	public virtual int setNpcPoint(int npcIdx)
	{
		return -1;
	}

	/// <summary>
	/// Like setNpcPoint, the base class returns -1 to mean no point.
	/// </summary>
	public virtual int checkPoint(int[] tempArray2)
	{
		return -1;
	}

	public virtual void setNpctoWave(int NpcIdx, int NpcCount)
	{
	}

	public virtual void setNpctoWave(int NpcIdx)
	{
	}

	public virtual bool chectWaveLimit(int waveID, int newNpcIdx)
	{
		return false;
	}

	public virtual void checkNpcWeight()
	{
	}

	public virtual bool checkModelLimit(int waveID, int newNpcIdx)
	{
		return false;
	}

	public virtual int getModelCount(int waveID)
	{
		return 0;
	}

	public virtual void checkSpecialModelLimit()
	{
	}

	public virtual bool checkSpecialNpc(int AIType)
	{
		return false;
	}

	public virtual void setMotorcycletoWave(int NpcIdx, int NpcCount)
	{
	}

	public virtual void setMotorcycletoWave(int NpcIdx)
	{
	}

	public virtual void setKidnappertoWave(int NpcIdx, int NpcCount)
	{
	}

	public virtual void setKidnappertoWave(int NpcIdx)
	{
	}

	public virtual void setHostagetoWave(int NpcIdx, int NpcCount)
	{
	}

	public virtual void setHostagetoWave(int NpcIdx)
	{
	}

	public virtual void setHelicopterBosstoWave(int NpcIdx)
	{
	}

	public virtual int[] resetNpctoWave(int[] NpcArray, int swapIdx, int start)
	{
		// Returns the input array unchanged, ignoring swapIdx and start.
		return NpcArray;
	}

	public virtual void addUpWaveGameObject(GameObject _go)
	{
	}

	public virtual void prepareGenerateAllNpc()
	{
	}

	public virtual GameObject preGenerateNpc(int index, bool setHostage)
	{
		return null;
	}

	public virtual void generateNpcCheck(bool setHostage)
	{
	}

	public virtual int generateNpc(bool setHostage, int _pointIdx, UnityScript.Lang.Array tempArray)
	{
		// Forwards with getHPScript set to false.
		return generateNpc(setHostage, _pointIdx, tempArray, false);
	}

	/// <summary>
	/// Returns the waypoint used; below 0 when nothing was generated.
	/// </summary>
	public virtual int generateNpc(bool setHostage, int _pointIdx, UnityScript.Lang.Array tempArray, bool getHPScript)
	{
		return -1;
	}

	public virtual int setNpcAI(GameObject model_go, UnityScript.Lang.Array npcData, int _pointIdx)
	{
		return -1;
	}

	public virtual void addHitPointDummy(GameObject _go, string model_name)
	{
	}

	public virtual void setStageHitPoint(bool y_n)
	{
	}

	public virtual void applyStageHitPoint()
	{
	}

	public virtual void setPlayerWalk()
	{
	}

	public virtual void setPlayerStop()
	{
	}

	public virtual void setModeTrainingKind(int _kind)
	{
	}

	public virtual void setTrainingRandomKind()
	{
	}

	public virtual void setTrainingKind0()
	{
	}

	public virtual void setTrainingKind1()
	{
	}

	public virtual void setTrainingKind2()
	{
	}

	public virtual void setTrainingKind3()
	{
	}

	public virtual void Main()
	{
	}
}
