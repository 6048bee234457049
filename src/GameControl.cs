/*
 * Runs one level of the shooting game as a per-frame state machine. It reads the selected level's
 * data row, builds every wave's enemy list, spawn times and waypoints up front, and creates one
 * pooled model per enemy placement. It then spawns those enemies on schedule and decides win or
 * loss according to the game mode. Update moves through the states in the order LOAD, LOAD_DEAD,
 * SHOW_MISSION_TIPS, INIT, RUN, SLOWMOTION, GAMEOVER and RESULT; most other methods are either
 * steps of that pipeline or callbacks such as killNpc, eraseNpc, hitItem and applyDamage.
 * InitWaves must finish before prepareGenerateAllNpc, and that before setNextWave, because each
 * reads the tables the previous one filled.
 */
using UnityEngine;

using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityRuntimeServices = UnityScript.Lang.UnityRuntimeServices;
using UnityBuiltins = UnityScript.Lang.UnityBuiltins;

using Paladin.Util;
using Util_Static_Function;

/// <summary>
/// Concrete level controller that overrides GameControlBase's hooks and keeps all wave, spawn,
/// timed-item and result state for the current scene. Awake registers this instance as
/// ConstInstance.gameControl before Start reads the level row.
/// </summary>
[System.Serializable]
public class GameControl : GameControlBase
{
    /// <summary>
    /// Outcome kept in gameResult. doGameOver adds its integer value to 1 to pick the stage banner,
    /// so LEVEL_FAIL shows object 1 and LEVEL_CLEAR shows object 2, and the order of the two
    /// members matters.
    /// </summary>
    [System.Serializable]
    public enum GAME_RESULT
    {
        LEVEL_FAIL,
        LEVEL_CLEAR,
    }

    /// <summary>
    /// -1 leaves the level picked in the menu untouched. Any other value overrides
    /// ConstInstance.mainLevelSelectIndex in Awake, so the scene can be launched on its own.
    /// </summary>
    public int test_mainLevelIndex = -1;
    /// <summary>
    /// Same override for the sub-level index. Setting either override triggers the test-mode
    /// warning in Awake, which is logged only in debug builds.
    /// </summary>
    public int test_subLevelIndex = -1;

    // GUI 物件
    public AI_VIP ai_VIP;
    /// <summary>
    /// The debug labels from here to gui_headShot are null-checked wherever they are written, so
    /// they may be left unassigned in the scene.
    /// </summary>
    public UILabel gui_leftCount;
    public UILabel gui_waveCount;
    public UILabel gui_totalEnemy;
    public UILabel gui_totalHit;
    public UILabel gui_totalShot;
    public UILabel gui_hitRate;
    public UILabel gui_headShot;
    /// <summary>
    /// One entry per GameMode value, indexed by (int)GameMode, and Start activates only the current
    /// mode's entry. The first texture and text arrays must be fully assigned, while entries of the
    /// second set may be null because Start tests them.
    /// </summary>
    public UISprite[] gui_gameModeTexture1 = new UISprite[Enum.GetNames(typeof(GameMode)).Length];
    public UILabel[] gui_gameModeText1 = new UILabel[Enum.GetNames(typeof(GameMode)).Length];
    public UISprite[] gui_gameModeTexture2 = new UISprite[Enum.GetNames(typeof(GameMode)).Length];
    public UILabel[] gui_gameModeText2 = new UILabel[Enum.GetNames(typeof(GameMode)).Length];
    /// <summary>
    /// Unlike the debug labels this one is not null-checked. Start hides its parent in Hunting
    /// mode, and applyDamage and the Medic pick-up rewrite it.
    /// </summary>
    public UILabel gui_playerHP;

    // 故事關卡資料(原始資料)
    protected int[] current_level_data;
    /// <summary>
    /// The three tables below are filled by InitWaves and are recreated in Start, just before
    /// InitWaves can run.
    /// </summary>
    protected System.Collections.Hashtable current_level_npcs = new System.Collections.Hashtable();
    /// <summary>
    /// Maps a wave index to a UnityScript Array of NPC row indices in that wave, in spawn order.
    /// Special groups sit in adjacent entries, leader first.
    /// </summary>
    protected System.Collections.Hashtable current_level_waves_id = new System.Collections.Hashtable();
    /// <summary>
    /// Maps a wave index to a Hashtable that takes each position j in the wave to an Array [spawn
    /// time, NPC row, waypoint id]. The waypoint element exists only outside dynamic mode.
    /// </summary>
    protected System.Collections.Hashtable current_level_waves_data = new System.Collections.Hashtable();

    // 畫面上的物件資料
    protected System.Collections.Hashtable NpcModel = new System.Collections.Hashtable();				// 場景上出現的物件
    /// <summary>
    /// NpcModel (above) maps an NPC row to an Array of pooled instances of its model, and key
    /// row+100 holds the matching dead-body objects, so rows must stay below 100 for the two key
    /// ranges to stay apart. This array gives, per row, the position of the next pooled instance
    /// that preGenerateNpc hands out.
    /// </summary>
    protected int[] NpcModelIdx;																		// NpcModel 目前使用的索引

    // 暫存陣列資料
    protected System.Collections.Hashtable usedModel = new System.Collections.Hashtable();				// 此level所有wave是否有出現Npc
    /// <summary>
    /// usedModel (above) maps a wave to an int[NPC_END] that holds 1 where that row is already
    /// placed. This set holds the waypoint ids taken in the wave being assigned; checkPoint adds
    /// each pick and its two-way partner.
    /// </summary>
    protected System.Collections.Hashtable WayPointCheck = new System.Collections.Hashtable();			// 此次used wayPoint
    /// <summary>
    /// Waypoint sets of the previous two waves. They are consulted only when isWaveOverlap is true,
    /// so waves alive at the same time do not share waypoints.
    /// </summary>
    protected System.Collections.Hashtable preFirstWaveWayPointCheck = new System.Collections.Hashtable();
    protected System.Collections.Hashtable preSecondWaveWayPointCheck = new System.Collections.Hashtable();
    /// <summary>
    /// True when WAVE_OVERLAP is above 0, which means a new wave may start while up to
    /// generateOverlap_count enemies of the last one are still alive.
    /// </summary>
    protected bool isWaveOverlap = false;																// 是否有wave重疊

    /// <summary>
    /// Slots for the current wave's enemies, sized by WAVE_WEIGHT_LIMIT in Start. Before
    /// setNextWave reuses a slot, it moves the previous occupant into saveUpWaveEnemyGameObject.
    /// </summary>
    protected GameObject[] NpcObject;							// 一次場面出現的NPC遊戲物件
    /// <summary>
    /// For each slot, the position of its entry in the wave's current_level_waves_data table, which
    /// is not the NPC row itself.
    /// </summary>
    protected int[] NpcIndex;									// NPC種類
    /// <summary>
    /// Counts the waves already started. setNextWave increments it first and then reads wave
    /// currentWaveIndex-1, so 0 means no wave has started.
    /// </summary>
    protected int currentWaveIndex = 0;							// 目前回合
    protected int currentNpcIndex = 0;							// 目前敵人順序
    /// <summary>
    /// Spawned enemies still on the field. killNpc and eraseNpc lower it, and the next-wave check
    /// compares it with generateOverlap_count.
    /// </summary>
    protected int currentNpcCount = 0;							// 目前生成的敵人
    /// <summary>
    /// Enemies of the current wave not yet spawned. Each generateNpc call lowers it by one, whether
    /// the spawn works or not.
    /// </summary>
    protected int generateNpcCount = 0;							// 目前應該出現的數量
    /// <summary>
    /// Enemies left in the whole level. InitWaves sets it, updateLeft lowers it, and Campaign mode
    /// shows it.
    /// </summary>
    protected int generateTotalNpcCount = 0;					// 出現的總敵人
    /// <summary>
    /// Seconds since the current wave began spawning. It is compared with the spawn time of the
    /// next entry.
    /// </summary>
    protected float generateNpcTime = 0;						// 目前敵人總共出現的時間
    /// <summary>
    /// Accumulates each wave's count in setNextWave and loses one per removal, so survivors of an
    /// overlapping wave carry over.
    /// </summary>
    protected int LeftNpcCount;									// 目前存活的敵人
    /// <summary>
    /// Set true by eraseNpc and false by killNpc. When it is true, checkWaveInterval skips the
    /// pause before the next wave.
    /// </summary>
    protected bool isLastErase = false;                         // 是否最後一發殺死

    // 人質關卡
    protected GameObject[] HostageObject;						// 一次場面出現的人質遊戲物件
    /// <summary>
    /// HostageObject (above) and the fields below are the hostage counterparts of the enemy fields.
    /// Start allocates the two arrays only when isHostageMode is true.
    /// </summary>
    protected int[] HostageIndex;								// 人質種類
    protected int currentHostageWaveIndex = 0;                  // 目前人質波數
    protected int currentHostageIndex = 0;						// 目前人質順序
    protected int currentHostageCount = 0;						// 目前生成的人質
    protected int generateHostageCount = 0;						// 目前應該出現的數量
    protected float generateHostageTime = 0;					// 目前人質總共出現的時間
    protected int LeftHostageCount;                             // 目前存活的人質
    protected bool isLastHostageErase = false;                  // 是否最後一發殺死
    protected bool isHostageMode;

    // Boss
    protected int bestHuntingCombo = 0;
    /// <summary>
    /// bestHuntingCombo (above) is the longest run of consecutive Hunting kills. eraseNpc banks
    /// this running count into it and resets it, and GAMEOVER reports the best run as result[0].
    /// </summary>
    protected int currentHuntingCombo = 0;
    protected bool isHuntingMode;
    /// <summary>
    /// Set by generateNpc when it spawns a HELICOPTER_BOSS. Boss mode clears the level when its HP
    /// reaches 0.
    /// </summary>
    protected ModelHP HP_Boss;									// 目前Boss的 Script
    /// <summary>
    /// Becomes true when the boss spawns. From then on Boss mode also clears if HP_Boss turns null,
    /// which covers the boss object being destroyed.
    /// </summary>
    protected bool isBossAlive;

    // 特殊NPC狀態
    protected GameObject[] specialNpcAIModel = new GameObject[3];
    /// <summary>
    /// Holds enemies pushed out of NpcObject slots by a newer wave. The big-head item and
    /// testEnemyDead still reach them through this array.
    /// </summary>
    protected GameObject[] saveUpWaveEnemyGameObject;			// 把沒有被消滅的敵人存起來
    /// <summary>
    /// Per-wave quota of dynamic-mode spawns that should use a fixed waypoint, meaning one with
    /// Follow_Camera off. setNextWave sets it and setNpcPoint spends it.
    /// </summary>
    protected int generateFixPoint_count = 0;					// 產生位置時用來要固定點
    /// <summary>
    /// Number of alive enemies allowed when the next wave starts, read from WAVE_OVERLAP.
    /// </summary>
    protected int generateOverlap_count = 0;

    // 時間
    protected float wavePassTime = 0;
    /// <summary>
    /// wavePassTime (above) counts the seconds spent in the current wave. The next wave cannot
    /// start before it reaches this limit, which comes from WAVE_TIME_LIMIT.
    /// </summary>
    protected float waveLimitTime = 0;
    /// <summary>
    /// Pause between waves, in scaled seconds, measured by waveIntervalPass. It is skipped when the
    /// wave ended with an escape.
    /// </summary>
    protected float waveIntervalTime = 2f;
    protected float waveIntervalPass = 0;
    protected EnemyWayPoint enemyWayPoint;
    protected AI_Base NpcAI;
    /// <summary>
    /// True when the last score-earning removal was a counted kill. setGameOver plays the end slow
    /// motion only in that case.
    /// </summary>
    protected bool isLastGunEnemy = false;						// 是否最後由槍械殺死

    // 特效類
    private Effect_Level effectLevel = Effect_Level.None;		// 紀錄特效等級

    // 設定場景上的元件座標
    public float NpcToPlayerOffset = 1f;

    // 遊戲結束的參數設定
    protected float gameOverTimePeriod = 3.5f;                  // 遊戲結束時間
    protected int gameOverFrameCount = 0;                       // 遊戲延遲幾frameCount結束
    /// <summary>
    /// gameOverTimePeriod (above) is how long, in real seconds, GAMEOVER waits before the result
    /// screen. This field stores Time.realtimeSinceStartup at the moment GAMEOVER began.
    /// </summary>
    protected float gameOverTimePass = 0;
    /// <summary>
    /// Defaults to LEVEL_FAIL. Each ending path sets it before calling doGameOver or setGameOver.
    /// </summary>
    protected GAME_RESULT gameResult = GAME_RESULT.LEVEL_FAIL;

    // 慢動作模式
    protected bool isSlowMotion = false;						// 遊戲結束慢動作
    /// <summary>
    /// isSlowMotion (above) marks the end-of-game slow motion. This is its length in unscaled
    /// seconds; setGameOver presets the counter to this value when the slow motion should be
    /// skipped.
    /// </summary>
    protected float slowMotionTime = 2f;						// 遊戲結束慢動作的時間
    protected float slowMotionTimeCnt = 0;						// 遊戲結束慢動作的時間

    // 爆頭模式
    protected bool isBigHeadMode = false;						// 巨大頭的模式是否開啟
    /// <summary>
    /// Each timed item mode below has a flag, a duration and an elapsed counter. hitItem sets the
    /// flag and zeroes the counter, and the RUN state adds deltaTime / timeScale, so durations hold
    /// in real time even under slow motion.
    /// </summary>
    protected float bigHeadTime = LevelData.BIG_HEAD_TIME;		// 總共出現的時間
    protected float bigHeadTimeCnt = 0;							// 目前已經過的時間

    // 時間放慢模式
    protected bool isSlowMotionMode = false;					// 慢動作的模式是否開啟
    protected float slowMotionTimeMode = LevelData.SLOW_MOTION_TIME;		// 總共出現的時間
    protected float slowMotionTimeModeCnt = 0;					// 目前已經過的時間

    // 無敵模式
    protected bool isGodMode = false;							// 無敵的模式是否開啟
    protected float godModeTime = LevelData.I_AM_GOD_TIME;		// 總共出現的時間
    protected float godModeTimeCnt = 0;							// 無敵已經過的時間
    protected GameObject godModeParticle;

    // 超級模式
    protected bool isPowerUpMode = false;						// 超級模式
    protected float powerUpModeTime = LevelData.ENERGY_TIME;	// 總共出現的時間
    protected float powerUpModeTimeCnt = 0;						// 超級模式已經過的時間
    protected float powerUpModeNum = LevelData.POWER_UP_NUMBER;	// 超級模式倍率
    protected GameObject powerUpParticle;
    protected GameObject medicParticle;

    // 無限子彈
    protected bool isAmmoUnlimitedMode = false;					// 無限子彈
    protected float ammoUnlimitedModeTime = LevelData.AMMO_UNLIMITED_TIME;		// 總共出現的時間
    protected float ammoUnlimitedModeTimeCnt = 0;               // 無限子彈的時間
	
	// NGUI 物件
	public UILabel gui_hitMoney;
	public UILabel gui_hitScore;
	public UISprite gui_hitTexture_icon;
	private string[] hitTexture_Name = { "font_game01", "font_game02", "font_game03" };
	/// <summary>
	/// Splits LOAD_DEAD over two frames: false builds the dead bodies, true finishes loading.
	/// </summary>
	protected bool loaddead;
	
	/// <summary>
	/// Every GameObjectMove in the scene, found once in Awake. They are toggled together by
	/// doGameStart, setGameOver and doVIP_GameStop.
	/// </summary>
	private GameObjectMove[] movegameobjects;
	
	/// <summary>
	/// Registered hostage AI scripts, kept by updateHostage and searched by the hostage-targeting
	/// methods.
	/// </summary>
	private UnityScript.Lang.Array hostage_objects = new UnityScript.Lang.Array();

    private int hostageSaveCount;
    private int hostageKillCount;
    private float timeLeft = 90f;
    private int huntingMeat;
    /// <summary>
    /// Set by setStageHitPoint, and may stay null when the scene has no StageHitPoint.
    /// </summary>
    public StageHitPoint stageHitPointScript;
    private bool isShowAllPass;
    private MusicObject musicScript;
	
	  // Awake is called when the script instance is being loaded
    public override void Awake() {
        // Turns off Unity's OnGUI layout pass for this behaviour.
        useGUILayout = false;
		
		// playerInfo comes from ConstInstance, and its per-game counters are cleared before
		// anything reads them.
		playerInfo = ConstInstance.getPlayerInfo();
        playerInfo.resetGameInfo();
		
		// HP shown with three digits, e.g. 75 shows as "075".
		gui_playerHP.text = string.Format("{0:000}",playerInfo.hp);
		
		if (UnityEngine.Debug.isDebugBuild) {
            UnityEngine.Debug.Log(" GameControl Awake");			
		}
		
		// Every map mover stays disabled until doGameStart, so the map stays still through loading
		// and the mission tips.
		movegameobjects = UnityEngine.GameObject.FindObjectsOfType(typeof(GameObjectMove)) as GameObjectMove[];
		for (int i = 0; i < (movegameobjects).Length; i++)
		{
			movegameobjects[i].enabled = false;
		}
		
		ConstInstance.gameControl = this; // 遊戲場景回傳自己, Script 的ConstInstance.gameControl用
		
		// 如果是設定從這一個場景開始,設定MainLevel
		if (test_mainLevelIndex != -1) {
        	ConstInstance.mainLevelSelectIndex = test_mainLevelIndex;	
		}
		
		// 如果是設定從這一個場景開始,設定SubLevel
		if (test_subLevelIndex != -1) {
        	ConstInstance.subLevelSelectIndex = test_subLevelIndex;
		}
		
		// This only warns, and only in debug builds; the overrides themselves apply in every
		// build.
		if(test_mainLevelIndex != -1 ||  test_subLevelIndex != -1) {
			if (UnityEngine.Debug.isDebugBuild) {
            	UnityEngine.Debug.LogWarning("[Warring] GameControl 目前在單獨測試模式!!!");
			}
		}
    }

    // Use this for initialization
    public override void Start() {
        // Runs after Awake, so ConstInstance already holds any test overrides when the level row
        // is fetched below.
        base.Start();

        if (UnityEngine.Debug.isDebugBuild) {
			UnityEngine.Debug.Log("GameControl Start()");			
		}
		
		
		// InputControl must sit on the same GameObject; Update, setPause, createPlayerModel and
		// addHitPointDummy all depend on it.
		inputControl = GetComponent(typeof(InputControl)) as InputControl;

        // One int row describing the level: mode, limits, timings and per-NPC columns, all read
        // through LevelData helpers below.
        current_level_data = LevelData.getLevelData(ConstInstance.mainLevelSelectIndex, ConstInstance.subLevelSelectIndex);
		
		if (UnityEngine.Debug.isDebugBuild) {
            UnityEngine.Debug.Log("GameControl ConstInstance.subLevelSelectIndex = " + ConstInstance.subLevelSelectIndex);	
		}
		
		//---讀取current_level_data的資料,set到GameControl中的參數 **start**
		ConstInstance.gameMode = (GameMode)current_level_data[LevelData.LEVEL_DATA_COL_FIRST];
		// Only a DYNAMIC_MOVE value of 1 selects dynamic mode, where waypoints are chosen at spawn
		// time and the player walks. Any other value gives static mode.
		ConstInstance.dynamicMode = (current_level_data[(int)LevelData.LEVEL_DATA_COL.DYNAMIC_MOVE]==1)?true:false;
        
		// Survival, Boss, Hunting and Assault count this down in RUN. Campaign, Hostage and VIP
		// never read it for ending.
		timeLeft = UnityBuiltins.parseFloat(current_level_data[(int)LevelData.LEVEL_DATA_COL.TIME_LIMIT]);
		waveLimitTime = current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_TIME_LIMIT];
		generateOverlap_count = current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_OVERLAP];
		// For example, WAVE_OVERLAP 2 lets the next wave start with two enemies left. It also
		// turns on the three-wave waypoint exclusion in checkPoint.
		isWaveOverlap = (generateOverlap_count > 0) ? true : false;
		//---讀取current_level_data的資料,set到GameControl中的參數 **end**
		
		current_level_npcs = new System.Collections.Hashtable();
		// Fresh tables, because InitWaves uses Hashtable.Add, which throws ArgumentException on a
		// key that already exists.
		current_level_waves_id = new System.Collections.Hashtable();
		current_level_waves_data = new System.Collections.Hashtable();
		
		AnimatedNGUIObject.isDynamicMove = ConstInstance.dynamicMode;
		
        // Must come after dynamicMode is set and inputControl is fetched, since setStageHitPoint
        // reads both.
        setStageHitPoint(ConstInstance.dynamicMode);

		// Shows only the current mode's icon and text, which relies on array index i matching
		// GameMode value i.
		for(int i=0; i<gui_gameModeTexture1.Length; i++) {
			gui_gameModeTexture1[i].gameObject.SetActive((i == (int) ConstInstance.gameMode)? true : false);
			gui_gameModeText1[i].gameObject.SetActive((i == (int) ConstInstance.gameMode)? true : false);
			
			if(gui_gameModeTexture2[i])
				gui_gameModeTexture2[i].gameObject.SetActive((i == (int) ConstInstance.gameMode)? true : false);
			if(gui_gameModeText2[i])
				gui_gameModeText2[i].gameObject.SetActive((i == (int) ConstInstance.gameMode)? true : false);
		}
		
		// HP_Boss is still null here, so the boss icon is chosen from the story number and stays
		// hidden. generateNpcCheck reveals it when the HELICOPTER_BOSS spawns.
		if(ConstInstance.gameMode == GameMode.Boss  && HP_Boss == null) {
			gui_gameModeTexture2[(int) GameMode.Boss].spriteName = LevelData.BossIconSprite[current_level_data[LevelData.LEVEL_DATA_COL_STORY_NUM]];
	        gui_gameModeTexture2[(int) GameMode.Boss].gameObject.SetActive(false);
			gui_gameModeText2[(int) GameMode.Boss].gameObject.SetActive(false);	
		}
			
		// The VIP character is found in the scene and given hit points and hit particles through
		// addHitPointDummy, the same way as the player model.
		if(ConstInstance.gameMode == GameMode.VIP && ai_VIP == null) {
			ai_VIP = FindObjectOfType(typeof(AI_VIP)) as AI_VIP;
			if (ai_VIP == null && UnityEngine.Debug.isDebugBuild) {
				UnityEngine.Debug.LogError("Can not find AI_VIP Script!");
			}
			GameObject model_go = ai_VIP.gameObject;
			addHitPointDummy(model_go, "hostage_01_vip");
		}
		
		// The slot arrays are sized by WAVE_WEIGHT_LIMIT, and setNextWave fills them from index 0
		// up to the wave's spawn count, so that count must stay below this size.
		NpcObject = new GameObject[current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_WEIGHT_LIMIT]];
		NpcIndex = new int[current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_WEIGHT_LIMIT]];
		isHostageMode = ConstInstance.gameMode == GameMode.Hostage;
		if(isHostageMode) {
			// Hostage slots exist only in Hostage mode, and hitItem checks isHostageMode before
			// touching them.
			HostageObject = new GameObject[current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_WEIGHT_LIMIT]];
			HostageIndex = new int[current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_WEIGHT_LIMIT]];
		}
		
		// Overflow store for enemies left from earlier waves. addUpWaveGameObject drops an enemy
		// when every slot is taken.
		saveUpWaveEnemyGameObject = new GameObject[current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_WEIGHT_LIMIT]];
		isHuntingMode = ConstInstance.gameMode == GameMode.Hunting;
		if(isHuntingMode) {
			gui_playerHP.transform.parent.gameObject.SetActive(false);
		}
		
		// 隱藏NGUI畫面
        gameResultHandler.showGameResult(false);
        // These are templates for the floating money, score and icon popups. updateKill and
        // hitItem activate copies of them, so the originals stay hidden.
        gui_hitMoney.gameObject.SetActive(false);
        gui_hitScore.gameObject.SetActive(false);
        gui_hitTexture_icon.gameObject.SetActive(false);		
		
		// 重新設置特效
		resetEffect();
		
		// FlurryUtil
		FlurryUtil.FlurryPlayGame();
		
		if (UnityEngine.Debug.isDebugBuild) {
			UnityEngine.Debug.Log("GameControl GameMode = " + ConstInstance.gameMode + ", generateOverlap_count=" + generateOverlap_count);
		}
    }

    /// <summary>
    /// Opening the menu is refused after game over or while gameStatus is not above
    /// GAME_STATUS_INIT. Closing the menu is always passed to the base.
    /// </summary>
    public override void showPauseMenu(bool isShowMenu) {
        if (isShowMenu) {
            if (!isGameOver && gameStatus > GAME_STATUS_INIT) {
                base.showPauseMenu(isShowMenu);
            }
        } else {
            base.showPauseMenu(isShowMenu);
        }
    }

    // Update is called once per frame
    public override void Update() {
        // The exit key opens the pause menu, and that takes priority over every state below for
        // that frame.
        if (Utility.onExitDown_check()) {
            if (!isPause) {
                showPauseMenu(true);
            }
		} else if (isDelayPause) {
			isDelayPause = false;
			setPause(false);
        } else { //GAME_STATUS_INIT 開場跑馬燈
			// One state step per frame. Each case either waits or advances gameStatus, so loading
			// is spread over several frames.
			switch(gameStatus) {
				case (GAME_STATUS_LOAD): 
						// Input is paused and the game panel hidden while the mission tips show;
						// SHOW_MISSION_TIPS restores both.
						inputControl.Pause();
						gamePanel.gameObject.SetActive(false);
						
						missionTipsHandler.showMissionTips(true);
						// InitWaves must run before LOAD_DEAD, which needs NpcModel filled with
						// one template per NPC row.
						InitWaves();
						gameStatus = GAME_STATUS_LOAD_DEAD;
					break;
				// Takes two frames. The first builds one dead-body object per template and sets
				// loaddead; the second pools the instances, starts the first wave or waves,
				// creates the player and preloads drops.
				case (GAME_STATUS_LOAD_DEAD):
                    //ModelRagdoll
                    if (!loaddead) {
                        //Model建立死亡物件
                        GameObject deadobject = new GameObject();
                        deadobject.name = "NpcModel_D"; //命名
                        deadobject.transform.position = new Vector3(25, 1, 0); //定位移
                        // Dead bodies are collected in a side table and added after the loop,
                        // because adding to NpcModel while enumerating its Keys throws
                        // InvalidOperationException.
                        Hashtable tempnpc = new Hashtable();
                        foreach (int idx in NpcModel.Keys) {
                            // Skips any row whose dead copy, at key idx+100, already exists.
                            if(!NpcModel.Contains(idx + 100)){ //去除死亡物件
                                GameObject npccloth = (NpcModel[idx] as UnityScript.Lang.Array)[0] as GameObject;

                                ModelHP modelHP = npccloth.GetComponent<ModelHP>();
                                if (modelHP) {
                                    GameObject deadgameobject = null;
                                    // Uses ModelHP's own deadObject prefab when it has one;
                                    // otherwise it builds a ragdoll copy of the template.
                                    if (!modelHP.deadObject)
                                        deadgameobject = ModelRagdoll.createDeadBody(npccloth, npccloth.name);
                                    else
                                        deadgameobject = Instantiate(modelHP.deadObject) as GameObject;
                                    deadgameobject.name = npccloth.name + "_D"; //命名
                                    deadgameobject.transform.parent = deadobject.transform;
                                    // Dead copies keep their template's z offset under the
                                    // NpcModel_D root, so the live and dead objects of a row line
                                    // up.
                                    deadgameobject.transform.localPosition = new Vector3(0, 0, npccloth.transform.localPosition.z); //定位移
                                    int isdeadidx = (idx + 100);
                                    if (!tempnpc.Contains(isdeadidx))
                                        tempnpc.Add(isdeadidx, deadgameobject);
                                }
                            }
                        }
                        foreach (int isdeadidx in tempnpc.Keys) {
                            // Each dead entry is a one-element Array like the live ones, so
                            // prepareGenerateAllNpc treats both the same way.
                            NpcModel.Add(isdeadidx, new UnityScript.Lang.Array());
                            (NpcModel[isdeadidx] as UnityScript.Lang.Array).Add( tempnpc[isdeadidx] );
                        }
                        // The next frame takes the else branch.
                        loaddead = true;
                    } else {
                        // Order matters: pooling comes first, then setNextWave, which takes
                        // instances from the pool. In Hostage mode the first hostage wave starts
                        // together with the first enemy wave.
                        prepareGenerateAllNpc();
                        setNextWave(false);
                        if (isHostageMode) {
                            setNextWave(true);
                        }

                        gameStatus = GAME_STATUS_SHOW_MISSION_TIPS;

                        // Equipment slot 3 selects the character row, giving name, model index and
                        // texture index, and slots 0 to 2 give the weapons. Both the level-data
                        // IDs and the store indices go to createPlayerModel.
                        string[] tempArray = LevelData.getCharacterData(ConstInstance.getLevelDataEquipmentID(3));
                        int[] _equip_Idx = { ConstInstance.getLevelDataEquipmentID(0), ConstInstance.getLevelDataEquipmentID(1), ConstInstance.getLevelDataEquipmentID(2) };
                        int[] _equipStore_Idx = { ConstInstance.getEquipmentIndex(0), ConstInstance.getEquipmentIndex(1), ConstInstance.getEquipmentIndex(2) }; 

                        createPlayerModel(
                            false,
                            tempArray[0],
                            UnityBuiltins.parseInt(tempArray[1]),
                            UnityBuiltins.parseInt(tempArray[2]),
                            _equip_Idx,
                            _equipStore_Idx
                        );

                        // Loads each drop-item prefab once before play. Index 2 uses the grenade
                        // prefab that depends on equipment slot 2, matching generateItem.
                        for (int i = 0; i < 9; i++) {
                            if (i == 2) {
                                Resources.Load(LevelData.Drop_Item_Path + LevelData.Drop_Item_Grenade_Prefab[ConstInstance.getLevelDataEquipmentID(2)]);
                            } else {
                                Resources.Load(LevelData.Drop_Item_Path + LevelData.Drop_Item_Prefab[i]);
                            }
                        }
                        Resources.Load(LevelData.BigBomb_Prefab);
                    }
					break;
				// Waits for the mission tips to close, then restores input and the panel, starts
				// stage intro object 0, the player's entry motion and music track 0.
				case (GAME_STATUS_SHOW_MISSION_TIPS):
					if(!missionTipsHandler.isShow){
						inputControl.Resume();
						gamePanel.gameObject.SetActive(true);
						gameStatus = GAME_STATUS_INIT;

						// VIP levels are handed to ai_VIP here; the INIT case below never calls
						// doGameStart in VIP mode.
						if(ConstInstance.gameMode == GameMode.VIP)
							ai_VIP.doStart();
												
						AddShowStageLevelObject(0);
						inputControl.checkBullet(true);
						
						// Both branches pass the same point; only the dynamic flag differs.
						if(ConstInstance.dynamicMode)
							playerScript.inShow(true,new Vector3(-0.5F,-2.472527F,10.14334F));
						else
							playerScript.inShow(false,new Vector3(-0.5F,-2.472527F,10.14334F));
						
						// The scene must contain a MusicObject.
						musicScript = FindObjectOfType(typeof(MusicObject)) as MusicObject;
						musicScript.PlayMusic(0, true);
					}
					break;
				// Waits until the stage intro object is gone, then gives aim control back once
				// through isShowStageWord.
				case (GAME_STATUS_INIT):
					if(myShowStageLevelObject == null ) {
						if (isShowStageWord) {							
		                    inputControl.ResumeAim();
			                isShowStageWord = false;
			            }
						
						if (ConstInstance.gameMode != GameMode.VIP) {				
							//開始
							if (Time.frameCount > 50) {
								doGameStart();
							}
						}
					}
					break;
            // Advances the timed item modes, checks the current mode's end condition, then handles
            // wave spawning. A mode that ends the game returns at once, so nothing spawns on that
            // frame.
            case (GAME_STATUS_RUN):
                //遊戲進行中 **start**
                if (isBigHeadMode) {
                    // Dividing by timeScale counts unscaled time: with timeScale 0.5 and deltaTime
                    // 0.008, 0.016 s is added, so slow motion does not stretch the effect.
                    bigHeadTimeCnt += Time.deltaTime / Time.timeScale;
                    if (bigHeadTimeCnt >= bigHeadTime) {
                        isBigHeadMode = false;
                    }
                }

                // The slow-motion item timer is held while the end-of-game slow motion runs. When
                // it expires, timeScale returns to currentTimeScale.
                if (!isSlowMotion && isSlowMotionMode) {
                    slowMotionTimeModeCnt += Time.deltaTime / Time.timeScale;
                    if (slowMotionTimeModeCnt >= slowMotionTimeMode) {
                        isSlowMotionMode = false;
                        Time.timeScale = currentTimeScale;
                    }
                }

                if (isGodMode) {
                    godModeTimeCnt += Time.deltaTime / Time.timeScale;
                    if (godModeTimeCnt >= godModeTime) {
                        isGodMode = false;
                        if (godModeParticle)
                            godModeParticle.SetActive(false);
                    }
                }

                if (isPowerUpMode) {
                    powerUpModeTimeCnt += Time.deltaTime / Time.timeScale;
                    if (powerUpModeTimeCnt >= powerUpModeTime) {
                        isPowerUpMode = false;
                        if (powerUpParticle)
                            powerUpParticle.SetActive(false);
                    }
                }

                if (isAmmoUnlimitedMode) {
                    ammoUnlimitedModeTimeCnt += Time.deltaTime / Time.timeScale;
                    if (ammoUnlimitedModeTimeCnt >= ammoUnlimitedModeTime) {
                        isAmmoUnlimitedMode = false;
                    }
                }

                //關卡類型**start**
                switch (ConstInstance.gameMode) {
                    case (GameMode.Campaign):
                        //正常式的 只有殺死敵人跟被敵人攻擊所以會另外執行
                        break;
                    case (GameMode.Survival):
                        // Survival is cleared by lasting until timeLeft reaches 0.
                        timeLeft -= Time.deltaTime;
                        updateGUI();
                        if (timeLeft <= 0) {
                            gameResult = GAME_RESULT.LEVEL_CLEAR;
                            doGameOver();
                            return;
                        }
                        break;
                    // Ends when saved hostages reach PASS_HIT or killed hostages reach FAIL_HIT.
                    // If both happen on the same frame the saves decide: PASS_HIT 5 with 5 saved
                    // clears even when the kills also reached FAIL_HIT.
                    case (GameMode.Hostage):
                        //遊戲結束判斷救出或死亡人質數量
                        if (hostageSaveCount >= current_level_data[(int)LevelData.LEVEL_DATA_COL.PASS_HIT] ||
                            hostageKillCount >= current_level_data[(int)LevelData.LEVEL_DATA_COL.FAIL_HIT]) {
                                gameResult = (hostageSaveCount < current_level_data[(int)LevelData.LEVEL_DATA_COL.PASS_HIT]) ? GAME_RESULT.LEVEL_FAIL : GAME_RESULT.LEVEL_CLEAR;
                            doGameOver();
                            return;
                        }
                        //檢查切換Wave----Start----
                        if (currentHostageCount <= generateOverlap_count &&
                            generateHostageCount <= 0) {
                            // Reached when the current hostage wave has fully spawned and alive
                            // hostages are at or under generateOverlap_count. Unlike the enemy
                            // waves below, there is no minimum wave time here.
                            if (currentHostageWaveIndex < current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_COUNT]) {
                                if (checkWaveInterval(true)) { //wave 間隔時間
                                    setNextWave(true);
                                }
                            } else { // 最後一回合後,如果沒有人質,跳出成功
                                // After the last hostage wave, the level clears once no hostage is
                                // left on the field.
                                if (currentHostageCount <= 0) {
                                    gameResult = GAME_RESULT.LEVEL_CLEAR;
                                    doGameOver();
                                }
                            }
                        } else {
                            // Otherwise, keeps spawning hostages whose spawn time has come.
                            generateNpcCheck(true);
                        }
                        //檢查切換Wave----End----
                        break;
                    case (GameMode.VIP):
                        // VIP mode fails when the VIP's HP reaches 0. A clear comes through
                        // doVIP_GameOver instead.
                        updateGUI();
                        //遊戲結束判斷人質死亡
                        if (ai_VIP.getHP() <= 0) {
                            gameResult = GAME_RESULT.LEVEL_FAIL;
                            doGameOver();
                            return;
                        }
                        break;
                    case (GameMode.Boss):
                        // Boss mode clears when the boss's HP reaches 0, or when its ModelHP is
                        // gone after it has spawned. Running out of time fails the level.
                        timeLeft -= Time.deltaTime;
                        updateGUI();

                        //遊戲結束判斷boss死亡
                        if ((HP_Boss && HP_Boss.getHP() <= 0) || (isBossAlive && HP_Boss == null)) {
                            gameResult = GAME_RESULT.LEVEL_CLEAR;
                            doGameOver();
                            return;
                        }
                        if (timeLeft <= 0) {
                            gameResult = GAME_RESULT.LEVEL_FAIL;
                            doGameOver();
                            return;
                        }
                        break;
                    case (GameMode.Hunting):
                        timeLeft -= Time.deltaTime;
                        updateGUI();
                        // Hunting clears only if the collected meat has reached FAIL_HIT when time
                        // runs out. For example, FAIL_HIT 10 with 9 meat fails.
                        if (timeLeft <= 0) {
                            gameResult = (huntingMeat < current_level_data[(int)LevelData.LEVEL_DATA_COL.FAIL_HIT]) ? GAME_RESULT.LEVEL_FAIL : GAME_RESULT.LEVEL_CLEAR;
                            doGameOver();
                            return;
                        }
                        break;
                    case (GameMode.Assault):
                        timeLeft -= Time.deltaTime;
                        updateGUI();
                        // Assault, like Survival, clears when time runs out.
                        if (timeLeft <= 0) {
                            gameResult = GAME_RESULT.LEVEL_CLEAR;
                            doGameOver();
                            return;
                        }
                        break;
                }
                //關卡類型**End**


                //檢查切換Wave----Start----
			    if(wavePassTime >= waveLimitTime &&
			       currentNpcCount <= generateOverlap_count && 
			       generateNpcCount <= 0 ) {
				
			        // Reached once three things hold: waveLimitTime has passed in this wave, alive
			        // enemies are at most generateOverlap_count, and the whole wave has spawned.
			        // With WAVE_COUNT 3, currentWaveIndex 1 or 2 still has waves left; at 3 the
			        // last wave is running.
			        if(currentWaveIndex < current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_COUNT]) {
					    // checkWaveInterval adds the gap between waves unless the last enemy
					    // escaped, and setNextWave resets wavePassTime.
					    if(checkWaveInterval(false)){ //wave 間隔時間
				            setNextWave();
						}
			        } else { // 最後一回合後,如果沒有敵人,跳出成功
			            // Only Campaign ends on clearing the last wave. The other modes end
			            // through their own checks above, and Hostage mode is excluded entirely.
			            if(currentNpcCount <= 0 && !isHostageMode) {
                            switch (ConstInstance.gameMode) {
                                case (GameMode.Campaign):
                                    //正常式
                                    gameResult = GAME_RESULT.LEVEL_CLEAR;
                                    doGameOver();
                                    break;
                                case (GameMode.Boss):
                                    break;
                                case (GameMode.Assault):
                                    break;
                                case (GameMode.Survival):
                                    break;
                                case (GameMode.Hostage):
                                    break;
                                case (GameMode.Hunting):
                                    break;
                                case (GameMode.VIP):							
                                    break;
                            }
			            }
			        }
			    } else { // 本次 wave wayPoint時間
		            // Counting wavePassTime and spawning only happen while the wave is still
		            // running; once the switch conditions hold, neither advances.
		            wavePassTime += Time.deltaTime;
			        generateNpcCheck(false);
			    }
			    //檢查切換Wave----End----
                //遊戲進行中 **End**
                break;
            case (GAME_STATUS_GAMEOVER):
                // Waits gameOverTimePeriod seconds of real time, since realtimeSinceStartup
                // ignores timeScale, and for the result banner object to be gone.
                if (Time.realtimeSinceStartup > gameOverTimePass + gameOverTimePeriod &&
                    myShowStageLevelObject == null) {
                    if (UnityEngine.Debug.isDebugBuild) {
                        UnityEngine.Debug.Log(" GameOver !!!");
                    }
                    // Switching to RESULT first makes this block run only once.
                    gameStatus = GAME_STATUS_RESULT;

                    // result is playerInfo's array. Slot 2 gets a mode figure: remaining seconds
                    // for Boss, saves for Hostage, the VIP's remaining HP, or meat for Hunting.
                    // Hunting also replaces slot 0 with its best combo after banking the current
                    // run.
                    int[] result = playerInfo.getResult();
                    switch (ConstInstance.gameMode) {
                        case (GameMode.Campaign):
                        case (GameMode.Assault):
                        case (GameMode.Survival):
                            break;
                        case (GameMode.Boss):
                            // Whole seconds left, never below 0.
                            result[2] = Mathf.Max(0, (int)(timeLeft));
                            break;
                        case (GameMode.Hostage):
                            result[2] = hostageSaveCount;
                            break;
                        case (GameMode.VIP):
                            result[2] = Mathf.Max(0, (int)(ai_VIP.getHP()));
                            break;
                        case (GameMode.Hunting):
                            result[2] = huntingMeat;
                            bestHuntingCombo = Mathf.Max(bestHuntingCombo, currentHuntingCombo);
                            result[0] = bestHuntingCombo;
                            break;
                    }
                    // The second argument is true when the level failed.
                    gameResultHandler.updateResults(result, (gameResult == GAME_RESULT.LEVEL_FAIL) ? true : false);
                    gamePanel.gameObject.SetActive(false);
                    // setPause(true) also pauses input and every AI, and forces a garbage
                    // collection.
                    setPause(true);
                    gameResultHandler.showGameResult(true);
                }
                break;
				case (GAME_STATUS_RESULT): //遊戲結束畫面中
		            break;
				case (GAME_STATUS_PAUSE):
					break;
				// While in this state, doGameOver runs every frame, counting down the end slow
				// motion before moving on to GAMEOVER.
				case (GAME_STATUS_SLOWMOTION):
					doGameOver();
					break;
			}
		}
	}

    // 根據目前第幾波設定應該Wave Level的總數和種類
    public override void InitWaves() {
        //初始化 波群出現敵人的種類陣列 wave_0 = [ NpcIdx, NpcIdx, NpcIdx, ...]
        UnityScript.Lang.Array tempArray = null;
        // Builds every wave before play. It loads one template per NPC row, places special groups
        // first, and spreads the remaining units at random under the per-wave weight, count and
        // model limits. Each wave then gets sorted random spawn times and, in static mode, a
        // waypoint per entry. Called once from the LOAD state.
        UnityScript.Lang.Array tempArray2 = null;
        // Every wave starts with an empty list, because the placement helpers append to
        // current_level_waves_id[i].
        for (int i = 0; i < current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_COUNT]; i++) {
            current_level_waves_id.Add(i, new UnityScript.Lang.Array());
        }
        //先準備遊戲用模型	Start!!
        int generateNpc_count = 0;
        GameObject npc = null;
        // Root for all templates, placed at (25,1,0). Templates sit at z = -5 × row, e.g. row 3 at
        // z -15.
        GameObject npcCloth = new GameObject();
        npcCloth.name = "NpcModel"; //命名
        npcCloth.transform.position = new Vector3(25, 1, 0); //定位移
        int[] profileData = null;
        UnityScript.Lang.Array tempArray3 = null;
        SPECIAL_AI_TYPE AITypeNum;

        // Loads one template per row. generateNpc_count adds up every row's unit count, companions
        // of special NPCs included.
        for (int npcIdx = 0; npcIdx < current_level_data[(int)LevelData.LEVEL_DATA_COL.NPC_END]; npcIdx++) {
            generateNpc_count += LevelData.getNpcCount(current_level_data, npcIdx);

            int modelIdx = LevelData.getNpcModel(current_level_data, npcIdx);
            // The template is named after the MODEL enum value of its model index.
            string npcName = ((MODEL)modelIdx).ToString();

            int tempNpcEquipment1 = LevelData.getNpcEquipment1(current_level_data, npcIdx);
            int tempNpcEquipment2 = LevelData.getNpcEquipment2(current_level_data, npcIdx);
            int tempNpcAnimatorIdx = LevelData.getNpcAnimatorIdx(current_level_data, npcIdx);

            if (!NpcModel.Contains(npcIdx)) {
                profileData = LevelData.getNpcProfileData(LevelData.getNpcProfile(current_level_data, npcIdx));
                AITypeNum = (SPECIAL_AI_TYPE)profileData[(int)LevelData.NPC_PROFILE_COL.AI_TYPE];
                // MOTORCYCLE loads without equipment and KIDNAPPER with equipment1 only, because
                // those equipment columns also name companion NPC rows. For MOTORCYCLE they are
                // the rider and gunner; for KIDNAPPER, equipment2 is the captive.
                if (checkSpecialNpc((int)AITypeNum)) {
                    if(UnityEngine.Debug.isDebugBuild)
                        Debug.LogWarning("InitWave LoadModelPrefab specialNpcAIType = " + (int)AITypeNum);
                    switch (AITypeNum)
                    {
                        case SPECIAL_AI_TYPE.MOTORCYCLE:
                            npc = LevelData.LoadModelPrefab(modelIdx, -1, -1, tempNpcAnimatorIdx);
                            break;
                        case SPECIAL_AI_TYPE.KIDNAPPER:
                            npc = LevelData.LoadModelPrefab(modelIdx, tempNpcEquipment1, -1, tempNpcAnimatorIdx);
                            break;
                        case SPECIAL_AI_TYPE.HELICOPTER_BOSS:
                        case SPECIAL_AI_TYPE.HOSTAGE:
                            npc = LevelData.LoadModelPrefab(modelIdx, tempNpcEquipment1, tempNpcEquipment2, tempNpcAnimatorIdx);
                            break;
                    }

                } else {
                    npc = LevelData.LoadModelPrefab(modelIdx, tempNpcEquipment1, tempNpcEquipment2, tempNpcAnimatorIdx);
                }


                npc.name = npcName; //命名
                npc.transform.parent = npcCloth.transform;
                npc.transform.localPosition = new Vector3(0,0,- npcIdx * 5); //定位移
                
                Animator npcAnimator = npc.GetComponent<Animator>();

                // Templates keep their Animator off; generateNpc turns it on when an instance
                // spawns.
                if (npcAnimator)
                    npcAnimator.enabled = false;

                // Each row's entry is an Array so that prepareGenerateAllNpc can later store all
                // its pooled copies there.
                NpcModel.Add(npcIdx, new UnityScript.Lang.Array());
                (NpcModel[npcIdx] as UnityScript.Lang.Array).Add(npc);
            }
        }
        //先準備遊戲用模型	End!!

        // 紀錄各波群所對應模型是否已有使用 wave_0 = [0 = unused, 1 = used]
        for (int i = 0; i < current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_COUNT]; i++) {
            // Flags start at 0 for every row in every wave.
            usedModel.Add(i, new int[current_level_data[(int)LevelData.LEVEL_DATA_COL.NPC_END]]);
        }

        if (UnityEngine.Debug.isDebugBuild) {
            UnityEngine.Debug.Log(">>Wave Total NpcCount = " + generateNpc_count);
        }
	
		// Consistency checks on the level row, run only in debug builds.
		if (UnityEngine.Debug.isDebugBuild && generateNpc_count < current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_COUNT] ) {
            UnityEngine.Debug.LogError("NpcCount must large than WaveCount");
		}
		
		if (UnityEngine.Debug.isDebugBuild && current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_MODLE_LIMIT] < 1) {
            UnityEngine.Debug.LogError("LEVEL_DATA_COL.WAVE_MODLE_LIMIT must large than 1");
		}
		
		if (UnityEngine.Debug.isDebugBuild) {
			checkSpecialModelLimit();
		}
		
		if (UnityEngine.Debug.isDebugBuild) {
			checkNpcWeight();
		}
		

        // 特種兵優先分派至波群
        int specialnpcidx_count = 0; //計算
        // Special rows are placed first and must head the NPC list, since the loop stops at the
        // first non-special row. Each MOTORCYCLE unit removes 3 entries from the normal pool
        // (bike, rider, gunner) and each KIDNAPPER unit removes 2, because their companions are
        // placed with them.
        int npcOrder = 0;
		for (npcOrder = 0; npcOrder < current_level_data[(int)LevelData.LEVEL_DATA_COL.NPC_END]; npcOrder++) {
			profileData = LevelData.getNpcProfileData(LevelData.getNpcProfile(current_level_data, npcOrder));
            AITypeNum = (SPECIAL_AI_TYPE)profileData[(int)LevelData.NPC_PROFILE_COL.AI_TYPE];
            if (checkSpecialNpc((int)AITypeNum)) {
				if(UnityEngine.Debug.isDebugBuild)
					Debug.LogWarning("InitWave setNpctoWave specialNpcAIType = " + (int)AITypeNum);

                int tempNpc_count = LevelData.getNpcCount(current_level_data, npcOrder);
				switch (AITypeNum) {
                    case SPECIAL_AI_TYPE.MOTORCYCLE:
                        generateNpc_count -= tempNpc_count * 3;
                        setMotorcycletoWave(npcOrder, tempNpc_count);
                        specialnpcidx_count += 2;
						break;
                    case SPECIAL_AI_TYPE.KIDNAPPER:
                        generateNpc_count -= tempNpc_count * 2;
                        setKidnappertoWave(npcOrder, tempNpc_count);
                        specialnpcidx_count++;
						break;
                    case SPECIAL_AI_TYPE.HOSTAGE:
                        generateNpc_count -= tempNpc_count;
                        setHostagetoWave(npcOrder, tempNpc_count);
						break;
                    case SPECIAL_AI_TYPE.HELICOPTER_BOSS:
                        generateNpc_count -= tempNpc_count;
                        // The helicopter is placed once into its wave-start wave.
                        setHelicopterBosstoWave(npcOrder);
						break;
				}
			} else {
				break;
			}
		}
        if(UnityEngine.Debug.isDebugBuild)
			Debug.Log(">>Wave Normal NpcCount = " + generateNpc_count);
        // One cell per normal unit left after the special entries are taken out.
        int[] tempArray5 = new int[generateNpc_count];
        // Skips the companion rows, which must directly follow the special rows. Example: rows 0
        // MOTORCYCLE, 1 rider, 2 gunner, 3 soldier. The loop above stops at 1, specialnpcidx_count
        // is 2, so normal rows start at 3.
        npcOrder += specialnpcidx_count;
        int tempArray5_fill = 0;
        int leftNpcCount = 0;
        // Lists each normal row once per unit. For example, row 3 with count 2 and row 4 with
        // count 1 give [3, 3, 4] before shuffling.
        for (; npcOrder < current_level_data[(int)LevelData.LEVEL_DATA_COL.NPC_END]; npcOrder++) {
            leftNpcCount = LevelData.getNpcCount(current_level_data, npcOrder);
			if(UnityEngine.Debug.isDebugBuild)
                Debug.Log(">> i=" + npcOrder + ", leftNpcCount=" + leftNpcCount);
			
            for (int i = 0; i < leftNpcCount; i++) {
                tempArray5[tempArray5_fill] = npcOrder; //npc編號
                tempArray5_fill++;
            }
        }

        //亂序
        tempArray5 = Utility.Shuffle(tempArray5);

        // 將亂序排序好的波群種類存入 wave_0 = [ NpcIdx, NpcIdx, NpcIdx, ...]
        int tempArray5_idx = 0;
        // Gives each still-empty wave one NPC from the shuffled list, so no wave is left without
        // enemies; waves already holding special NPCs are skipped. If the drawn NPC's wave-start
        // comes after this wave, resetNpctoWave swaps in an entry from past the first WAVE_COUNT
        // positions.
        for (int i = 0; i < current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_COUNT]; i++) {
            if (tempArray5_idx < tempArray5.Length) {
                tempArray = current_level_waves_id[i] as UnityScript.Lang.Array;
                if (tempArray.length > 0)
                    continue;
                //check-tempArray5[tempArray5_idx]有無超過wavestart，有則重新排列
                if (i < LevelData.getNpcWaveStart(current_level_data, tempArray5[tempArray5_idx])) {
                    tempArray5 = resetNpctoWave(tempArray5, tempArray5_idx, current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_COUNT]);
                }
                // Seeds are placed directly, without the weight and model checks.
                tempArray.Add(tempArray5[tempArray5_idx]);
                (usedModel[i] as int[])[tempArray5[tempArray5_idx]] = 1;
                tempArray5_idx++;
            }
        }
		
        // Waves_id 剩餘的波群分別設置遊戲立即出現的人數
        for (int i = tempArray5_idx; i < generateNpc_count; i++) {
            // Everything not used as a seed goes through setNpctoWave, which picks a random wave
            // that still has room.
            setNpctoWave(tempArray5[i]);
        }

        // Recounts the level total from what was actually placed, so units that fit no wave are
        // not counted.
        generateTotalNpcCount = 0;
        foreach (int i in current_level_waves_id.Keys) {
            if (UnityEngine.Debug.isDebugBuild) {
                UnityEngine.Debug.Log("[ Wave ID " + i + " ] = " + current_level_waves_id[i] + ", used models = " + getModelCount(i));
            }
            tempArray2 = current_level_waves_id[i] as UnityScript.Lang.Array;
            generateTotalNpcCount += tempArray2.length;
        }
        if (UnityEngine.Debug.isDebugBuild && generateTotalNpcCount < tempArray5.Length) {
            UnityEngine.Debug.LogWarning("LeveData set (" + tempArray5.Length + ")Npcs, but current assign only (" + generateTotalNpcCount + ")");
        }

        updateGUI();

        // Static mode builds the waypoint list once here; dynamic mode rebuilds it per NPC inside
        // setNpcPoint.
        if (!ConstInstance.dynamicMode)
            EnemyWayPoint.RebuildWaypointList();

        //存入波群中每個敵人預計產生時間
        Hashtable tempHashtable3 = null;
		// Each wave draws spawn times in [0, WAVE_GENERATE_TIME_RANDOM), sorts them and hands them
		// out by position. Entries therefore spawn in list order at non-decreasing times, and
		// generateNpcCheck relies on this by checking only the next entry.
		for (int i = 0; i < current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_COUNT]; i++) {
            tempArray = new UnityScript.Lang.Array(); // Wave 間的時間次序
            tempArray2 = current_level_waves_id[i] as UnityScript.Lang.Array;
            for (int j = 0; j < tempArray2.length; j++) {
                tempArray.Add(UnityEngine.Random.Range(0f, (float)current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_GENERATE_TIME_RANDOM]));
            }
            tempArray.Sort();//順序由小到大

            // Static mode fixes every waypoint now. The three WayPointCheck sets shift forward
            // once per wave, so overlapping waves avoid each other's points.
            if (!ConstInstance.dynamicMode) {
                tempArray3 = new UnityScript.Lang.Array();
                //隨機定義生成點wayPointID 的 Array
                if (isWaveOverlap) {
                    preSecondWaveWayPointCheck = preFirstWaveWayPointCheck;
                    preFirstWaveWayPointCheck = WayPointCheck;
                }
                // A new set for each wave; when overlap is on, the old one has already moved into
                // the previous-wave slots.
                WayPointCheck = new System.Collections.Hashtable();
                for (int j = 0; j < tempArray2.length; j++) {
                    // -1 means the row has no waypoint list and -2 that none was free. Both are
                    // stored and later make the spawn fail in setNpcAI.
                    int tempIdx = setNpcPoint((int)tempArray2[j]);
                    if (UnityEngine.Debug.isDebugBuild && tempIdx == -2) {
                        UnityEngine.Debug.LogError("" + i + "-" + j + "-> Error!!! Can not find any waypoint");
                    }

                    profileData = LevelData.getNpcProfileData(LevelData.getNpcProfile(current_level_data, (int)tempArray2[j]));
                    AITypeNum = (SPECIAL_AI_TYPE)profileData[(int)LevelData.NPC_PROFILE_COL.AI_TYPE];
                    if (checkSpecialNpc((int)AITypeNum)) {
                        if (UnityEngine.Debug.isDebugBuild)
                            Debug.LogWarning("InitWave setNpcPoint specialNpcAIType = " + (int)AITypeNum);
                        // A group shares its leader's waypoint, and its companions' entries are
                        // skipped: j moves 2 further for MOTORCYCLE and 1 for KIDNAPPER, so
                        // tempArray3 stays aligned with tempArray2.
                        switch (AITypeNum)
                        {
                            case SPECIAL_AI_TYPE.MOTORCYCLE:
                                tempArray3.Add(tempIdx);	// MOTORCYCLE(x3)
                                tempArray3.Add(tempIdx);	// MOTORCYCLE(x3)
                                tempArray3.Add(tempIdx);	// MOTORCYCLE(x3)
                                j = j + 2;
						        break;
                            case SPECIAL_AI_TYPE.KIDNAPPER:
                                tempArray3.Add(tempIdx);	// KIDNAPPER(x2)
                                tempArray3.Add(tempIdx);	// KIDNAPPER(x2)
                                j++;
						        break;
                            case SPECIAL_AI_TYPE.HOSTAGE:
                            case SPECIAL_AI_TYPE.HELICOPTER_BOSS:
                                tempArray3.Add(tempIdx);	// HOSTAGE
						        break;
					    }
				    } else {
					    tempArray3.Add(tempIdx);		// 一般Npc
				    }
                }
                if (UnityEngine.Debug.isDebugBuild) {
                    UnityEngine.Debug.Log("" + i + "->Npc_point = " + tempArray3);
                }
            }

            // wave間敵人結構陣列 Wave_0 = { EnemyID : [generateTimeRandom, EnemyKind, waypoint ] }
            tempHashtable3 = new System.Collections.Hashtable();
            for (int j = 0; j < tempArray2.length; j++) {

                UnityScript.Lang.Array enemyData = new UnityScript.Lang.Array();
                enemyData.Add(tempArray[j]);	// 產生的時間
                enemyData.Add(tempArray2[j]);	// 敵人ID
                if (!ConstInstance.dynamicMode)
                    enemyData.Add(tempArray3[j]);	// waypiont
                tempHashtable3.Add(j, enemyData);
            }
            current_level_waves_data.Add(i, tempHashtable3);
        }
    }

    //設定生成點NpcIdx敵人出現的waypoint
    public override int setNpcPoint(int npcIdx) {
        // Picks a waypoint id for one spawn of row npcIdx from EnemyWayPoint.NpcIDHashtable and
        // marks it taken in the current wave through checkPoint. Returns the id, -1 when the row
        // has no waypoint list, or -2 when every candidate is taken.
        if (ConstInstance.dynamicMode)	//動態移動
            EnemyWayPoint.RebuildWaypointList(npcIdx);

        //由Npc idx取得AIType陣列中可使用的Point陣列
        var _npcArray = EnemyWayPoint.NpcIDHashtable[npcIdx] as UnityScript.Lang.Array;

        if (RuntimeServices.EqualityOperator(_npcArray, null) || _npcArray.length == 0) {
            if (UnityEngine.Debug.isDebugBuild) {
                UnityEngine.Debug.LogWarning(npcIdx + "-> Warning!!! No waypoint or no need set");
            }
            return -1; //-1為無waypoint檢查要求
        }

        int[] tempArray = null;
        int j;
        //取得fixpoint
        if (ConstInstance.dynamicMode && generateFixPoint_count > 0) {
            // While the wave's fixed-point quota lasts, dynamic spawns prefer waypoints with
            // Follow_Camera off. A successful pick uses up one unit of the quota; a failure falls
            // through to the full list.
            UnityScript.Lang.Array fixPointArray = new UnityScript.Lang.Array();
            for (j = 0; j < _npcArray.length; j++) {
                EnemyWayPoint tempWP = EnemyWayPoint.Find((int)_npcArray[j]) as EnemyWayPoint;
                if (tempWP && !tempWP.Follow_Camera) {
                    fixPointArray.Add(_npcArray[j]);
                }
            }
            if (fixPointArray.length > 0) {
                if (UnityEngine.Debug.isDebugBuild)
                    Debug.Log("fixPointArray=" + fixPointArray);
                tempArray = new int[fixPointArray.length];
                for (j = 0; j < fixPointArray.length; j++)
                    tempArray[j] = (int)fixPointArray[j];

                int pointIdx = checkPoint(tempArray);
                if (pointIdx != -1) {
                    generateFixPoint_count -= 1; //變數要減一!!
                    return pointIdx;
                } else {
                    if (UnityEngine.Debug.isDebugBuild)
                        UnityEngine.Debug.LogWarning("Can not find useable Fix waypoint!!! npcIdx= " + npcIdx);
                }
            } else {
                if (UnityEngine.Debug.isDebugBuild)
                    UnityEngine.Debug.LogWarning("No Fix waypoint!!!");
            }
        }

        //取得點WayPoint
        tempArray = new int[_npcArray.length];
        for (j = 0; j < tempArray.Length; j++)
            tempArray[j] = (int)_npcArray[j];

        // Falls back to any candidate, fixed or following.
        var pointIdx2 = checkPoint(tempArray);
        if (pointIdx2 != -1) {
            return pointIdx2;
        }

        if (UnityEngine.Debug.isDebugBuild)
            UnityEngine.Debug.LogWarning("Can not find useable Follow waypoint!!!");

        // After the copy loop, j equals tempArray.Length, so this returns -2, the "no free
        // waypoint" code that InitWaves logs.
        return ((j != tempArray.Length) ? -1 : -2);
    }
	
	/// <summary>
	/// Tries the candidates in random order and returns the first id not taken in the current wave,
	/// nor, when waves overlap, in the two previous waves. A pick also reserves its
	/// TwoWay_Support_matchPoint, so the paired point is not given to another spawn of the wave.
	/// Returns -1 when nothing is free.
	/// </summary>
	public override int checkPoint(int[] tempArray2) {
        tempArray2 = Utility.Shuffle(tempArray2);
        for (int k = 0; k < tempArray2.Length; k++) {
            if ( (!isWaveOverlap && !WayPointCheck.Contains(tempArray2[k])) ||
                 (isWaveOverlap && !WayPointCheck.Contains(tempArray2[k]) && !preFirstWaveWayPointCheck.Contains(tempArray2[k]) && !preSecondWaveWayPointCheck.Contains(tempArray2[k])) ) {
                WayPointCheck.Add(tempArray2[k], 1);
                EnemyWayPoint tempWP = EnemyWayPoint.Find(tempArray2[k]);
                if (tempWP && tempWP.TwoWay_Support && !WayPointCheck.Contains(tempWP.TwoWay_Support_matchPoint))
                    WayPointCheck.Add(tempWP.TwoWay_Support_matchPoint, 1);
                return tempArray2[k];
            }
        }
        return -1;
	}

    /// <summary>
    /// Places NpcCount units of one row with one single-unit call each.
    /// </summary>
    public override void setNpctoWave(int NpcIdx, int NpcCount) {
        for (int i = 0; i < NpcCount; i++) {
            setNpctoWave(NpcIdx);
        }
    }

    /// <summary>
    /// Tries the waves in random order and appends NpcIdx to the first that passes both
    /// chectWaveLimit and checkModelLimit, marking the row as used there. If no wave passes, the
    /// unit is not placed.
    /// </summary>
    public override void setNpctoWave(int NpcIdx) {
        int[] tempArray;
        UnityScript.Lang.Array tempArray2 = null;

        tempArray = new int[current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_COUNT]];
        for (int i = 0; i < current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_COUNT]; i++) {
            tempArray[i] = i;
        }
        tempArray = Utility.Shuffle(tempArray);

        int j = 0;
        while (j < current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_COUNT]) {
            if (chectWaveLimit(tempArray[j], NpcIdx) && checkModelLimit(tempArray[j], NpcIdx)) {
                (usedModel[tempArray[j]] as int[])[NpcIdx] = 1;
                tempArray2 = current_level_waves_id[tempArray[j]] as UnityScript.Lang.Array;
                tempArray2.Add(NpcIdx);
                break;
            }
            j++;
        }
        // j only reaches WAVE_COUNT when every wave refused the unit.
        if (UnityEngine.Debug.isDebugBuild && j == current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_COUNT]) {
            UnityEngine.Debug.LogError("NpcIdx " + NpcIdx + " can not set to any Wave");
        }
    }

    // 查看目前波群是否已經超過限制人數
    public override bool chectWaveLimit(int waveID, int newNpcIdx) {
        // Refuses waves before the row's wave-start, then checks weight. For example,
        // WAVE_WEIGHT_LIMIT 10, entries weighing 3+3+2 = 8 and a new weight of 3 give 11, so the
        // result is false.
        if (waveID < LevelData.getNpcWaveStart(current_level_data, newNpcIdx)) {
            if (UnityEngine.Debug.isDebugBuild) {
                UnityEngine.Debug.Log("chectWaveLimit: Can not set NpcIdx " + newNpcIdx + " at wave " + waveID + "(Wave Start:" + LevelData.getNpcWaveStart(current_level_data, newNpcIdx) + ")");
            }
            return false;

        }
        int weightCount = 0;
        int newNpcIdxCount = 0;
        UnityScript.Lang.Array currIdxInWave;
        currIdxInWave = current_level_waves_id[waveID] as UnityScript.Lang.Array;
        foreach (int idx in currIdxInWave) {
            weightCount += LevelData.getNpcWeight(current_level_data, idx);
            if (idx == newNpcIdx) {
                newNpcIdxCount++;
            }
        }

        bool result = ((weightCount + LevelData.getNpcWeight(current_level_data, newNpcIdx)) <= current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_WEIGHT_LIMIT]);
        if (result) {
            // A per-row count limit of 0 means no cap. Otherwise the wave must hold fewer copies
            // of this row than the limit.
            if (LevelData.getNpcCountLimit(current_level_data, newNpcIdx) != 0) {
                result = (newNpcIdxCount < LevelData.getNpcCountLimit(current_level_data, newNpcIdx));
            }
        }
        return result;
    }
	
	/// <summary>
	/// Debug check: a row heavier than WAVE_WEIGHT_LIMIT could never pass chectWaveLimit.
	/// </summary>
	public override void checkNpcWeight() {
		int weight;
        for (int i = 0; i < current_level_data[(int)LevelData.LEVEL_DATA_COL.NPC_END]; i++) {
			weight = LevelData.getNpcWeight(current_level_data, i);
			if(weight > current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_WEIGHT_LIMIT] && UnityEngine.Debug.isDebugBuild) {
				UnityEngine.Debug.LogError("NPC Index " + i + " weight(" + weight + ") must smaller than wave limit(" + current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_WEIGHT_LIMIT] + ")");
			}
		}		
	}

    // 查看目前波群是否已經超過模型使用總數限制,或是該波群是否曾出現該Npc
    public override bool checkModelLimit(int waveID, int newNpcIdx) {
        // A row already in the wave adds no new model, so it always passes. Otherwise the wave
        // must have fewer than WAVE_MODLE_LIMIT distinct rows; a limit of 3 with rows 1, 4 and 6
        // present refuses a fourth.
        if ((usedModel[waveID] as int[])[newNpcIdx] == 1) {
            return true;
        } else {
            if (getModelCount(waveID) >= current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_MODLE_LIMIT]) {
                if (UnityEngine.Debug.isDebugBuild) {
                    UnityEngine.Debug.Log("checkModelLimit: Wave " + waveID + " has up to ModelLimit = " + current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_MODLE_LIMIT]);
                }
                return false;
            }else{
                return true;
            }
        }
    }

    // 回傳該波群出現模型的數量
    public override int getModelCount(int waveID) {
        // Counts the distinct rows flagged in the wave.
        var usedModel_wave = usedModel[waveID] as int[];
        int Count = 0;
        for (int i = 0; i < usedModel_wave.Length; i++) {
            if (usedModel_wave[i] == 1)
                Count++;
        }
        return Count;
    }
	
	/// <summary>
	/// Debug check that one wave can hold a whole special group's distinct models: 3 for
	/// MOTORCYCLE, 2 for KIDNAPPER, and the helicopter's own weight for HELICOPTER_BOSS.
	/// </summary>
	public override void checkSpecialModelLimit() {
		int[] profileData;
        int specialNpcAIType;
        for (int i = 0; i < current_level_data[(int)LevelData.LEVEL_DATA_COL.NPC_END]; i++) {
            profileData = LevelData.getNpcProfileData(LevelData.getNpcProfile(current_level_data, i));
            specialNpcAIType = profileData[(int)LevelData.NPC_PROFILE_COL.AI_TYPE];
            if (checkSpecialNpc(specialNpcAIType)) {
                switch ((SPECIAL_AI_TYPE)specialNpcAIType)
                {
                    case SPECIAL_AI_TYPE.MOTORCYCLE:
                        if (current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_MODLE_LIMIT] < 3 && UnityEngine.Debug.isDebugBuild) {
                            UnityEngine.Debug.LogError("checkSpecialModelLimit() wave model limit(" + current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_MODLE_LIMIT] + ") must equal or larger than MOTORCYCLE idx " + i + " model(3)");
                        }
						break;
                    case SPECIAL_AI_TYPE.KIDNAPPER:
                        if (current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_MODLE_LIMIT] < 2 && UnityEngine.Debug.isDebugBuild) {
                            UnityEngine.Debug.LogError("checkSpecialModelLimit() wave model limit(" + current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_MODLE_LIMIT] + ") must equal or larger than KIDNAPPED idx " + i + " model(2)");
                        }
						break;
                    case SPECIAL_AI_TYPE.HOSTAGE:
						break;
                    case SPECIAL_AI_TYPE.HELICOPTER_BOSS:
                        if (current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_MODLE_LIMIT] < LevelData.getNpcWeight(current_level_data, i) && UnityEngine.Debug.isDebugBuild) {
                            UnityEngine.Debug.LogError("checkSpecialModelLimit() wave model limit(" + current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_MODLE_LIMIT] + ") must equal or larger than KIDNAPPED idx " + i + " model(2)");
                        }
						break;
				}
					
            }
        }
	}
	
    // 是否是特殊NPC, 直升機/機車/綁架/人質
    public override bool checkSpecialNpc(int AIType) {
        // True for the four AI types that need grouped placement and spawning; InitWaves,
        // generateNpcCheck and checkSpecialModelLimit branch on it.
        return 
            ( 
              ((SPECIAL_AI_TYPE)AIType == SPECIAL_AI_TYPE.MOTORCYCLE) ||
              ((SPECIAL_AI_TYPE)AIType == SPECIAL_AI_TYPE.KIDNAPPER) ||
              ((SPECIAL_AI_TYPE)AIType == SPECIAL_AI_TYPE.HOSTAGE) ||
              ((SPECIAL_AI_TYPE)AIType == SPECIAL_AI_TYPE.HELICOPTER_BOSS)
            );
    }
	
	public override void setMotorcycletoWave(int NpcIdx, int NpcCount) { //於所有波群中指定機車,需要優先指定
		for (int i = 0; i < NpcCount; i++) {
            setMotorcycletoWave(NpcIdx);
        }
	}
    // Waves_id 剩餘的wave 分別設置遊戲立即出現的人數(機車)
	public override void setMotorcycletoWave(int NpcIdx) { //先判斷波群中是否可安插NpcIdx,波群未超過人數
        // Only the bike's own limits are checked. The rider (equipment1 row) and gunner
        // (equipment2 row) are appended right after it in the same wave, flagged as used, and one
        // unit is taken from each of their counts, so the three stay adjacent for
        // generateNpcCheck. A companion with no units left is skipped.
        int[] tempArray;
        UnityScript.Lang.Array tempArray2 = null;

        tempArray = new int[current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_COUNT]];
        for (int i = 0; i < current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_COUNT]; i++) {
            tempArray[i] = i;
        }
        tempArray = Utility.Shuffle(tempArray);
        int newidx = 0;

        int j;
        for (j = 0; j < current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_COUNT]; j++) {
            if (chectWaveLimit(tempArray[j], NpcIdx) && checkModelLimit(tempArray[j], NpcIdx)) {
                (usedModel[tempArray[j]] as int[])[NpcIdx] = 1;
                tempArray2 = current_level_waves_id[tempArray[j]] as UnityScript.Lang.Array;
                tempArray2.Add(NpcIdx);

                newidx = LevelData.getNpcEquipment1(current_level_data, NpcIdx);
                if (LevelData.getNpcCount(current_level_data, newidx) > 0) {
                    (usedModel[tempArray[j]] as int[])[newidx] = 1;
                    tempArray2.Add(newidx);
                    LevelData.decreaseNpcCount(current_level_data, newidx);
                } else {
                    if (UnityEngine.Debug.isDebugBuild) {
                        UnityEngine.Debug.LogError("setMotorcycle Equipment1 extraIdx " + newidx + " is not enought to set!");
                    }
                }

                newidx = LevelData.getNpcEquipment2(current_level_data, NpcIdx);
                if (LevelData.getNpcCount(current_level_data, newidx) > 0) {
                    (usedModel[tempArray[j]] as int[])[newidx] = 1;
                    tempArray2.Add(newidx);
                    LevelData.decreaseNpcCount(current_level_data, newidx);
                } else {
                    if (UnityEngine.Debug.isDebugBuild) {
                        UnityEngine.Debug.LogError("setMotorcycle Equipment2 extraIdx " + newidx + " is not enought to set!");
                    }
                }
                
                break;
            }
        }
        if (UnityEngine.Debug.isDebugBuild && j == current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_COUNT]) {
            UnityEngine.Debug.LogWarning("setMotorcycle NpcIdx " + NpcIdx + " can not set to any Wave");
        }
        if (UnityEngine.Debug.isDebugBuild) {
            Debug.Log("setMotorcycle NpcIdx,Rider,Shooter: " + NpcIdx + "," + LevelData.getNpcEquipment1(current_level_data, NpcIdx) + "," + LevelData.getNpcEquipment2(current_level_data, NpcIdx) + " at wave " + tempArray[j]);
        }
    }

    // Waves_id 剩餘的wave 分別設置遊戲立即出現的人數(綁架)
    public override void setKidnappertoWave(int NpcIdx, int NpcCount) { //於所有波群中指定綁架,需要優先指定
        for (int i = 0; i < NpcCount; i++) {
            setKidnappertoWave(NpcIdx);
        }
    }
	/// <summary>
	/// Works like setMotorcycletoWave with a single companion: the captive named by equipment2 is
	/// appended right after the kidnapper, and one unit is taken from its count.
	/// </summary>
	public override void setKidnappertoWave(int NpcIdx) { //先判斷波群中是否可安插NpcIdx,波群未超過人數
        int[] tempArray;
        UnityScript.Lang.Array tempArray2 = null;

        tempArray = new int[current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_COUNT]];
        for (int i = 0; i < current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_COUNT]; i++) {
            tempArray[i] = i;
        }
        tempArray = Utility.Shuffle(tempArray);
        int newidx = 0;

        int j;
        for (j = 0; j < current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_COUNT]; j++) {
            if (chectWaveLimit(tempArray[j], NpcIdx) && checkModelLimit(tempArray[j], NpcIdx)) {
                (usedModel[tempArray[j]] as int[])[NpcIdx] = 1;
                tempArray2 = current_level_waves_id[tempArray[j]] as UnityScript.Lang.Array;
                tempArray2.Add(NpcIdx);

                newidx = LevelData.getNpcEquipment2(current_level_data, NpcIdx);
                if (LevelData.getNpcCount(current_level_data, newidx) > 0) {
                    (usedModel[tempArray[j]] as int[])[newidx] = 1;
                    tempArray2.Add(newidx);
                    LevelData.decreaseNpcCount(current_level_data, newidx);
                } else {
                    if (UnityEngine.Debug.isDebugBuild) {
                        UnityEngine.Debug.LogError("setKidnappertoWave Equipment2 extraIdx " + newidx + " is not enought to set!");
                    }
                }
                
                break;
            }
        }
        if (UnityEngine.Debug.isDebugBuild && j == current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_COUNT]) {
            UnityEngine.Debug.LogWarning("NpcIdx " + NpcIdx + " can not set to any Wave");
        }
    }
	
	public override void setHostagetoWave(int NpcIdx, int NpcCount) { //先依序在每個波群放一個人質,剩下的再隨機指定
        // Example: 3 waves and 5 hostages put one hostage into each of waves 0, 1 and 2 without
        // any limit checks, and the other 2 go to random waves that pass the limits. With fewer
        // hostages than waves, only the first NpcCount waves get one.
        int j;
        UnityScript.Lang.Array tempArray2 = null;

        for (j = 0; j < current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_COUNT]; j++) {
            if (j < NpcCount) {
                (usedModel[j] as int[])[NpcIdx] = 1;
                tempArray2 = current_level_waves_id[j] as UnityScript.Lang.Array;
                tempArray2.Add(NpcIdx);
            } else {
                break;
            }
        }
		
		for (; j < NpcCount; j++) {
            setHostagetoWave(NpcIdx);
        }
	}
	
    // Waves_id 剩餘的wave 分別設置遊戲立即出現的人數(人質)
	public override void setHostagetoWave(int NpcIdx) { //先判斷波群中是否可安插NpcIdx,波群未超過人數
        // Random placement under the same checks as setNpctoWave.
        int[] tempArray;
        UnityScript.Lang.Array tempArray2 = null;

        tempArray = new int[current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_COUNT]];
        for (int i = 0; i < current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_COUNT]; i++) {
            tempArray[i] = i;
        }
        tempArray = Utility.Shuffle(tempArray);

        int j = 0;
        for (j = 0; j < current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_COUNT]; j++) {
			if (chectWaveLimit(tempArray[j], NpcIdx) && checkModelLimit(tempArray[j], NpcIdx)) {
                (usedModel[tempArray[j]] as int[])[NpcIdx] = 1;
                tempArray2 = current_level_waves_id[tempArray[j]] as UnityScript.Lang.Array;
                tempArray2.Add(NpcIdx);
                break;
            }
        }
        if (UnityEngine.Debug.isDebugBuild && j == current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_COUNT]) {
            UnityEngine.Debug.LogWarning("NpcIdx " + NpcIdx + " can not set to any Wave");
        }
    }
	
	/// <summary>
	/// Adds one helicopter to its wave-start wave, with no limit checks and without flagging
	/// usedModel.
	/// </summary>
	public override void setHelicopterBosstoWave(int NpcIdx) { //於指定起始波群中放入直升機
        UnityScript.Lang.Array tempArray2 = null;
        tempArray2 = current_level_waves_id[LevelData.getNpcWaveStart(current_level_data, NpcIdx)] as UnityScript.Lang.Array;
        tempArray2.Add(NpcIdx);
        
		if (UnityEngine.Debug.isDebugBuild) {
			UnityEngine.Debug.LogWarning("setHelicopterBosstoWave " + LevelData.getNpcWaveStart(current_level_data, NpcIdx));
        }
	}
	
    // 與後段可合法出現的Npc交換位置
    public override int[] resetNpctoWave(int[] NpcArray, int swapIdx, int start){
        // Scans NpcArray from position start and swaps into swapIdx the first entry whose
        // wave-start is no greater than swapIdx. InitWaves passes WAVE_COUNT as start, past the
        // positions used as seeds. If no entry qualifies, the array comes back unchanged.
        int i;
        int swap;
        for (i = start; i < NpcArray.Length; i++) {
            if (swapIdx >= LevelData.getNpcWaveStart(current_level_data, NpcArray[i])) {
                if (UnityEngine.Debug.isDebugBuild) {
                    UnityEngine.Debug.Log("resetNpc: Swap NpcID " + NpcArray[swapIdx] + " to " + NpcArray[i]);
                }
                swap = NpcArray[swapIdx];
                NpcArray[swapIdx] = NpcArray[i];
                NpcArray[i] = swap;
                return NpcArray;
            }
        }
        if (UnityEngine.Debug.isDebugBuild) {
            UnityEngine.Debug.LogWarning("resetNpc: Can not find a legal ID");
        }
        return NpcArray;
    }

    // 檢查每回合之間的間隔時間,及該回合是否已經沒人了
    public override bool checkWaveInterval(bool setHostage) {
        // Returns true at once when the last removal on that side was an escape. Otherwise it
        // returns false, adding deltaTime each call, until waveIntervalPass exceeds
        // waveIntervalTime; the enemy and hostage sides share that counter.
        bool isLastCount = (setHostage) ? isLastHostageErase : isLastErase;
        if (isLastCount) {
            return true;
        } else {
            if (waveIntervalPass > waveIntervalTime) {
                return true;
            } else {
                waveIntervalPass += Time.deltaTime;
                return false;
            }
        }
    }

    public override void setNextWave(){
        setNextWave(false);
    }
    /// <summary>
    /// Starts the next enemy or hostage wave. It resets that side's counters, counts the entries to
    /// spawn, and fills the slot arrays with pooled instances in spawn order. Callers compare the
    /// wave index with WAVE_COUNT before calling.
    /// </summary>
    public override void setNextWave(bool setHostage) {
        if (setHostage) {
            currentHostageIndex = 0;
            currentHostageWaveIndex++;
            generateHostageTime = 0;
            isLastHostageErase = false;
        } else {
            currentNpcIndex = 0;
            currentWaveIndex++;
            generateNpcTime = 0;
            isLastErase = false;
            wavePassTime = 0;
        }
        waveIntervalPass = 0;

        // Minus 1 because the counter was just incremented, so the first call reads wave 0.
        var tempArray = current_level_waves_id[((setHostage)? currentHostageWaveIndex: currentWaveIndex)-1] as UnityScript.Lang.Array; //EnemyID
        if (setHostage) {
            generateHostageCount = getHostageCount(tempArray, true);
            if (UnityEngine.Debug.isDebugBuild) {
                UnityEngine.Debug.Log(tempArray + ", generateHostageCount = " + generateHostageCount);
            }
        } else {
            // In Hostage mode, enemy slots skip the hostage entries, which the hostage side
            // spawns.
            generateNpcCount = (!isHostageMode)? tempArray.length : getHostageCount(tempArray, false);
            if (UnityEngine.Debug.isDebugBuild) {
                UnityEngine.Debug.Log(tempArray + ", generateNpcCount = " + generateNpcCount);
            }
        }

        // Integer percentage: 7 spawns with FIX_POINT_RATIO 30 give 210 / 100 = 2 fixed-point
        // spawns. The value comes from generateNpcCount on both paths.
        generateFixPoint_count = generateNpcCount * current_level_data[(int)LevelData.LEVEL_DATA_COL.FIX_POINT_RATIO] / 100; // 設置fix point
		if (UnityEngine.Debug.isDebugBuild) {
            UnityEngine.Debug.Log("generateFixPoint_count = " + generateFixPoint_count);
		}
		
        if (setHostage) {
            // Added rather than assigned, because survivors of an overlapping previous wave still
            // count.
            LeftHostageCount += generateHostageCount;
        } else {
            LeftNpcCount += generateNpcCount;
        }

        // Debug labels showing enemies left and waves started.
        if (gui_leftCount)
            gui_leftCount.text = "En:" + LeftNpcCount;
        if (gui_waveCount)
            gui_waveCount.text = "W:" + (currentWaveIndex);
        if (gui_totalEnemy)
            gui_totalEnemy.text = string.Format("{0:000}", generateTotalNpcCount);

        updateGUI();

        // Dynamic mode rotates the waypoint sets at each wave start, since its waypoints are
        // chosen at spawn time.
        if (ConstInstance.dynamicMode) {
            if (isWaveOverlap) {
                preSecondWaveWayPointCheck = preFirstWaveWayPointCheck;
                preFirstWaveWayPointCheck = WayPointCheck;
            }
            WayPointCheck = new System.Collections.Hashtable();
        }

        int npcOrder;
        if (setHostage) {
            for (int i = 0; i < generateHostageCount; i++) {
                npcOrder = getHostageIndex(tempArray, i, setHostage);//HostageObject 的 Npc索引陣列		
                // Any previous occupant is kept in saveUpWaveEnemyGameObject before its slot is
                // reused.
                addUpWaveGameObject(HostageObject[i]);
                HostageObject[i] = preGenerateNpc(npcOrder, setHostage);
                HostageIndex[i] = npcOrder;
            }			
        } else {
			for (int i = 0; i < generateNpcCount; i++) {
                if (isHostageMode) {
                    // npcOrder is the entry's position in the wave table. For a wave list
                    // [hostage, soldier, soldier], enemy slot 0 gets position 1.
                    npcOrder = getHostageIndex(tempArray, i, setHostage);//NpcObject 的 Npc索引陣列		
                } else {
                    npcOrder = i;
                }
                addUpWaveGameObject(NpcObject[i]);
                NpcObject[i] = preGenerateNpc(npcOrder, setHostage);
                NpcIndex[i] = npcOrder;
            }
        }
    }
	
	public override void addUpWaveGameObject(GameObject _go) {
        // Stores the object in the first empty slot. Unity treats destroyed objects as false here,
        // so slots of dead enemies are reused. When every slot is taken, the object is not stored.
        if (_go == null) return;
        //尋找無使用的位置
        for (int j = 0; j < saveUpWaveEnemyGameObject.Length; j++) { 
            if (saveUpWaveEnemyGameObject[j])
                continue;
            saveUpWaveEnemyGameObject[j] = _go; //寫入arr
            break;
        }
	}

    //挑出Hostage出現的Npc
	public override int getHostageCount(UnityScript.Lang.Array tempArrayID, bool setHostage) {
        // Counts hostage entries when setHostage is true, and every other entry otherwise.
        int HostageCount = 0;
        int[] npcData = null;
        int npcSpecialType;
        foreach (int i in tempArrayID) {
            npcData = LevelData.getNpcProfileData(LevelData.getNpcProfile(current_level_data, i));
            npcSpecialType = npcData[(int)LevelData.NPC_PROFILE_COL.AI_TYPE];
            if (setHostage) {
                if (npcSpecialType == (int)SPECIAL_AI_TYPE.HOSTAGE) {
                    HostageCount++;
                }
            } else {
                if (npcSpecialType != (int)SPECIAL_AI_TYPE.HOSTAGE) {
                    HostageCount++;
                }
            }
        }
        if (UnityEngine.Debug.isDebugBuild) {
            UnityEngine.Debug.LogWarning("getHostageCount setHostage=" + setHostage + ",count=" + HostageCount);
        }
		return HostageCount;
	}
	
	public override int getHostageIndex(UnityScript.Lang.Array tempArrayID, int index, bool setHostage) {
        // Returns the position of the index-th matching entry; index 1 with hostages at positions
        // 0 and 3 gives 3. If fewer matches exist, the loop runs out and the list length is
        // returned.
        int HostageCount = 0;
        int[] npcData = null;
        int i;
        int npcSpecialType;
        for (i = 0; i < tempArrayID.length; i++) {
            npcData = LevelData.getNpcProfileData(LevelData.getNpcProfile(current_level_data, (int)tempArrayID[i]));
            npcSpecialType = npcData[(int)LevelData.NPC_PROFILE_COL.AI_TYPE];
            if (setHostage) {
                if (npcSpecialType == (int)SPECIAL_AI_TYPE.HOSTAGE) {
                    if (HostageCount == index) {
                        break;
                    } else {
                        HostageCount++;
                    }
                }
            } else {
                if (npcSpecialType != (int)SPECIAL_AI_TYPE.HOSTAGE) {
                    if (HostageCount == index) {
                        break;
                    } else {
                        HostageCount++;
                    }
                }
            }
        }
        return i;
	}
	
    // 生成開始時,把用到的所有模型各生成一次(以Npc為單位，不是wave單位)，以減少執行時的消耗
    public override void prepareGenerateAllNpc() {
		// Turns each row's single template into one pooled instance per placement across all
		// waves, so spawning only activates objects. Rows whose ModelHP has isPerformDeath get
		// dead copies under key row+100, numbered by the same counter, so both lists share
		// indices.
		if (UnityEngine.Debug.isDebugBuild) {
            UnityEngine.Debug.Log("prepareGenerateAllNpc");
		}
        // Fresh pool cursors, all starting at 0.
        NpcModelIdx = new int[current_level_data[(int)LevelData.LEVEL_DATA_COL.NPC_END]];

		int[] countPerModel = new int[current_level_data[(int)LevelData.LEVEL_DATA_COL.NPC_END]]; 
		
        // Walks every placement in every wave, so a row placed three times gets three copies.
        foreach (int waveIdx in current_level_waves_id.Keys) {
            foreach (int Npc_idx in current_level_waves_id[waveIdx] as UnityScript.Lang.Array) {
                UnityScript.Lang.Array _gameobject = NpcModel[Npc_idx] as UnityScript.Lang.Array;
                GameObject _npc = Instantiate(_gameobject[0] as GameObject) as GameObject;
				
                // Copies are named template name plus copy number and stepped back 1 unit in z, so
                // copies 0, 1 and 2 sit at z, z-1 and z-2.
                _npc.name = (_gameobject[0] as GameObject).name + countPerModel[Npc_idx]; //命名
                _npc.transform.parent = (_gameobject[0] as GameObject).transform.parent; //父對應 Load就定義的名稱
                //定義位置
                _npc.transform.localPosition = new Vector3(0,0,(_gameobject[0] as GameObject).transform.localPosition.z - countPerModel[Npc_idx]);
                // Stays inactive until preGenerateNpc and generateNpc hand it out.
                _npc.SetActiveRecursively(false);
                if (countPerModel[Npc_idx] == 0) { 
					// The first copy replaces the template, which is destroyed; later copies are
					// appended.
					UnityEngine.Object.Destroy(_gameobject[0] as UnityEngine.Object);
                    _gameobject[0] = _npc;
                } else {
                    _gameobject.Add(_npc);
                }
				
				//產生死亡 COPY 物件
				ModelHP modelHP = _npc.GetComponent<ModelHP>();
				if(modelHP && modelHP.isPerformDeath) {
				    // This dead template exists because LOAD_DEAD built one for every row whose
				    // template has ModelHP.
				    UnityScript.Lang.Array _gameobject_d = NpcModel[Npc_idx + 100] as UnityScript.Lang.Array;
				    GameObject _npc_d = Instantiate(_gameobject_d[0] as GameObject) as GameObject;
					
				    _npc_d.name = (_gameobject_d[0] as GameObject).name + countPerModel[Npc_idx]; //命名
				    _npc_d.transform.parent = (_gameobject_d[0] as GameObject).transform.parent; //父對應 Load就定義的名稱
				    //定義位置
				    _npc_d.transform.localPosition = new Vector3(0, 0, (_gameobject_d[0] as GameObject).transform.localPosition.z - countPerModel[Npc_idx]);
				    _npc_d.SetActiveRecursively(false);
				    if (countPerModel[Npc_idx] == 0) {
				        UnityEngine.Object.Destroy(_gameobject_d[0] as UnityEngine.Object);
				        _gameobject_d[0] = _npc_d;
				    } else {
				        _gameobject_d.Add(_npc_d);
				    }
				}
				
                countPerModel[Npc_idx]++;
            }
        }
    }
	
    // 設定waveID陣列中的某一個npc
    public override GameObject preGenerateNpc(int index, bool setHostage) {
        // Takes the next unused pooled instance for the wave entry at index, detaches it at its
        // pool position and sets its HP and damage from the level row. NpcModel holds one copy per
        // placement, so the cursor never runs past the list.
        var tempHasTable = current_level_waves_data[((setHostage)? currentHostageWaveIndex:currentWaveIndex)-1] as System.Collections.Hashtable;
        var tempArray = tempHasTable[index] as UnityScript.Lang.Array;
		
        // entry[1] is the NPC row; entry[0] is the spawn time and entry[2] the static waypoint.
        int Npc_idx = (int)tempArray[1];
        if (UnityEngine.Debug.isDebugBuild) {
            Debug.Log("preGenerateNpc index = " + index + ", modelIdx = " + NpcModelIdx[Npc_idx]);
		}
        if (UnityEngine.Debug.isDebugBuild) {
            Debug.Log("preGenerateNpc NpcID = " + Npc_idx);
        }
        GameObject _go = (NpcModel[Npc_idx] as UnityScript.Lang.Array)[NpcModelIdx[Npc_idx]] as GameObject;

		GameObject go = _go;
        // Moves the object to its parent's world position before detaching it.
        go.transform.position = go.transform.parent.transform.position;
        go.transform.parent = null; //移除父對應
		
		// Appends _wave-position to the name, e.g. _3-5 for wave 3, position 5.
		go.name = go.name + "_" + ((setHostage)? currentHostageWaveIndex : currentWaveIndex) + "-" + index; //定義waveIdx

        //ModelRagdoll
        ModelHP npcModelHP;
        npcModelHP = go.GetComponent<ModelHP>();

        if (npcModelHP != null) {
            float _orgHp = LevelData.getNpcHP(current_level_data, Npc_idx);

            npcModelHP.setDamageHP(LevelData.getNpcAttack(current_level_data, Npc_idx), LevelData.getNpcHP(current_level_data, Npc_idx));//調整血量與傷害

            // Rows with 1000 HP or more become bosses whose enemy damage is 10% of HP, e.g. 2000
            // HP gives 200.
            if (_orgHp >= 1000) {
                npcModelHP.isBoss = true;
                _orgHp *= 0.1f;
                npcModelHP.setEnemyDamage(_orgHp);//傷害設定為血量的 0.1
            }

            if (npcModelHP.isPerformDeath) {
                // The dead copy with the same pool index is parked at local x -10, detached, and
                // kept inactive until ModelHP uses it.
                GameObject deadGameobject = (NpcModel[(Npc_idx + 100)] as UnityScript.Lang.Array)[NpcModelIdx[Npc_idx]] as GameObject;

                npcModelHP.deadObject = deadGameobject;// 設置死亡物件 

				int mineTemp1 = -10;
				Vector3 tempGO = deadGameobject.transform.localPosition;
                tempGO.x = mineTemp1;
                deadGameobject.transform.localPosition = tempGO;
                deadGameobject.transform.parent = null;
                deadGameobject.name = deadGameobject.name + "_" + ((setHostage)? currentHostageWaveIndex : currentWaveIndex) + "-" + index;
                deadGameobject.SetActiveRecursively(false);
            }
        }

		go.SetActiveRecursively(false);
        // The next spawn of this row takes the following copy.
        NpcModelIdx[Npc_idx]++;

        return go; //回傳prefab
    }

    // 檢查是否要產生新的Npc
    public override void generateNpcCheck(bool setHostage) {
        // Spawns at most one entry, or one special group, per call. Only the next slot's spawn
        // time is compared with the wave's elapsed time; the sorted times keep later entries
        // behind it.
        if (!setHostage&&generateNpcCount > 0 || setHostage&&generateHostageCount > 0) {
            if (setHostage) {
                generateHostageTime += Time.deltaTime;
            } else {
                generateNpcTime += Time.deltaTime;
            }
            
            var tempHasTable = current_level_waves_data[(!setHostage)? currentWaveIndex - 1 : currentHostageWaveIndex - 1] as System.Collections.Hashtable; //EnemyID
            // The slot at currentNpcIndex holds the wave position stored in NpcIndex, which keys
            // the wave's table.
            var tempArray = tempHasTable[(!setHostage)? NpcIndex[currentNpcIndex] : HostageIndex[currentHostageIndex]] as UnityScript.Lang.Array;
            float npcOutTime = (float) tempArray[0]; //時間
            if (((!setHostage)? generateNpcTime : generateHostageTime) > npcOutTime) {
                if (UnityEngine.Debug.isDebugBuild)
                    UnityEngine.Debug.Log("generateNpc setHostage="+setHostage+",tempArray = " + tempArray);

                var profileData = LevelData.getNpcProfileData(LevelData.getNpcProfile(current_level_data, (int)tempArray[1]));
                int specialNpcAIType = profileData[(int)LevelData.NPC_PROFILE_COL.AI_TYPE];
                // -3 tells setNpcAI to pick the waypoint itself. A group leader's result is passed
                // to its companions instead, so they share one point.
                int pointIdx = -3; //位於Wave使用的pointIdx
                if (checkSpecialNpc(specialNpcAIType)) {
                    if(UnityEngine.Debug.isDebugBuild)
					    Debug.LogWarning("generateNpcCheck specialNpcAIType = " + specialNpcAIType);
                    switch ((SPECIAL_AI_TYPE)specialNpcAIType)
                    {
                        case SPECIAL_AI_TYPE.MOTORCYCLE:
                            pointIdx = generateNpc(setHostage, pointIdx, tempArray); //機車
						
                            // generateNpc advanced currentNpcIndex, so the next slot, the rider's,
                            // is looked up again; the same follows for the gunner.
                            tempHasTable = current_level_waves_data[(!setHostage) ? currentWaveIndex - 1 : currentHostageWaveIndex - 1] as System.Collections.Hashtable; //EnemyID
                            tempArray = tempHasTable[(!setHostage) ? NpcIndex[currentNpcIndex] : HostageIndex[currentHostageIndex]] as UnityScript.Lang.Array;
                            generateNpc(setHostage, pointIdx, tempArray); //機車騎士
						
                            tempHasTable = current_level_waves_data[(!setHostage) ? currentWaveIndex - 1 : currentHostageWaveIndex - 1] as System.Collections.Hashtable; //EnemyID
                            tempArray = tempHasTable[(!setHostage) ? NpcIndex[currentNpcIndex] : HostageIndex[currentHostageIndex]] as UnityScript.Lang.Array;
                            generateNpc(setHostage, pointIdx, tempArray); //機車槍手
						
                            // The group is linked only when the bike got a valid waypoint. Slots
                            // currentNpcIndex-3, -2 and -1 hold the bike, rider and gunner,
                            // spawned in that order.
                            if (pointIdx >= 0) {
                                AI_MOTORCYCLE npc_MOTORCYCLE = NpcObject[currentNpcIndex - 3].GetComponent(typeof(AI_MOTORCYCLE)) as AI_MOTORCYCLE;
                                AI_MOTOR_RIDER npc_rider = NpcObject[currentNpcIndex - 2].GetComponent(typeof(AI_MOTOR_RIDER)) as AI_MOTOR_RIDER;
                                AI_MOTOR_GUNNER npc_gunner = NpcObject[currentNpcIndex - 1].GetComponent(typeof(AI_MOTOR_GUNNER)) as AI_MOTOR_GUNNER;
                                npc_MOTORCYCLE.setRider(npc_rider);
                                npc_MOTORCYCLE.setGunner(npc_gunner);
                                npc_rider.setMotorcycle(npc_MOTORCYCLE);
                                npc_gunner.setMotorcycle(npc_MOTORCYCLE);
                            }
                            break;
                        case SPECIAL_AI_TYPE.KIDNAPPER:
                            pointIdx = generateNpc(setHostage, pointIdx, tempArray);
						
                            tempHasTable = current_level_waves_data[(!setHostage) ? currentWaveIndex - 1 : currentHostageWaveIndex - 1] as System.Collections.Hashtable; //EnemyID
                            tempArray = tempHasTable[(!setHostage) ? NpcIndex[currentNpcIndex] : HostageIndex[currentHostageIndex]] as UnityScript.Lang.Array;
                            generateNpc(setHostage, pointIdx, tempArray); //生成被綁架者
						
                            if (pointIdx >= 0) {
                                AI_KIDNAPPER_LIFT npc_KIDNAPPER_LIFT = NpcObject[currentNpcIndex - 2].GetComponent(typeof(AI_KIDNAPPER_LIFT)) as AI_KIDNAPPER_LIFT;
                                AI_HOSTAGE_KIDNAPPED npc_hostage = NpcObject[currentNpcIndex - 1].GetComponent(typeof(AI_HOSTAGE_KIDNAPPED)) as AI_HOSTAGE_KIDNAPPED;
								//先強制設定
								NpcObject[currentNpcIndex - 1].layer = UnityEngine.LayerMask.NameToLayer("Enemy");
                                npc_KIDNAPPER_LIFT.setHostage(npc_hostage);
                                npc_hostage.setKidnapper(npc_KIDNAPPER_LIFT);
                            }
						    break;
                        case SPECIAL_AI_TYPE.HOSTAGE:
                            generateNpc(setHostage, pointIdx, tempArray);
						    break;
                        case SPECIAL_AI_TYPE.HELICOPTER_BOSS:
                            // getHPScript set to true stores the helicopter's ModelHP in HP_Boss
                            // for the Boss mode checks.
                            generateNpc(setHostage, pointIdx, tempArray, true);
                            // The boss HUD icon and text were hidden in Start and are shown now.
                            gui_gameModeTexture2[(int)GameMode.Boss].gameObject.SetActive(true);
                            gui_gameModeText2[(int)GameMode.Boss].gameObject.SetActive(true);
                            updateGUI();
                            isBossAlive = true; //檢查是否死亡
						    break;
					}
				} else { //一般Npc
                    generateNpc(setHostage, pointIdx, tempArray);
				}
            }
        }
    }

    public override int generateNpc(bool setHostage, int _pointIdx, UnityScript.Lang.Array tempArray) {
        return generateNpc(setHostage, _pointIdx, tempArray, false);
    }
    // 根據目前generate的index來產生每個Npc
    public override int generateNpc(bool setHostage, int _pointIdx, UnityScript.Lang.Array tempArray, bool getHPScript) {
        // Clamps a negative alive count back to 0 before the new spawn is counted.
        if (((!setHostage)? currentNpcCount : currentHostageCount) < 0) {
            if (setHostage) {
                currentHostageCount = 0;
            } else {
                currentNpcCount = 0;
            }
        }

        // The slot at the current index was filled by setNextWave.
        GameObject model_go = (!setHostage)?NpcObject[currentNpcIndex] : HostageObject[currentHostageIndex];
		ModelHP modelHP = null;
		if(getHPScript) {
		    HP_Boss = model_go.GetComponent<ModelHP>();
		}

		// Enemies spawned during big-head mode get only the time left: 10 s total with 4 s used
		// gives 6 s.
		if(isBigHeadMode) {
			modelHP = model_go.GetComponent<ModelHP>();
	        if(modelHP)
				modelHP.setBigHeadMode(bigHeadTime - bigHeadTimeCnt);
		}
		
        int pointIdx = setNpcAI(model_go, tempArray, _pointIdx);

        // A negative waypoint (-1 or -2) means no AI was added. In that case the object and its
        // dead copy are destroyed, and updateLeft removes them from the counts.
        if (pointIdx >= 0) {
            var npcAnimator = model_go.GetComponent<Animator>();
            if (npcAnimator) {
                npcAnimator.enabled = true;
            }

            model_go.SetActiveRecursively(true);
            if (setHostage) {
                currentHostageCount++;
            } else {
                currentNpcCount++;
            }
        } else {
            if (UnityEngine.Debug.isDebugBuild) {
                UnityEngine.Debug.LogError("generateNpc Failed! ");
            }
            modelHP = model_go.GetComponent<ModelHP>();
            if (modelHP)
                UnityEngine.Object.Destroy(modelHP.deadObject);
            UnityEngine.Object.Destroy((!setHostage) ? NpcObject[currentNpcIndex] : HostageObject[currentHostageIndex]);
            updateLeft(setHostage);	// 沒有生成出敵人,所以扣掉total數量
        }

        // Each call uses up one slot whether or not the spawn worked, so the remaining count still
        // reaches 0 and the wave can end.
        if (setHostage) {
            generateHostageCount--;
            currentHostageIndex++;
        } else {
            generateNpcCount--;
            currentNpcIndex++;
        }
        if (UnityEngine.Debug.isDebugBuild) {
            Debug.Log((!setHostage) ? "generateNpc generateNpcCount = " + generateNpcCount : "generateHostage generateHostageCount = " + generateHostageCount);
        }
        return pointIdx;
    }
	
    // 設置出現的Npc AI
    public override int setNpcAI(GameObject model_go, UnityScript.Lang.Array npcData, int _pointIdx) {
		
        // Adds the two components named by LevelData.NPC_AI_NAME for this AI type and sub-type,
        // and configures the first from the NPC profile. Returns the waypoint id; a negative id
        // returns before anything is added.
        var profileData = LevelData.getNpcProfileData(LevelData.getNpcProfile(current_level_data, (int)npcData[1]));
        int NpcAITypeNum = profileData[(int)LevelData.NPC_PROFILE_COL.AI_TYPE];
		if (UnityEngine.Debug.isDebugBuild) {
            UnityEngine.Debug.Log("setNpcAI NpcAIType = " + NpcAITypeNum);
		}

        // With -3, static mode reads the waypoint stored in the wave entry and dynamic mode picks
        // one now. Any other value is used as given.
        int pointIdx = ((_pointIdx == -3) ? ((!ConstInstance.dynamicMode) ? (int)npcData[2] : setNpcPoint((int)npcData[1])) : _pointIdx);
		if (UnityEngine.Debug.isDebugBuild) {
            UnityEngine.Debug.Log("setNpcAI pointIdx = " + pointIdx);
		}

        // 設置AI
        if (pointIdx < 0) {
            return pointIdx;
        }
        
		int NpcAI_subTypeIndex = 0;
        // Walking types take their sub-type from the waypoint: its flag set, or the shield flag
        // set for WALK_S, goes through EnemyWayPoint.filterAIType and one value is chosen at
        // random. If the waypoint is missing or has no flags, the id is returned with no AI added.
        if (NpcAITypeNum == (int)PLAY_AI_TYPE.WALK || NpcAITypeNum == (int)PLAY_AI_TYPE.WALK_S) {
            EnemyWayPoint _enemyWayPoint = EnemyWayPoint.Find(pointIdx) as EnemyWayPoint;
            if(!_enemyWayPoint || _enemyWayPoint.flags_AI_Type <= 0){
                return pointIdx;
            }
            UnityScript.Lang.Array tempArray = EnemyWayPoint.filterAIType((NpcAITypeNum == (int)PLAY_AI_TYPE.WALK) ? _enemyWayPoint.flags_AI_Type : _enemyWayPoint.flags_AI_Type_Shield);
            if (tempArray.length > 0) {
                int[] tempArray2 = new int[tempArray.length];
                int[] randomArray2 = new int[tempArray.length];

                int j = 0;
                foreach (int i in tempArray) {
                    if (UnityEngine.Debug.isDebugBuild) {
                        UnityEngine.Debug.Log("subAIType =" + i);
                    }
                    tempArray2[j] = i;
                    randomArray2[j] = j;
                    j++;
                }
                // The first index of the shuffled list selects the value at random;
                // Util.getPowerof2 then turns it into NpcAI_subTypeIndex.
                randomArray2 = Utility.Shuffle(randomArray2);
                if (UnityEngine.Debug.isDebugBuild) {
                    UnityEngine.Debug.Log("setNpcAI NpcAI ID = " + tempArray2[randomArray2[0]]);
                }
                NpcAI_subTypeIndex = Util.getPowerof2(tempArray2[randomArray2[0]]);
            } else {
                if (UnityEngine.Debug.isDebugBuild) {
                    UnityEngine.Debug.LogError("Error! Can not get AIType on this point! : " + (pointIdx / 100) + "-" + (pointIdx % 100));
                }
            }
        } else if (NpcAITypeNum == (int)PLAY_AI_TYPE.GUN_RIGHT) {
            // GUN_RIGHT picks a random pair from its NPC_AI_NAME list, whose names come in pairs;
            // 6 names give sub-types 0 to 2.
            NpcAI_subTypeIndex = UnityEngine.Random.Range(0, LevelData.NPC_AI_NAME[NpcAITypeNum].Length / 2);
        }

        if (UnityEngine.Debug.isDebugBuild) {
            UnityEngine.Debug.Log("setNpcAI NpcAI name = " + LevelData.NPC_AI_NAME[NpcAITypeNum][NpcAI_subTypeIndex * 2]);
        }

        // Name 2k is the AI component, and name 2k+1, added at the end, is its companion
        // component.
        NpcAI = model_go.AddComponent(LevelData.NPC_AI_NAME[NpcAITypeNum][NpcAI_subTypeIndex * 2]) as AI_Base;
        if (UnityEngine.Debug.isDebugBuild) {
            UnityEngine.Debug.Log("setNpcAI NpcAI = " + NpcAI);
        }

        // Flash settings come from the profile, and IS_FLASHABLE must be exactly 1 to enable
        // flashing.
        NpcAI.isflashable = (profileData[(int)LevelData.NPC_PROFILE_COL.IS_FLASHABLE] == 1) ? true : false;
        NpcAI.flashedTimeMin = profileData[(int)LevelData.NPC_PROFILE_COL.FLASHED_TIME_MIN];
        NpcAI.flashedTimeReduction = profileData[(int)LevelData.NPC_PROFILE_COL.FLASHED_TIME_REDUCTION];
        if (UnityEngine.Debug.isDebugBuild) {
            UnityEngine.Debug.Log("setNpcAI isflashable = " + NpcAI.isflashable + ",flashedTimeMin = " + NpcAI.flashedTimeMin + ",flashedTimeReduction = " + NpcAI.flashedTimeReduction);
        }

        // NpcID keeps the row, so updateKill can look up the score and money later.
        NpcAI.NpcID = (int)npcData[1];
		NpcAI.setProfile(LevelData.getNpcProfileData(LevelData.getNpcProfile(current_level_data, (int)npcData[1])));//擷取NpcProfile陣列資訊
        NpcAI.setAIData(NpcAI_subTypeIndex);
        NpcAI.setWayPoint(pointIdx); //起點終點
        NpcAI.setDynamic(ConstInstance.dynamicMode); //依遊戲狀況設置動態與否
        NpcAI.setWaveAttackHostageWeight(current_level_data[(int)LevelData.LEVEL_DATA_COL.WAVE_ATTACK_HOSTAGE_WEIGHT]);

        model_go.AddComponent(LevelData.NPC_AI_NAME[NpcAITypeNum][NpcAI_subTypeIndex * 2 + 1]);

        return pointIdx;
    }
	
	//Kill敵人包含被敵人殺死的敵人
	public override void killNpc(GameObject gameObject, bool updateKill, bool isGunShot) {
		killNpc(gameObject, updateKill, isGunShot, false, false, false);
	}
	public override void killNpc(GameObject gameObject, bool updateKill, bool isGunShot, bool isHeadShot) {
		killNpc(gameObject, updateKill, isGunShot, isHeadShot, false, false);
	}
	public override void killNpc(GameObject gameObject, bool updateKill, bool isGunShot, bool isHeadShot, bool isFlashed) {
		killNpc(gameObject, updateKill, isGunShot, isHeadShot, isFlashed, false);
	}
    /// <summary>
    /// Final overload; the shorter ones pass false for the missing flags. A Hostage-layer object in
    /// Hostage mode updates the hostage counts, anything else the enemy counts. Clearing the isLast
    /// flags makes the next wave wait out the interval.
    /// </summary>
    public override void killNpc(GameObject gameObject, bool updateKill, bool isGunShot, bool isHeadShot, bool isFlashed, bool isMGL) {
        if (UnityEngine.Debug.isDebugBuild) {
            UnityEngine.Debug.Log(gameObject.name + " be killed!");
        }

        if(isHostageMode && gameObject.layer == LayerMask.NameToLayer("Hostage")) {
        	currentHostageCount--;
            isLastHostageErase = false;
        	updateLeft(true);
        } else {
	        currentNpcCount--;
	        updateLeft(false);
            isLastErase = false;
		}
		
		// Hunting combos grow with each kill and break on an escape in eraseNpc.
		if(isHuntingMode) {
		    currentHuntingCombo++;
		}
        //update
        this.updateKill(gameObject, updateKill, isGunShot, isHeadShot, isFlashed, isMGL);
    }

    // 敵人逃脫
    public override void eraseNpc(GameObject gameObject) {
		// Removal without a kill. Counts drop as in killNpc, but the isLast flag is set so the
		// next wave can skip the interval, the Hunting combo is banked and reset, and no score is
		// given.
		if (UnityEngine.Debug.isDebugBuild) {
            UnityEngine.Debug.Log(gameObject.name + " run away!!");
		}
		
        if(isHostageMode && gameObject.layer == LayerMask.NameToLayer("Hostage")) {
        	currentHostageCount--;
            isLastHostageErase = true;
            updateLeft(true);
	    } else {
	        currentNpcCount--;
	        updateLeft(false);
            isLastErase = true;
        }
		
		if(isHuntingMode) {
		    bestHuntingCombo = Mathf.Max(bestHuntingCombo, currentHuntingCombo);
		    currentHuntingCombo = 0;
        }
		
        isLastGunEnemy = false; //非槍械射殺死亡
    }
	
	//Kill敵人包含被敵人殺死的敵人，updateKill為false時不計數擊殺
	public override void updateKill(GameObject gameObject, bool updateKill, bool isGunShot, bool isHeadShot, bool isFlashed,bool isMGL) {
	    // With updateKill false nothing is tallied, but score, money and drops below still apply.
	    // Gun kills credit the current weapon mode, and flashed kills also raise the flash combo
	    // and GRENADE_0's tally. Non-gun kills credit the weapon mode when isMGL is set and
	    // GRENADE_0 otherwise.
	    if (updateKill) {
            playerInfo.updateKill();
            updateGUI();
            if (isGunShot) {
                int temp =  inputControl.getWeaponMode();
                playerInfo.weaponKills[temp] += 1;
                if (isHeadShot) {
                    updateheadShot();
                }
                if (isFlashed) {
                    playerInfo.currentFlashedKillCombo++;
                    playerInfo.weaponKills[(int)CONST_NAME_INT.WEAPON_MODE.GRENADE_0] += 1;
                    if (UnityEngine.Debug.isDebugBuild) {
                        Debug.Log("currentFlashedKillCombo = " + playerInfo.currentFlashedKillCombo);
                    }
                }
            } else {
				if(isMGL) {
					if (isFlashed) {
						playerInfo.currentFlashedKillCombo++;
						playerInfo.weaponKills[(int)CONST_NAME_INT.WEAPON_MODE.GRENADE_0] += 1;
						if (UnityEngine.Debug.isDebugBuild) {
							Debug.Log("currentFlashedKillCombo = " + playerInfo.currentFlashedKillCombo);
						}
					}
					
					int bombWeaponMode = inputControl.getWeaponMode();
					playerInfo.weaponKills[bombWeaponMode] += 1;
				} else {
					playerInfo.weaponKills[(int)CONST_NAME_INT.WEAPON_MODE.GRENADE_0] += 1;
				}
            }
        }
		
		// The dying object must carry an AI_Base. In VIP mode the VIP itself, matched by exact
		// type AI_VIP, gives no score, money or drop.
		NpcAI = gameObject.GetComponent(typeof(AI_Base)) as AI_Base;
		
		//VIP 不計分數金錢
		if(ConstInstance.gameMode == GameMode.VIP && NpcAI.GetType() == typeof(AI_VIP)) {
			return;
		}

        // [0] is the row's score and [1] its money; a negative value marks a penalty kill.
        int[] tempArray2 = {
			LevelData.getNpcScore(current_level_data, NpcAI.NpcID), 
			LevelData.getNpcMoney(current_level_data, NpcAI.NpcID)
		};
		
		var profileData = LevelData.getNpcProfileData(LevelData.getNpcProfile(current_level_data, (int)NpcAI.NpcID));
	
		// Drop value 3 drops an item, except in Hunting. Values 0, 4, 5 and 6 give an 8-in-100
		// chance of a money drop carrying the row's money.
		if(profileData[(int)LevelData.NPC_PROFILE_COL.NPC_CAN_DROP] == 3 && !isHuntingMode) { //NPC_PROFILE_COL.NPC_CAN_DROP 是否掉落道具
			generateItem(gameObject);
		} else if(profileData[(int)LevelData.NPC_PROFILE_COL.NPC_CAN_DROP] == 0 ||  //NPC_PROFILE_COL.NPC_CAN_DROP 是否掉落金錢
			profileData[(int)LevelData.NPC_PROFILE_COL.NPC_CAN_DROP] == 4 ||
			profileData[(int)LevelData.NPC_PROFILE_COL.NPC_CAN_DROP] == 5 ||
			profileData[(int)LevelData.NPC_PROFILE_COL.NPC_CAN_DROP] == 6) {
			if(UnityEngine.Random.Range(0,100) < ((profileData[(int)LevelData.NPC_PROFILE_COL.NPC_CAN_DROP] != 6) ? 8 : 8)) {
				generateMoneyItem(gameObject, tempArray2[1]);
			}
		}
		
        // When both values are non-negative, the player gets the normal reward, and a counted kill
        // enables the end slow motion. Otherwise the values go to the casualty totals and appear
        // as red popups.
        if (tempArray2[0] >= 0 && tempArray2[1] >= 0) {
            playerInfo.killScore = playerInfo.killScore + tempArray2[0];
            playerInfo.killMoney = playerInfo.killMoney + tempArray2[1];
            if (updateKill) {
                isLastGunEnemy = true; // 如果最後殺死此物件的是槍,會有慢動作
            }else{
                isLastGunEnemy = false; //非槍械射殺死亡
            }
        } else { // 特別關卡設定,殺死/受傷者才是符合獲得該分數/金錢
            playerInfo.casualtyScore = playerInfo.casualtyScore + tempArray2[0];
            playerInfo.casualtyMoney = playerInfo.casualtyMoney + tempArray2[1];

            isLastGunEnemy = false; //非槍械射殺死亡
        }

        if (UnityEngine.Debug.isDebugBuild) {
            UnityEngine.Debug.Log("generateNpc killScore = " + tempArray2[0] + ", killMoney = " + tempArray2[1]);
        }

        if (tempArray2[0] < 0 || tempArray2[1] < 0) {
            UILabel tempLabel_1;
            UISprite tempSprite_1;
            if (tempArray2[0] < 0) {
                //分數
                tempLabel_1 = UnityEngine.Object.Instantiate(gui_hitScore) as UILabel;
                tempLabel_1.transform.parent = gui_hitScore.transform.parent;
                tempLabel_1.transform.localScale = gui_hitScore.transform.localScale;
                tempLabel_1.gameObject.SetActive(true);
                animatedNGUIObject = tempLabel_1.GetComponent(typeof(AnimatedNGUIObject)) as AnimatedNGUIObject;
                animatedNGUIObject.setPoition(gameObject.transform.position, Vector2.zero);
                tempLabel_1.text = "" + tempArray2[0];
                tempLabel_1.color = Color.red;

            }
            if (tempArray2[1] < 0) {
                //金錢
                tempLabel_1 = UnityEngine.Object.Instantiate(gui_hitMoney) as UILabel;
                tempLabel_1.transform.parent = gui_hitMoney.transform.parent;
                tempLabel_1.transform.localScale = gui_hitMoney.transform.localScale;
                tempLabel_1.gameObject.SetActive(true);
                animatedNGUIObject = tempLabel_1.GetComponent(typeof(AnimatedNGUIObject)) as AnimatedNGUIObject;
                animatedNGUIObject.setPoition(gameObject.transform.position, Vector2.zero);
                tempLabel_1.text = "" + tempArray2[1];
                tempLabel_1.color = new Color(1, 0.5F, 0);

                tempSprite_1 = UnityEngine.Object.Instantiate(gui_hitTexture_icon) as UISprite;
                tempSprite_1.transform.parent = gui_hitTexture_icon.transform.parent;
                tempSprite_1.transform.localScale = gui_hitTexture_icon.transform.localScale;
                tempSprite_1.gameObject.SetActive(true);
                animatedNGUIObject = tempSprite_1.GetComponent(typeof(AnimatedNGUIObject)) as AnimatedNGUIObject;
                animatedNGUIObject.setPoition(gameObject.transform.position, new Vector2(-2, 2));
            }
        } else if (isHeadShot) {
            UILabel tempLabel_1;

            //分數
            tempLabel_1 = UnityEngine.Object.Instantiate(gui_hitScore) as UILabel;
            tempLabel_1.transform.parent = gui_hitScore.transform.parent;
            tempLabel_1.transform.localScale = gui_hitScore.transform.localScale;
            tempLabel_1.gameObject.SetActive(true);
            animatedNGUIObject = tempLabel_1.GetComponent(typeof(AnimatedNGUIObject)) as AnimatedNGUIObject;
            animatedNGUIObject.setPoition(gameObject.transform.position, Vector2.zero);
            // The headshot popup text comes from the item text table for the build's language.
            tempLabel_1.text = LevelData.Item_Text[(int)ConstInstance.buildLocal][(int)LevelData.ITEM_TEXT_STRNG.HEADSHOT];
            tempLabel_1.color = Color.red;
        }
    }

    // Npc消失時產生何種道具
    public override void generateItem(GameObject gameObject) {
        // Weighted draw among item kinds 0 to 7 using the current mode's DropItemWeight row; kinds
        // 0 to 2 take part only where checkSupplyInfo returned true. Weights 2, 0 and 1 build [0,
        // 0, 2], and Random.Range(0, 3) then picks kind 0 two times in three.
        bool[] supplyArray = playerInfo.checkSupplyInfo();

        int totalWeight = 0;
        for (int j = 0; j < 8; j++) { //彈藥和手榴彈都補滿，則不出現
            if (j < 3) { //check Weapon is max
                if (supplyArray[j] == true) {
                    totalWeight += LevelData.DropItemWeight[(int)ConstInstance.gameMode][j];
                }
            } else {
                totalWeight += LevelData.DropItemWeight[(int)ConstInstance.gameMode][j];
            }
        }
        // One cell per weight unit, so totalWeight sets the length.
        int[] randomArray = new int[totalWeight];

        int randomArrayIndex = 0;
        for (int j = 0; j < 8; j++) {
            if ((j < 3 && supplyArray[j] == true) || j > 2) {
                for (int k = 0; k < LevelData.DropItemWeight[(int)ConstInstance.gameMode][j]; k++) {
                    randomArray[randomArrayIndex] = j;
                    randomArrayIndex++;
                }
            }
        }
        int randomSelect = randomArray[UnityEngine.Random.Range(0, totalWeight)];

        GameObject gameObject_1 = null;
        // The grenade prefab follows equipment slot 2, while the object's name always uses
        // Drop_Item_Prefab.
        if (randomSelect == (int)DropItem.Grenade) { //手榴彈
            gameObject_1 = UnityEngine.Object.Instantiate(Resources.Load(LevelData.Drop_Item_Path + LevelData.Drop_Item_Grenade_Prefab[ConstInstance.getLevelDataEquipmentID(2)])) as GameObject; //裝備影響外型
        } else {
            gameObject_1 = UnityEngine.Object.Instantiate(Resources.Load(LevelData.Drop_Item_Path + LevelData.Drop_Item_Prefab[randomSelect])) as GameObject;
        }
        gameObject_1.name = "Item_" + LevelData.Drop_Item_Prefab[randomSelect];
        // Items appear 1 unit above the dead NPC.
        gameObject_1.transform.position = gameObject.transform.position + Vector3.up;

        ItemHandler itemScript = null;

        // ItemHandler goes on the root when it has a renderer. Otherwise it goes on the first
        // child with a Rigidbody, which also gets a push of 150 up and 50 forward.
        if (gameObject_1.renderer != null) {
            itemScript = gameObject_1.AddComponent(typeof(ItemHandler)) as ItemHandler;
            itemScript.itemType = (DropItem)randomSelect;
        } else {
            Transform[] tempArray5 = gameObject_1.GetComponentsInChildren<Transform>() as Transform[];
            foreach (Transform item in tempArray5) {
                if (item.rigidbody != null && item.gameObject != gameObject_1) {
                    itemScript = item.gameObject.AddComponent(typeof(ItemHandler)) as ItemHandler;
                    itemScript.itemType = (DropItem)randomSelect;
                    item.rigidbody.AddForce(Vector3.up * 150 + Vector3.forward * 50); // 加一個力量 
                    break;
                }
            }
        }
    }

    public override void generateMoneyItem(GameObject gameObject, int money) {
        // Column 8 holds the money-drop weight, and 0 turns money drops off for the mode.
        int itemWeight = LevelData.DropItemWeight[(int)ConstInstance.gameMode][8]; // 掉落金錢機率
        if (itemWeight == 0) return;//表示不掉落金錢
		
        // The array's length is column 8's weight, while the loop writes the weights of columns 8
        // to 8+DropItemCashKindNum-1, so their sum must not exceed column 8's value. With one cash
        // kind the two match exactly.
        int[] randomArray = new int[itemWeight];
        int randomArrayIndex = 0;
        for (int j = 8; j < 8 + LevelData.DropItemCashKindNum; j++) {
            for (int k = 0; k < LevelData.DropItemWeight[(int)ConstInstance.gameMode][j]; k++) {
                randomArray[randomArrayIndex] = j;
                randomArrayIndex++;
            }
        }
		
        int randomSelect = randomArray[UnityEngine.Random.Range(0, itemWeight)];
		
		GameObject gameObject_1 = null;
		if(randomSelect == (int)DropItem.Grenade) { //手榴彈
        	gameObject_1 = UnityEngine.Object.Instantiate(Resources.Load(LevelData.Drop_Item_Path + LevelData.Drop_Item_Grenade_Prefab[ConstInstance.getLevelDataEquipmentID(2)])) as GameObject; //裝備影響外型
		} else {
        	gameObject_1 = UnityEngine.Object.Instantiate(Resources.Load(LevelData.Drop_Item_Path + LevelData.Drop_Item_Prefab[randomSelect])) as GameObject;
		}
        gameObject_1.name = "Item_" + LevelData.Drop_Item_Prefab[randomSelect];
        gameObject_1.transform.position = gameObject.transform.position + Vector3.up;

        ItemHandler itemScript = null;
        
        // ItemHandler goes on the root when it has a renderer, otherwise on the first child with a
        // Collider; one of the two must exist, because itemScript is used afterwards.
        if (gameObject_1.renderer != null) {
            itemScript = gameObject_1.AddComponent(typeof(ItemHandler)) as ItemHandler;
        } else {
            Transform[] tempArray5 = gameObject_1.GetComponentsInChildren<Transform>() as Transform[];
            foreach (Transform item in tempArray5) {
                if (item.collider != null && item.gameObject != gameObject_1) {
                    itemScript = item.gameObject.AddComponent(typeof(ItemHandler)) as ItemHandler;
                    break;
                }
            }
        }

        itemScript.itemType = (DropItem)randomSelect;
        itemScript.SetMoney(money);
    }

    // 撿到道具
    public override void hitItem(DropItem _itemType, GameObject gameObject, int money) {
        // Pick-up during play: shows a popup and removes the item. The long overload with is_use
        // true applies the effect with the caller's values, without a popup or removal.
        hitItem(_itemType, gameObject, money, false, 0, 0);
    }

    public override void hitItem(DropItem _itemType, GameObject gameObject, int money, bool is_use, int _value1, int _value2) {
		// Unknow items are ignored.
		if ( _itemType == DropItem.Unknow) {
			return;
		}

        UILabel tempLabel_1 = null;

        // 撿到時顯示提示文字
        if (!is_use) {
            tempLabel_1 = null;
            if (_itemType == DropItem.Cash) {
                tempLabel_1 = UnityEngine.Object.Instantiate(gui_hitMoney) as UILabel;
            } else {
                tempLabel_1 = UnityEngine.Object.Instantiate(gui_hitScore) as UILabel;
            }
            // Popups share gui_hitScore's parent and scale, and cash popups are raised by 0.5.
            tempLabel_1.transform.parent = gui_hitScore.transform.parent;
            tempLabel_1.transform.localScale = gui_hitScore.transform.localScale;
            tempLabel_1.gameObject.SetActive(true);
            animatedNGUIObject = tempLabel_1.GetComponent(typeof(AnimatedNGUIObject)) as AnimatedNGUIObject;
            if (_itemType == DropItem.Cash) {
                animatedNGUIObject.posShift = new Vector3(0, 0.5F, 0);
            }
            animatedNGUIObject.setPoition(gameObject.transform.position, Vector2.zero);
        }

        if (UnityEngine.Debug.isDebugBuild) {
            UnityEngine.Debug.Log(" hitItem : " + _itemType);
        }

        switch (_itemType) {
            case (DropItem.Medic): //生命包
                //回補Hp
                if (!is_use) {
                    // Heals 40% of MAX_HP, e.g. +40 for a MAX_HP of 100. With is_use, the amount
                    // is _value1.
                    tempLabel_1.text = "+" + Mathf.RoundToInt(PlayerInfo.MAX_HP * 40 / 100) + LevelData.Item_Text[(int)ConstInstance.buildLocal][(int)LevelData.ITEM_TEXT_STRNG.HP];
                    tempLabel_1.color = Color.red;
                    playerInfo.updateHP(PlayerInfo.MAX_HP * 40 / 100);
                } else {
                    playerInfo.updateHP(_value1);
                }
                gui_playerHP.text = string.Format("{0:000}", playerInfo.hp);
                if(medicParticle) {
                    medicParticle.SetActive(true);
					if(medicParticle.animation) {
                        medicParticle.animation.Play();
					}
                    // The effect is moved to the player's current local position each time it
                    // plays.
                    medicParticle.transform.localPosition = playerModel.transform.localPosition;
                }
                break;
            case (DropItem.Ammo): //彈藥
                if (!is_use) {
                    tempLabel_1.text = LevelData.Item_Text[(int)ConstInstance.buildLocal][(int)LevelData.ITEM_TEXT_STRNG.AMMO];
                    tempLabel_1.color = new Color(1, 0.5F, 0);
                }
                // Refills supply for weapon slots 0 and 1, then refreshes slot 0's text.
                playerInfo.addSupplyBullet(0);
                playerInfo.addSupplyBullet(1);
                inputControl.updateBulletText(0);
                break;
            case (DropItem.Grenade): //手榴彈
                if (!is_use) {
                    // The popup amount is the equipped grenade's supply value.
                    tempLabel_1.text = "+" + LevelData.ItemFullData[2][ConstInstance.getLevelDataEquipmentID(2)][LevelData.ITEM_SUBITEM_SUPPLY] + LevelData.Item_Text[(int)ConstInstance.buildLocal][(int)LevelData.ITEM_TEXT_STRNG.GRENADE];
                    tempLabel_1.color = new Color(1, 0.5F, 0);
                }
                playerInfo.addSupplyBullet(2);
                inputControl.updateBulletText(2);
                break;
            case (DropItem.Scope): //瞄準鏡
                if (!is_use) {
                    tempLabel_1.text = LevelData.Item_Text[(int)ConstInstance.buildLocal][(int)LevelData.ITEM_TEXT_STRNG.SCOPE];
                    tempLabel_1.color = Color.blue;
                    // Pick-ups use the default duration; is_use passes the seconds in _value1.
                    bigHeadTime = LevelData.BIG_HEAD_TIME;
                }else{
                    bigHeadTime = _value1;
                }
                isBigHeadMode = true;
                bigHeadTimeCnt = 0;
				
				// Applies big-head mode to everything alive now; later spawns get it in
				// generateNpc.
				int i = 0;
				ModelHP modelHP = null;
                bool isActive = false;
				// Hostages are switched on for the call, then switched back off if they were
				// inactive before.
				if(isHostageMode) {
                	for (i = 0; i < HostageObject.Length; i++) {
		                if (HostageObject[i]) {
		                    isActive = HostageObject[i].active;
			                HostageObject[i].SetActive(true);
			                modelHP = HostageObject[i].GetComponent<ModelHP>();
                            if (modelHP)
				                modelHP.setBigHeadMode(bigHeadTime);
		                    if(!isActive)
			                HostageObject[i].SetActive(isActive);
		                }
                	}
	            }
				
                for (i = 0; i < NpcObject.Length; i++) {
                    if (NpcObject[i]) {
                        isActive = NpcObject[i].active;
                        modelHP = NpcObject[i].GetComponent<ModelHP>();
                        if (modelHP)
                            modelHP.setBigHeadMode(bigHeadTime);
                        if (!isActive)
                            NpcObject[i].SetActive(isActive);
                    }
                }

                // Enemies kept from earlier waves get the effect as well.
                for (i = 0; i < saveUpWaveEnemyGameObject.Length; i++) {
                    if (saveUpWaveEnemyGameObject[i]) {
                        isActive = saveUpWaveEnemyGameObject[i].active;
				        modelHP = saveUpWaveEnemyGameObject[i].GetComponent<ModelHP>();
				        if(modelHP)
			                modelHP.setBigHeadMode(bigHeadTime);
				        if(!isActive)
			                saveUpWaveEnemyGameObject[i].SetActive(isActive);
                    }
                }
                //VIP
				if(ai_VIP) {
					// So does the VIP.
					modelHP = ai_VIP.gameObject.GetComponent<ModelHP>();
			        if(modelHP)
						modelHP.setBigHeadMode(bigHeadTime);
				}
                break;
            case (DropItem.SlowMotion): //時間慢速
                if (!is_use) {
                    tempLabel_1.text = LevelData.Item_Text[(int)ConstInstance.buildLocal][(int)LevelData.ITEM_TEXT_STRNG.SLOWMOTION];
                    tempLabel_1.color = Color.blue;
                    slowMotionTimeMode = LevelData.SLOW_MOTION_TIME;
                }else{
                    slowMotionTimeMode = _value1;
                }
                isSlowMotionMode = true;
                slowMotionTimeModeCnt = 0;
                // Sets timeScale now; the RUN state restores currentTimeScale when
                // slowMotionTimeMode runs out.
                Time.timeScale = LevelData.SLOW_MOTION_NUMBER;
                break;
            case (DropItem.Helmet): // 無敵頭盔
                if (!is_use) {
                    tempLabel_1.text = LevelData.Item_Text[(int)ConstInstance.buildLocal][(int)LevelData.ITEM_TEXT_STRNG.HELMET];
                    tempLabel_1.color = Color.blue;
                    godModeTime = LevelData.I_AM_GOD_TIME;
                }else{
                    godModeTime = _value1;
                }
                isGodMode = true;
                if(godModeParticle) {
                    godModeParticle.SetActive(true);
                    godModeParticle.transform.localPosition = playerModel.transform.localPosition;
                }
                godModeTimeCnt = 0;
                break;
            case (DropItem.WalkieTalkie): // 無線電炸彈
                if (!is_use) {
                    tempLabel_1.text = LevelData.Item_Text[(int)ConstInstance.buildLocal][(int)LevelData.ITEM_TEXT_STRNG.WALKIE_TALKIE];
                    tempLabel_1.color = Color.blue;
                }

                // Drops a big bomb above the controller that moves at 3 along x. It starts 1.5
                // further left when the first GameObjectMove has no move distance, so the scene
                // needs at least one GameObjectMove. With is_use, _value1 sets both bomb damages.
                GameObject bombObject = UnityEngine.Object.Instantiate(Resources.Load(LevelData.BigBomb_Prefab)) as GameObject;
                //move/stop
                bool isMoveSoStop = (movegameobjects[0].moveDistance <= 0) ? false : true;

                bombObject.transform.position = this.transform.position + new Vector3(-4.7F + ((isMoveSoStop) ? 0 : -1.5F), 10, -15 + LevelResourceLoader.getStageParameterBoomPosZ());
                bombObject.rigidbody.velocity = new Vector3(3, 0, 0);
                if (is_use) {
                    Grenade_Remover dropItemBomb = bombObject.GetComponent<Grenade_Remover>();
                    if (dropItemBomb != null) {
                        dropItemBomb.SetbombDamage(_value1);
                        dropItemBomb.SetbombEnemyDamage(_value1);
                    }
                }
                break;
            case (DropItem.Beverages): // 提升彈藥傷害威力
                if (!is_use) {
                    tempLabel_1.text = LevelData.Item_Text[(int)ConstInstance.buildLocal][(int)LevelData.ITEM_TEXT_STRNG.BEVERAGES];
                    tempLabel_1.color = Color.blue;
                    powerUpModeTime = LevelData.ENERGY_TIME;
                    powerUpModeNum = LevelData.POWER_UP_NUMBER;
                }else{
                    powerUpModeTime = _value1;
                    // Percent converted to a factor: _value2 150 gives 1.5.
                    powerUpModeNum = _value2 * 0.01f;
                }
                isPowerUpMode = true;
                if (powerUpParticle) {
                    powerUpParticle.SetActive(true);
                    powerUpParticle.transform.localPosition = playerModel.transform.localPosition;
                }
                powerUpModeTimeCnt = 0;
                break;
            case (DropItem.Cash): //加錢
                if (!is_use) {
                    // Cash pays double the dropped amount, so money 30 shows and adds 60.
                    tempLabel_1.text = "" + (money*2);
                    tempLabel_1.color = new Color(1, 0.5F, 0);

                    UISprite tempSprite_1 = UnityEngine.Object.Instantiate(gui_hitTexture_icon) as UISprite;
                    tempSprite_1.transform.parent = gui_hitTexture_icon.transform.parent;
                    tempSprite_1.transform.localScale = gui_hitTexture_icon.transform.localScale;
                    tempSprite_1.gameObject.SetActive(true);
                    animatedNGUIObject = tempSprite_1.GetComponent(typeof(AnimatedNGUIObject)) as AnimatedNGUIObject;
                    animatedNGUIObject.posShift = new Vector3(0, 0.5F, 0);
                    animatedNGUIObject.setPoition(gameObject.transform.position, new Vector2(-2,2));
                }
                playerInfo.killMoney = playerInfo.killMoney + money * 2;
                break;
        }

        //吃一個道具=number +1     
        if (is_use == false) { //關卡進行中被道具碰到移除道具

        // Only pick-ups are counted and removed. A child item takes its parent with it, 0.1 s
        // later.
        playerInfo.hitItemCount ++;
            if (gameObject.transform.parent != null) { //是否為子屬，若為子屬要除去父控制
                UnityEngine.Object.Destroy((gameObject.transform.parent).gameObject, 0.1F); //0.1秒後移除
            } else {
                UnityEngine.Object.Destroy(gameObject, 0.1F); //0.1秒後移除
            }
        }
    }
	
	public override void hitAllItem() {
        // Collects every item still on the field as a pick-up; doGameOver calls this on a clear.
        ItemHandler[] tempHandlers = FindObjectsOfType(typeof(ItemHandler)) as ItemHandler[];
        foreach (ItemHandler item in tempHandlers) {
	        if (item) {
		        hitItem(item.itemType, item.gameObject, item.GetMoney());
		    }
        }
	}
	
	// 獲得救出/kill人質數量
	public override void updateHostageSave() {
		// These counters feed the Hostage end check in Update and the HUD.
		hostageSaveCount++;
		updateGUI();
	}
	
	public override void updateHostageKill() {
		// A killed hostage counts toward FAIL_HIT and also as a casualty.
		hostageKillCount++;
		playerInfo.casualtyCount++;
		updateGUI();
	}
	
	public override void updateCivilianKill() {
		// Civilian kills only raise the casualty count.
		playerInfo.casualtyCount++;
	}

    // 當場上的敵人少一個時, 「敵人數量」也減少
    public override void updateLeft(bool setHostage) {
        // Removes one from that side's left count and one from the level total.
        if(setHostage) {
            LeftHostageCount--;
        }else{
            LeftNpcCount--;
        }

        if (gui_leftCount)
            gui_leftCount.text = "En:" + LeftNpcCount;
		
        generateTotalNpcCount--;
        if (gui_totalEnemy)
            gui_totalEnemy.text = string.Format("{0:000}", generateTotalNpcCount);

        switch (ConstInstance.gameMode) {
            case (GameMode.Campaign):
                //正常式
                updateGUI();
                break;
            case (GameMode.Survival):
                updateGUI();
                break;
            case (GameMode.Hostage):
                updateGUI();
                break;
            case (GameMode.VIP):
                updateGUI();
                break;
            case (GameMode.Boss):
                //剩下的敵人的數量
                updateGUI();
                break;
            case (GameMode.Hunting):
                updateGUI();
                break;
            case (GameMode.Assault):
                updateGUI();
                break;
        }
    }

    public override void updateGUI() {
        // Writes the current mode's HUD text. Timed modes show minutes:seconds from whole seconds,
        // e.g. 125.7 gives 125 and then "2:05".
        switch (ConstInstance.gameMode) {
            case (GameMode.Campaign): //正常式
                    gui_gameModeText1[(int)ConstInstance.gameMode].text = string.Format("{0:000}", generateTotalNpcCount);
                break;
            case (GameMode.Survival):
                    int time = (int)timeLeft;
                gui_gameModeText1[(int)ConstInstance.gameMode].text = "" + (int)(time / 60) + ":" + string.Format("{0:00}", (int)(time % 60));
                break;
            case (GameMode.Hostage):
                // Kills over FAIL_HIT and saves over PASS_HIT: 1 kill with FAIL_HIT 3 shows "1/3",
                // and 4 saves with PASS_HIT 10 show "04/10".
                gui_gameModeText1[(int)ConstInstance.gameMode].text = string.Format("{0:0}/" + current_level_data[(int)LevelData.LEVEL_DATA_COL.FAIL_HIT], hostageKillCount); 
                gui_gameModeText2[(int)ConstInstance.gameMode].text = string.Format("{0:00}",hostageSaveCount) + "/" + string.Format("{0:00}", current_level_data[(int)LevelData.LEVEL_DATA_COL.PASS_HIT]);
                break;
            case (GameMode.VIP):
                if(ai_VIP) {
                    // The remaining distance is floored at 0 for display.
                    gui_gameModeText1[(int)ConstInstance.gameMode].text = string.Format("{0:000}", Mathf.Max(0, ai_VIP.getLeftDistance()));
                }
                gui_gameModeText2[(int)ConstInstance.gameMode].text = string.Format("{0:000}", ai_VIP.getHP());
                break;
            case (GameMode.Boss):
                    time = (int)timeLeft;
                gui_gameModeText1[(int)ConstInstance.gameMode].text = "" + (int)(time / 60) + ":" + string.Format("{0:00}", (int)(time % 60));
                if (HP_Boss)
                    gui_gameModeText2[(int)ConstInstance.gameMode].text = string.Format("{0:000}", HP_Boss.getHP());
                break;
            case (GameMode.Hunting):
                    time = (int)timeLeft;
                gui_gameModeText1[(int)ConstInstance.gameMode].text = "" + (int)(time / 60) + ":" + string.Format("{0:00}", (int)(time % 60));
                gui_gameModeText2[(int)ConstInstance.gameMode].text = string.Format("{0:00}", huntingMeat) + "/" + string.Format("{0:00}", current_level_data[(int)LevelData.LEVEL_DATA_COL.FAIL_HIT]);
                break;
            case (GameMode.Assault):
                    // Assault shows timeLeft as a rounded 3-digit number, e.g. 45.6 shows as
                    // "046".
                    gui_gameModeText1[(int)ConstInstance.gameMode].text = string.Format("{0:000}", timeLeft);
                break;
        }
    }
	
	// 命中主角
	public override void applyDamage(float damage) {
		// Ignored after game over. God mode or unDeadMode only plays the helmet animation. When
		// playerInfo.applyDamage returns false, the level fails through setGameOver(true).
		if(isGameOver) {
	        return;
		} else if(isGodMode || ConstInstance.unDeadMode) {
		    playerScript.aniPlayHelmet();
			return;
		}

        if (UnityEngine.Debug.isDebugBuild) {
            UnityEngine.Debug.Log("GameControl applyDamage() = " + damage);
        }

        if (!playerInfo.applyDamage(damage)) {
            gameResult = GAME_RESULT.LEVEL_FAIL;
            setGameOver(true);
        }
        gui_playerHP.text = string.Format("{0:000}", playerInfo.hp); ;
        playerScript.aniPlayHurt();
    }
	
    // 子彈射擊次數
    public override void updateShot() {
        playerInfo.updateShot();

        if (gui_totalShot)
            gui_totalShot.text = "TS:" + playerInfo.totalShotCount;
        // Hit rate in whole percent, 0 with no shots; 7 hits in 20 shots give 35%.
        if (gui_hitRate)
            gui_hitRate.text = "HR:" + ((playerInfo.totalShotCount <= 0)? 0 : Mathf.RoundToInt(playerInfo.hitCount * 100 / playerInfo.totalShotCount)) + "%";
    }

    // 命中率, 射擊幾次/幾次命中敵人
    public override void updateHit(bool isHit) {
        // Always appends the BH, SM, G and P mode flags, as 1 or 0, to the hit-rate label.
        playerInfo.updateHit(isHit);

        if (isHit) {
            if (gui_totalHit)
                gui_totalHit.text = "TH:" + playerInfo.hitCount;
            if (gui_hitRate)
                gui_hitRate.text = "HR:" + ((playerInfo.totalShotCount <= 0) ? 0 : Mathf.RoundToInt(playerInfo.hitCount * 100 / playerInfo.totalShotCount)) + "%";
        }
        //DEBUG
        if (gui_hitRate)
            gui_hitRate.text = gui_hitRate.text + "\r\n" +
                "BH:" + ((isBigHeadMode) ? "1" : "0") +
                ",SM:" + ((isSlowMotionMode) ? "1" : "0") +
                ",G:" + ((isGodMode) ? "1" : "0") +
                ",P:" + ((isPowerUpMode) ? "1" : "0");
    }

    // 爆頭數
    public override void updateheadShot() {
        playerInfo.updateheadShot();

        if (gui_headShot)
            gui_headShot.text = "HS:" + playerInfo.headShotCount;
    }
	
	public override void applyStageHitPoint() {
	    // Plays the stage hit particle when setStageHitPoint found a StageHitPoint.
	    if ( stageHitPointScript ) {
		    stageHitPointScript.createHitPointParticle();
		}
	}

    // 角色死亡或是過關
    public override void setGameOver(bool isDead) {
        // Entry point for death; the end slow motion is allowed and decided below.
        setGameOver(isDead, true);
    }
    public override void setGameOver(bool isDead, bool _isSlowMotion) {
        // isGameOver blocks further damage and the pause menu, and the slow-motion item mode is
        // cancelled.
        isGameOver = true;
        isSlowMotionMode = false;

        // 遊戲結束的特寫
        isSlowMotion = _isSlowMotion;

        // 死亡、失敗或非槍械擊殺時不做慢動作
        if (isSlowMotion) {
            // Only a clear whose last kill was a counted gun kill runs at half speed for
            // slowMotionTime. Otherwise the counter starts full, so the next doGameOver call ends
            // the slow motion at once.
            if (isDead || gameResult==GAME_RESULT.LEVEL_FAIL || !isLastGunEnemy) {
                slowMotionTimeCnt = slowMotionTime;
                Time.timeScale = currentTimeScale;
            }else{
                slowMotionTimeCnt = 0;
                Time.timeScale = currentTimeScale/2;
            }
        }

        //結束
        for (int i = 0; i < (movegameobjects).Length; i++) {
			movegameobjects[i].enabled = false;
        }
		
        //關鏡頭移動
        AnimatedNGUIObject.isDynamicMove = false;

        // On death, the power-up and god-mode counters are set to their full duration.
        if (isDead) {
            if (isPowerUpMode) {
                powerUpModeTimeCnt = powerUpModeTime;
            }
            if (isGodMode) {
                godModeTimeCnt = godModeTime;
            }
            playerScript.aniPlayDead();
        } else if (gameResult == GAME_RESULT.LEVEL_CLEAR && ConstInstance.dynamicMode) { //過關且為動態時停止主角
            setPlayerStop();
		}

        // From now on Update calls doGameOver every frame.
        gameStatus = GAME_STATUS_SLOWMOTION; //切換慢動作狀態待機
    }

    public override void doGameOver() {
        // The first call, from RUN or doVIP_GameOver, only runs setGameOver. Later calls from the
        // SLOWMOTION state count unscaled time; once slowMotionTime has passed, they restore
        // timeScale, switch to GAMEOVER, show banner 1 + gameResult and play the player's ending.
        if (!isSlowMotion) {
            setGameOver(false);
        } else {
            slowMotionTimeCnt += Time.deltaTime / Time.timeScale;
            if (slowMotionTimeCnt >= slowMotionTime) {
                isSlowMotion = false;
                Time.timeScale = currentTimeScale;

                gameStatus = GAME_STATUS_GAMEOVER;
                // Marks the start of the GAMEOVER wait in real time.
                gameOverTimePass = Time.realtimeSinceStartup;

                DestroyShowStageLevelObject();
                // LEVEL_FAIL (0) shows banner 1 and LEVEL_CLEAR (1) banner 2.
                AddShowStageLevelObject(1 + (int)gameResult);

                if(gameResult == GAME_RESULT.LEVEL_CLEAR) {
                    hitAllItem();
                }

                //在死亡動作播放前重置特別狀態
                if (!playerScript.isDead) {
                    // Enemies and non-boss helicopters withdraw unless the player is already dead.
                    doNPCWithdraw();
                    if (gameResult == GAME_RESULT.LEVEL_CLEAR) {
                        if(ConstInstance.dynamicMode) { //動態
                            playerScript.outShow(true);
                        } else { //非動態
                            StartCoroutine(playerScript.playVictory()); //AG_VICTORY
                        }
                    } else {
                        setPlayerStop();
                        playerScript.playGiddy(); //AG_GAMEOVER
                    }
                }
            }
        }
    }

    public override void setPause(bool pause) {
        // Pausing also pauses input and forces a garbage collection; resuming resumes input and
        // calls preAllocation. Every AI_Base in the scene follows the same pause state.
        base.setPause(pause);
        if (pause) {
            Pause();
			if(inputControl)
            	inputControl.Pause();
            System.GC.Collect();
        } else {
            Resume();
			// 第一次開始時控制暫時是Pause狀態
			if(myShowStageLevelObject == null)
            	inputControl.Resume();
			if (inputControl)
				inputControl.Resume();
			preAllocation();
        }

        // 停止所有Npc的動作
        AI_Base[] AI_Bases = FindObjectsOfType(typeof(AI_Base)) as AI_Base[];
        foreach (AI_Base item in AI_Bases) {
			if(item) {
				if(pause) {
		            item.Pause();
				}else{
		            item.Resume();
				}
			}
        }
    }

    public override void resetEffect() {
        AudioAmountManager.Clear();
    }

    public override void OnDestroy() {
        if (UnityEngine.Debug.isDebugBuild) {
            UnityEngine.Debug.Log(this.name + "-> OnDestroy");
        }
		EnemyWayPoint.clear();
        reset();
    }

    public override float GetNpcToPlayerOffset() {
        return NpcToPlayerOffset;
    }
	
	public override void updateHostage(bool add, AI_HOSTAGE_BASE Hostage) {
		// Hostage scripts register and unregister here, and removal compares by reference.
		if(add) {
			hostage_objects.Add(Hostage);
		}else if(!add && hostage_objects.length > 0) {
			for(int i = 0; i < hostage_objects.length; i++) {
				if(RuntimeServices.EqualityOperator(hostage_objects[i], Hostage)) { //指向相同object, 移除
					hostage_objects.RemoveAt(i);
				}
			}
		}
		if (UnityEngine.Debug.isDebugBuild) {
            UnityEngine.Debug.LogWarning("updateHostage " + ((!add) ? "remove" : "add") + " ,hostage_objects : " + hostage_objects);
		}
		if (UnityEngine.Debug.isDebugBuild) {
            UnityEngine.Debug.LogWarning("updateHostage hostage_objects.length=" + hostage_objects.length);
		}
    }
	
	public override AI_HOSTAGE_BASE getHostage(int index) {
        // Marks the hostage as under attack before returning it; a destroyed or null entry gives
        // null.
        if (RuntimeServices.ToBool(hostage_objects[index])) {
            (hostage_objects[index] as AI_HOSTAGE_BASE).setTargetStatus(AI_HOSTAGE_BASE.TARGET_ATTACK);
            return (hostage_objects[index] as AI_HOSTAGE_BASE);
        }else{
            return null;
        }
	}
	
	public override int hasAttackableHostage() {
        // Returns a random registered hostage index, preferring one in TARGET_AVAILABLE and then
        // one already in TARGET_ATTACK. Returns -1 when there is no such hostage or none is
        // registered.
        if (hostage_objects.length > 0) {
            int[] hostageArray = new int[hostage_objects.length];
            for (int i = 0; i < hostage_objects.length; i++) {
                hostageArray[i] = i;
            }
            if (hostage_objects.length > 1) {
                hostageArray = Utility.Shuffle(hostageArray); //隨機出現
            }
            for (int i = 0; i < hostage_objects.length; i++) {
                if ((hostage_objects[hostageArray[i]] as AI_HOSTAGE_BASE).getTargetStatus() == AI_HOSTAGE_BASE.TARGET_AVAILABLE) {
                    return hostageArray[i];
                }
            }
            for (int i = 0; i < hostage_objects.length; i++) {
                if ((hostage_objects[hostageArray[i]] as AI_HOSTAGE_BASE).getTargetStatus() == AI_HOSTAGE_BASE.TARGET_ATTACK) {
                    return hostageArray[i];
                }
            }
            return -1;
        } else {
            return -1;
        }
	}
	
    public override bool isHostageAttackable(GameObject hostageGO){
        // True when the object's AI_HOSTAGE_BASE is still registered.
        if (hostage_objects.length > 0) {
			AI_HOSTAGE_BASE tempScript = hostageGO.GetComponent(typeof(AI_HOSTAGE_BASE)) as AI_HOSTAGE_BASE;
	        for (int i = 0; i < hostage_objects.length; i++) {
				if (hostage_objects[i] as AI_HOSTAGE_BASE == tempScript) {
		            return true;
				}
	        }
		}
		return false;
	}
	
	//遊戲開始 開啟GameObjectMove，地圖移動
    public override void doGameStart() {
        //正式開始移動
        for (int i = 0; i < (movegameobjects).Length; i++) {
            // Starts the map movers that Awake disabled.
            movegameobjects[i].enabled = true;
        }
        //隱藏模型物件
        foreach (int idx in NpcModel.Keys) {
            // Every pooled model, live and dead, is set inactive before RUN; spawning activates
            // them one at a time.
            foreach (GameObject item in NpcModel[idx] as UnityScript.Lang.Array) {
                item.SetActiveRecursively(false);
            }
        }
        if (ConstInstance.dynamicMode) {
			setPlayerWalk(); //動態
		}

        gameStatus = GAME_STATUS_RUN;
    }
	
	//VIP關卡停止
	public override void doVIP_GameStop() {
        //停止移動
        for (int i = 0; i < (movegameobjects).Length; i++) {
			// Stops the map and camera, withdraws the NPCs, stops the player, and parks gameStatus
			// in PAUSE.
			movegameobjects[i].enabled = false;
        }
        //關鏡頭移動
        AnimatedNGUIObject.isDynamicMove = false;
		
		doNPCWithdraw();
		
        setPlayerStop();

        gameStatus = GAME_STATUS_PAUSE;
	}
	private void doNPCWithdraw() {
        doEnemyWithdraw();
        doHelicopterWithdraw();
	}
	private void doEnemyWithdraw() {
        AI_ENEMY_BASE [] AI_Bases = FindObjectsOfType(typeof(AI_ENEMY_BASE)) as AI_ENEMY_BASE[];
        for (int i = 0; i < AI_Bases.Length; i++) {
            AI_Bases[i].setWITHDRAW();
        }
	}
	private void doHelicopterWithdraw() {
        AI_HELICOPTER_BASE [] AI_Bases = FindObjectsOfType(typeof(AI_HELICOPTER_BASE)) as AI_HELICOPTER_BASE[];
        for (int i = 0; i < AI_Bases.Length; i++) {
			// An exact type check, so the boss helicopter does not withdraw.
			if(AI_Bases[i].GetType() != typeof(AI_HELICOPTER_BOSS)) {
                AI_Bases[i].setWITHDRAW();
			}
        }
	}

    // VIP關卡結束
    public override void doVIP_GameOver(bool isDead) {
		if (UnityEngine.Debug.isDebugBuild) {
            UnityEngine.Debug.LogWarning(" doVIP_GameOver ");
		}

        // On death the state goes back to RUN, where the VIP HP check fails the level. Otherwise
        // the clear goes straight to doGameOver.
        gameResult = (isDead) ? GAME_RESULT.LEVEL_FAIL : GAME_RESULT.LEVEL_CLEAR;

        if (isDead) {
			gameStatus = GAME_STATUS_RUN;
        }else{
            doGameOver();
        }
    }
	
	
    public override void updateMeat(int npcIdx) {
        // Adds the row's score value as meat, not 1 per kill.
        huntingMeat += LevelData.getNpcScore(current_level_data, npcIdx);
    }

    //目前遊戲共有幾隻Npc
    public override int getTotalNPCCount() {
        return generateTotalNpcCount;
    }

    //目前所選關卡
    public override int[] getLevelData() {
        // Returns the array the controller itself uses, not a copy.
        return current_level_data;
    }
    public override bool getPowerUpMode() {
        return isPowerUpMode;
    }
    public override float getPowerUpModeNumber() {
        // The multiplier that applies while getPowerUpMode is true, e.g. 1.5 after a use value of
        // 150.
        return powerUpModeNum;
    }
    public override bool getAmmoUnlimitedMode() {
        return isAmmoUnlimitedMode;
    }

    public override bool createPlayerModel(bool isTraining, string model_name, int model_idx, int texture_idx, int[] equip_idx, int[] store_item_idx) {
        // After the base creates the player, play mode (not training) adds hit points and three
        // effect objects.
        if (base.createPlayerModel(isTraining, model_name, model_idx, texture_idx, equip_idx, store_item_idx)) {
            if (!isTraining) {
                //抓取目前場上使用主角特效物件
                GameObject tempGameObject = null;
                Transform tempControllerTransform = null;

                addHitPointDummy(playerModel, model_name);

                // Each effect is parented to the player to take its pose, then moved to the
                // player's parent. Setting Transform.parent keeps the world pose, so the effect
                // starts on the player without following it, and MyAnimationEvent.targetMove gets
                // the player instead.
                tempGameObject = UnityEngine.Object.Instantiate(inputControl.weaponMgrScript.getParticleGO(EFFECTKIND.PowerUp)) as GameObject;
                tempControllerTransform = tempGameObject.transform;
                tempControllerTransform.parent = playerModel.transform;
                tempControllerTransform.localPosition = Vector3.zero;
                tempControllerTransform.localRotation = Quaternion.identity;
                tempControllerTransform.parent = playerModel.transform.parent;
                powerUpParticle = tempGameObject;
                powerUpParticle.SetActive(false);
                MyAnimationEvent animationEvent = powerUpParticle.GetComponent<MyAnimationEvent>();
                if(animationEvent) {
                    animationEvent.targetMove = playerModel.transform;
                }

                tempGameObject = UnityEngine.Object.Instantiate(inputControl.weaponMgrScript.getParticleGO(EFFECTKIND.Medic)) as GameObject;
                tempControllerTransform = tempGameObject.transform;
                tempControllerTransform.parent = playerModel.transform;
                tempControllerTransform.localPosition = Vector3.zero;
                tempControllerTransform.localRotation = Quaternion.identity;
                tempControllerTransform.parent = playerModel.transform.parent;
                medicParticle = tempGameObject;
                medicParticle.SetActive(false);
                animationEvent = medicParticle.GetComponent<MyAnimationEvent>();
                if(animationEvent) {
                    animationEvent.targetMove = playerModel.transform;
                }

                tempGameObject = UnityEngine.Object.Instantiate(inputControl.weaponMgrScript.getParticleGO(EFFECTKIND.Helmet2)) as GameObject;
                tempControllerTransform = tempGameObject.transform;
                tempControllerTransform.parent = playerModel.transform;
                tempControllerTransform.localPosition = Vector3.zero;
                tempControllerTransform.localRotation = Quaternion.identity;
                tempControllerTransform.parent = playerModel.transform.parent;
                godModeParticle = tempGameObject;
                godModeParticle.SetActive(false);
                animationEvent = godModeParticle.GetComponent<MyAnimationEvent>();
                if(animationEvent) {
                    animationEvent.targetMove = playerModel.transform;
                }
            }

            // Dynamic levels place the player further left (-3.7) than static ones (-0.5).
            if (ConstInstance.dynamicMode) {
                playerModel.transform.localPosition = new Vector3(-3.7F, -2.472527F, 10.14334F);
            }else{
                playerModel.transform.localPosition = new Vector3(-0.5F, -2.472527F, 10.14334F);
            }
            return true;
		}else{
			return false;
		}
    }
	
	public override void addHitPointDummy(GameObject _go, string model_name) {
        // The object must carry ModelHP. Hit and helmet points come from ModelHit by model name,
        // and the hit particle and effect kind are chosen by the object's tag.
        ModelHP modelHPScript = _go.GetComponent<ModelHP>();
        modelHPScript.hitPointTF = ModelHit.addHitPoint(_go, model_name).ToBuiltin(typeof(Transform)) as Transform[];
        var tag = _go.tag.ToString();
        modelHPScript.hitParticle = inputControl.weaponMgrScript.getParticleGO(tag);
        modelHPScript.hitEffectKind = inputControl.weaponMgrScript.getParticleEffectKind(tag);
        modelHPScript.helmetPointTF = ModelHit.addHelmetPoint(_go, model_name).ToBuiltin(typeof(Transform)) as Transform[];
        modelHPScript.helmetParticle = inputControl.weaponMgrScript.getParticleGO(EFFECTKIND.Helmet);
	}
	
	public override void setStageHitPoint(bool y_n) {
        // Dynamic mode moves the StageHitPoint under the controller's parent at a zero local pose
        // and gives all its points the particle of point 0's effect kind, unless that kind is Max.
        // Static mode hands it every particle object. Nothing happens when the scene has no
        // StageHitPoint.
        stageHitPointScript = FindObjectOfType(typeof(StageHitPoint)) as StageHitPoint;
		
        if (stageHitPointScript != null) {
            if (y_n) {
                //用於動態仿照playerModel設置所需參數
                GameObject tempGO = stageHitPointScript.gameObject;
                tempGO.transform.parent = this.transform.parent;
                tempGO.transform.localPosition = Vector3.zero;
                tempGO.transform.localRotation = Quaternion.identity;
                EFFECTKIND tempKind = stageHitPointScript.getHitPointEffectKind(0);
                if (tempKind != EFFECTKIND.Max) {
                    stageHitPointScript.setAllHitPointEffectKind(inputControl.weaponMgrScript.getParticleGO(tempKind));
                }
            } else {
                stageHitPointScript.setHitPointParticleObjs(inputControl.weaponMgrScript.getParticleGOs());
            }
        }
	}
	
	public override void setPlayerWalk() {
	    playerScript.setMoveState(true);
	}
	
	public override void setPlayerStop() {
	    playerScript.setMoveState(false);
	}
	
	
	//測試用 - 擊倒場上一個敵人
    public override void testEnemyDead() {
        // Test helper: deals 10000 damage at the head of the first active slot enemy that has HP
        // left and a head object. If none is found, it tries the enemies kept from earlier waves.
        ModelBodyAnimator modelBodyAnimator = null;
        ModelHP modelHP = null;
		
		int i;
        bool doKill = false;
        for (i = 0; i < NpcObject.Length; i++) {
            if (NpcObject[i] && NpcObject[i].active) {
                modelHP = NpcObject[i].GetComponent<ModelHP>();
                modelBodyAnimator = NpcObject[i].GetComponent(typeof(ModelBodyAnimator)) as ModelBodyAnimator;
                if (modelHP && modelBodyAnimator && modelBodyAnimator.headObj && modelHP.hp > 0) {
                    modelHP.applyDamage(10000, true, HurtKind.Gun, 100, 0.5F, modelBodyAnimator.headObj.transform.position, true);
                    doKill = true;
                    break;
                }
            }
        }
        if (doKill) return;
		
        for (i = 0; i < saveUpWaveEnemyGameObject.Length; i++) {
            if (saveUpWaveEnemyGameObject[i] && saveUpWaveEnemyGameObject[i].active) {
                modelHP = saveUpWaveEnemyGameObject[i].GetComponent<ModelHP>();
                modelBodyAnimator = saveUpWaveEnemyGameObject[i].GetComponent(typeof(ModelBodyAnimator)) as ModelBodyAnimator;
                if (modelHP && modelBodyAnimator && modelBodyAnimator.headObj && modelHP.hp > 0) {
                    modelHP.applyDamage(10000, true, HurtKind.Gun, 100, 0.5F, modelBodyAnimator.headObj.transform.position, true);
                    doKill = true;
                    break;
                }
            }
        }

    }
}
