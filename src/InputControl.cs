/*
 * Turns on-screen button presses, touch input and an optional pad (xplayInput) into aiming,
 * firing, reloading, weapon switching, grenade throws and skill use for the player. Awake sets
 * sensitivity ranges and pixel thresholds from the screen size. Start loads player info, fills the
 * per-weapon parameter arrays from LevelData, then picks the control mode and the active weapon.
 * Each Update counts down timers and acts on one of the press flags that onButtonPress and
 * onButtonRelease set. It then turns the left finger into an aim point and may start an automatic
 * reload. Firing runs doAttack into FireOneShot raycasts, while reloads, switches and throws run
 * as coroutines that coordinate through isReloading and reloadInterrupt.
 */
using UnityEngine;
using System.Collections;
using Paladin.Util;
using Paladin.DataTable;

[System.Serializable]
public class InputControl : MonoBehaviour {
	public UICamera uiCamera;
	public UISprite guiJoystick;
	/// <summary>
	/// Indexed by the WEAPON_* constants below, in the same order as weaponButtonName, so slot i of
	/// this array, of weaponButtonPress and of weaponButtonName all describe one button.
	/// </summary>
	public UIButton[] weaponButton = new UIButton[8];
	public UISprite skillMask;
	protected bool isSkillCD = false;
	/// <summary>
	/// Filled in Start from the skill in equipment slot 3: element 2 becomes skillTime, and
	/// elements 0 and 1 go to gameControl.hitItem in useSkill; while it is null useSkill does
	/// nothing.
	/// </summary>
	protected int[] skillValue;
	protected float skillTime = 5;
	/// <summary>
	/// Counts down from skillTime to zero in Update once a skill is used; skillCDTime / skillTime
	/// drives the mask fill, e.g. 2.5 of 5 seconds left shows a half-filled mask.
	/// </summary>
	protected float skillCDTime = 5;
	protected int skillType = -1;
	/// <summary>
	/// Elements 0 and 1 show "loaded/reserve" for the two guns, element 2 the thrown-weapon count,
	/// and element 3 the grenade count of the active gun.
	/// </summary>
	public UILabel[] bulletText = new UILabel[4];
	public GameObject reloadAnimation;
	/// <summary>
	/// Parallel to weaponButton and sized from it in Awake; setButtonPress raises and lowers the
	/// flags and Update consumes them.
	/// </summary>
	private bool[] weaponButtonPress;
	/// <summary>
	/// Compared against the GameObject name of the pressed button, so a button is only recognised
	/// when its scene name matches one of these entries exactly; the position found is the
	/// press-flag index.
	/// </summary>
	private string[] weaponButtonName = {"WeaponFire", "WeaponReload", "WeaponA", "WeaponB", "WeaponC", "Grenade", "Skill", "WeaponSelect"};
	/// <summary>
	/// Button indices; WEAPON_BUTTON_A, B and C also double as weapon modes, and subtracting
	/// WEAPON_BUTTON_A turns a mode into the per-weapon array index 0, 1 or 2.
	/// </summary>
	[System.NonSerialized]
	public static int WEAPON_FIRE = 0;
	[System.NonSerialized]
	public static int WEAPON_RELOAD = 1;
	[System.NonSerialized]
	public static int WEAPON_BUTTON_A = 2;
	[System.NonSerialized]
	public static int WEAPON_BUTTON_B = 3;
	[System.NonSerialized]
	public static int WEAPON_BUTTON_C = 4;
	[System.NonSerialized]
	public static int WEAPON_GRENADE = 5;
	[System.NonSerialized]
	public static int SKILL = 6;
	[System.NonSerialized]
	public static int WEAPON_SELECT = 7;
	/// <summary>
	/// Mode held before the latest switch or throw; 0 means no switch has happened yet.
	/// setWeaponMode uses it to keep the gun's button shown while the thrown weapon is active, and
	/// throwGrenadeResumeWeapon restores it.
	/// </summary>
	protected int lastWeaponMode = 0;
	/// <summary>
	/// Holds a WEAPON_BUTTON_* value; 0 means no weapon chosen, and setWeaponMode then takes the
	/// first equipped slot whose loaded count is above zero.
	/// </summary>
	public int weaponMode = 0;
	public bool canUseGrenade = true;
	public bool canChangeWeapon = true;
	/// <summary>
	/// A pending one-shot request; checkWeaponMode() clears it and starts the switch.
	/// </summary>
	public bool needChangeWeapon = false;
	public UILabel weaponTips;
	public UISprite weaponTipsTexture;
	protected int chars_per_Line = 32;
	protected bool isShowTips = false;
	/// <summary>
	/// Tips stay visible for this many seconds, counted by tipsPasstime in Update.
	/// </summary>
	protected float tipsShowTime = 2;
	protected float tipsPasstime = 0;
	/// <summary>
	/// Sizes every per-weapon array below: slots 0 and 1 are guns and slot 2 is the thrown weapon.
	/// </summary>
	protected int useWeaponAmount = 3;
	/// <summary>
	/// The arrays from here to weaponCoolTime hold one value per weapon slot, read from fixed
	/// columns of the weapon table in InitWeaponsData.
	/// </summary>
	protected int[] bulletShootMode;
	protected int[] bulletShellMode;
	protected int[] bulletShootKind;
	protected float[] weaponShootTime;
	protected float[] weaponPower;
	protected float[] weaponPowerReduction;
	protected float[] weaponDamage;
	protected float[] weaponBossDamage;
	/// <summary>
	/// Rounds added by one completed reload: 1 for the "Shotgun" animator, otherwise the full
	/// magazine size, so equality with bulletMagazineCountTotal marks a whole-magazine reload and
	/// inequality a shell-by-shell one.
	/// </summary>
	protected int[] bulletMagazineCount;
	protected int[] bulletMagazineCountTotal;
	protected int[] weaponAccuracyDeviation;
	protected float[] weaponAccuracyDeviationUnit;
	protected float[] weaponAccuracyShakeResume;
	protected int[] weaponRecoil;
	protected int[] weaponRecoilResume;
	protected int[] crosshairExpand;
	protected int[] crosshairExpandResume;
	protected int[] bulletShootDeviation;
	protected int[] bulletShootCnt;
	protected float[] bulletReloadTime;
	protected float[] bulletLoadTime;
	/// <summary>
	/// 1 turns on the scope view in setAimMode; -1 means no scope.
	/// </summary>
	protected int[] isSinper;
	protected int[] grenadeDamage;
	/// <summary>
	/// Grenades left for the gun in this slot; -1 hides the grenade button and its counter for that
	/// gun.
	/// </summary>
	protected int[] grenadeMagazineCount;
	protected int[] hitFlyPower;
	protected string[] animatorName;
	/// <summary>
	/// When true and the magazine is not full, Update starts reloadBullet as soon as no reload is
	/// running and reserve ammo remains.
	/// </summary>
	protected bool[] bulletAutoReload;
	/// <summary>
	/// Seconds since the slot last fired, grown every frame in Update and reset by doAttack; a shot
	/// is refused while it is below weaponShootTime.
	/// </summary>
	protected float[] weaponCoolTime;
	protected bool isRepeatFire = false;
	protected bool isReloading = false;
	/// <summary>
	/// Raised to end a running reloadBullet loop early; the coroutine then skips the refill and
	/// clears bulletAutoReload.
	/// </summary>
	protected bool reloadInterrupt = false;
	protected AnimatedTextureUV animatedTextureUV;
	protected bool isSniperMode = false;
	protected bool isFlashed = false;
	/// <summary>
	/// Remaining seconds of the flash state set by the thrown-weapon FireOneShot; when it reaches
	/// zero Update calls refreshFlashedComboKill.
	/// </summary>
	protected float flashTime = 0;
	protected float WEAPON_ALPHA_DISABLED = 0.125f;
	protected float WEAPON_ALPHA_NORMAL = 0.25f;
	protected float WEAPON_ALPHA_FOCUS = 0.375f;
	public Game_Control controlMode = Game_Control.Touch;
	public float sensitivityMax_Touch = 4f;
	public float sensitivityMin_Touch = 1.2f;
	public float sensitivityMax_Relative = 4f;
	public float sensitivityMin_Relative = 1.2f;
	/// <summary>
	/// Read from ConstInstance and divided by 10 as a Lerp factor; Mathf.Lerp clamps the factor, so
	/// values above 10 behave like 10.
	/// </summary>
	protected int sensitivityDegree = 5;
	/// <summary>
	/// Touch movement summed across frames until it passes the jitter threshold, then cleared.
	/// </summary>
	protected Vector2 AccumulativeMoveDistance = new Vector2(0,0);
	protected Vector2  lastPosition = Vector2.zero;
	protected Vector2 lastdetaPosition = Vector2.zero;
	/// <summary>
	/// Jitter threshold in pixels, scaled in Awake by the screen scale and multiplied by the shake
	/// level in Update.
	/// </summary>
	protected float MinmumTouchMoveDistance = 0.75f;
	protected float MinmumRelativeMoveDistance = 0.75f;
	/// <summary>
	/// Lower-left corner of the touch pad; it is subtracted from touch positions before scaling,
	/// scaled in Awake.
	/// </summary>
	protected Vector2 TouchRect_Offset = new Vector2(10,10);
	/// <summary>
	/// Multiplier from pad coordinates to screen pixels; the pad is Screen size / sensitivityValue,
	/// so a touch at the pad's far corner maps to the far corner of the screen.
	/// </summary>
	protected float sensitivityValue = 0;
	/// <summary>
	/// When true, a claimed finger that slides off the pad is projected onto the pad's edge by
	/// getTouchFixPostion instead of being ignored.
	/// </summary>
	private bool fixTouchPostion = true;
	/// <summary>
	/// When false only the top and right pad edges are tested in getTouchFixPostion.
	/// </summary>
	private bool fixFullDirection = false;
	private bool showTouchPanel = true;
	private bool initShowTouchPanel = true;
	/// <summary>
	/// For this many seconds after setControlMode in Touch mode the pad sprite blinks, toggling
	/// every touchPanelFlashTime seconds.
	/// </summary>
	private float initShowTouchPanelTime = 3;
	private float touchPanelFlashTime = 0.3f;
	private float touchPanelPassTime = 0;
	private float touchPanelTotalTime = 0;
	private Rect guiJoystick_pixelInset;
	/// <summary>
	/// Relative-mode speed limits in pixels per PrecisionTimePeriod; below the minimum the movement
	/// is damped, above the maximum it passes through unchanged.
	/// </summary>
	protected float PrecisionMinmumDistance = 2f;
	protected float PrecisionMaxmumDistance = 10f;
	protected float PrecisionTimePeriod = 0.05f;
	/// <summary>
	/// Indexed by the shake level; level 0 skips damping entirely, so only elements 1 to 3 are
	/// read.
	/// </summary>
	protected float[] PrecisionEffectValue = {1f,0.75f,0.5f,0.25f};
	protected int PrecisionCacheCount = 5;
	/// <summary>
	/// Ring buffer of the last PrecisionCacheCount touch times and positions, written at
	/// PrecisionCacheIndex in Relative mode and read backwards by CalcPrecisionValue.
	/// </summary>
	protected float[] PrecisionCacheTime;
	protected Vector2[] PrecisionCachePosition;
	protected int PrecisionCacheIndex = 0;
	/// <summary>
	/// Scope sprite name per weapon slot; a null entry keeps the current sprite.
	/// </summary>
	public string[] sniperTexture = new string[2];
	/// <summary>
	/// Aim point in screen pixels used outside the scope view.
	/// </summary>
	public Vector2 aimCurserPos = new Vector2(0,0);
	public Camera sniperCamera;
	public UISprite sniperAimCurser;
	public UISprite sniperAimCurser_In;
	public GameObject sniperDummy;
	/// <summary>
	/// Negative half screen size; adding it to pixel coordinates moves the origin to the screen
	/// centre, and multiplying by NGUI_ScaleY then gives NGUI local positions. For example, at
	/// 1280x720 and scale 1, pixel (640,360) becomes local (0,0).
	/// </summary>
	private Vector2 NGUI_Offset;
	private float NGUI_ScaleX;
	private float NGUI_ScaleY;
	protected AdjustSniperCamera sniperCameraScript;
	/// <summary>
	/// Screen-space depth of sniperDummy measured in Awake, stored boxed and cast back to float
	/// whenever screen points are turned into world points.
	/// </summary>
	protected object sniperDummy_Z;
	protected int lastLeftFingerId = -1;
	/// <summary>
	/// Finger currently holding an on-screen button, set in setButtonPress; Update skips it so
	/// pressing a button never moves the aim.
	/// </summary>
	protected int lastRightFingerId = -1;
	protected Rect defaultRect;
	protected Vector2 guiTouchOffset;
	protected Vector2 guiCenter;
	protected ParticleEmitter hitParticles;
	protected bool isPause = false;
	protected bool islockKey = false;
	protected bool isFireAnimation = false;
	/// <summary>
	/// Length in seconds of the scope kick started by startFireAnimation.
	/// </summary>
	protected float fireAnimationPeriod = 0.2f;
	protected float fireAnimationDeltaTime;
	protected float fireAnimationScale = 1.2f;
	protected Vector2 fireAnimationShift;
	protected float SniperAnimationOffset = 10;
	protected bool isGunGrenadeFire = false;
	/// <summary>
	/// Minimum seconds between gun-grenade shots, enforced through isGunGrenadeFire.
	/// </summary>
	protected float gunGrenadeFirePeriod = 1.2f;
	protected float gunGrenadeFireDeltaTime;
	public LayerMask fireLayerMask;
	/// <summary>
	/// Range, force and damages of the active weapon, set by setWeaponMode and read by doAttack.
	/// </summary>
	protected float range;
	protected float force;
	protected float nowDamage;
	protected float nowBossDamage;
	/// <summary>
	/// Screen point of the current shot before pellet spread is added.
	/// </summary>
	protected Vector2 aimsave = Vector2.zero;
	protected GameControlBase gameControl;
	protected ItemHandler itemHandler;
	protected ModelHP hpScript;
	protected PlayerInfo playerInfo;
	protected XperiaPlayInput xplayInput=null;
	/// <summary>
	/// Lerp endpoints for the pad speeds; Awake overwrites them by screen width before
	/// setControlMode reads them.
	/// </summary>
	protected float sensitivityMaxKey_max = 14;
	protected float sensitivityMaxKey_min = 8;
	protected float sensitivityMinKey_max = 1.2f;
	protected float sensitivityMinKey_min = 0.8f;
	protected float sensitivityMaxStick_max = 8;
	protected float sensitivityMaxStick_min = 12;
	protected float sensitivityMinStick_max = 20;
	protected float sensitivityMinStick_min = 30;
	public AimControl aimCtrScript;
	public AccuracyControl accuracyCtrScript;
	public WeaponsManager weaponMgrScript;
	public LookAtControl lookAtControl;
	public ModelPlayer playerScript;
	private string[] weaponTipsTextureName = {"font_game04", "font_game04", "font_game04", "font_game05", "font_game06", "font_game07"};
	/// <summary>
	/// isThrowGrenade marks that the thrown weapon has temporarily replaced the gun;
	/// throwGrenadeModeCnt counts seconds since the last throw and is set to -60 while the gun is
	/// being restored.
	/// </summary>
	private bool isThrowGrenade = false;
	private float throwGrenadeModeCnt = 0;
	
	/// <summary>
	/// Allocates all per-weapon arrays at useWeaponAmount length and the precision ring buffer, so
	/// they exist before Awake calls resetPrecisionCache and before InitWeaponsData fills them.
	/// </summary>
	public InputControl(){
		bulletShootMode = new int[useWeaponAmount];
		bulletShellMode = new int[useWeaponAmount];
		bulletShootKind = new int[useWeaponAmount];
		weaponShootTime = new float[useWeaponAmount];
		weaponPower = new float[useWeaponAmount];
		weaponPowerReduction = new float[useWeaponAmount];
		weaponDamage = new float[useWeaponAmount];
		weaponBossDamage = new float[useWeaponAmount];
		bulletMagazineCount = new int[useWeaponAmount];
		bulletMagazineCountTotal = new int[useWeaponAmount];
		weaponAccuracyDeviation = new int[useWeaponAmount];
		weaponAccuracyDeviationUnit = new float[useWeaponAmount];
		weaponAccuracyShakeResume = new float[useWeaponAmount];
		weaponRecoil = new int[useWeaponAmount];
		weaponRecoilResume = new int[useWeaponAmount];
		crosshairExpand = new int[useWeaponAmount];
		crosshairExpandResume = new int[useWeaponAmount];
		bulletShootDeviation = new int[useWeaponAmount];
		bulletShootCnt = new int[useWeaponAmount];
		bulletReloadTime = new float[useWeaponAmount];
		bulletLoadTime = new float[useWeaponAmount];
		isSinper = new int[useWeaponAmount];
		grenadeDamage = new int[useWeaponAmount];
		grenadeMagazineCount = new int[useWeaponAmount];
		hitFlyPower = new int[useWeaponAmount];
		animatorName = new string[useWeaponAmount];
		bulletAutoReload = new bool[useWeaponAmount];
		weaponCoolTime = new float[useWeaponAmount];
		PrecisionCacheTime = new float[PrecisionCacheCount];
		PrecisionCachePosition = new Vector2[PrecisionCacheCount];
	}
	/// <summary>
	/// Reads one cell of the weapon table (kind, row, column) and converts it to float; the int
	/// fields below truncate this result with a cast.
	/// </summary>
	public virtual float GetWeaponsData(int gunkind, int gunindex, int param){
		return System.Convert.ToSingle(LevelData.Weapons_Data_List[gunkind][gunindex][param]);
	}
	/// <summary>
	/// Returns a string cell as is and converts any other cell type with Convert.ToString.
	/// </summary>
	public virtual string GetWeaponsDataString(int gunkind, int gunindex, int param) { 
		object value = LevelData.Weapons_Data_List[gunkind][gunindex][param];
		return value as string ?? System.Convert.ToString(value); 
	}
	/// <summary>
	/// For each slot it finds the equipped item id (the shop trial item for slots 0 and 1 in
	/// Training) and, when one exists, copies its table columns into the arrays. Upgrade states
	/// choose between neighbouring columns: a damage upgrade level of 2 reads damage from column 8
	/// and boss damage from column 12. A slot with id -1 keeps its previous array values.
	/// </summary>
	public virtual void InitWeaponsData(){
		if(Debug.isDebugBuild)
			Debug.Log("InitWeaponsData()");
		
		int id;
		int equipdata_idx;
		for(int i = 0 ; i < useWeaponAmount ; i++){
			//看看有沒有裝備
			if(i < 2 && ConstInstance.gameMode == GameMode.Training){
				id = ConstInstance.getLevelDataEquipmentID(i, ConstInstance.GunShopTryItemIndex[i]);
				equipdata_idx = ConstInstance.GunShopTryItemIndex[i];
			}else{
				id = ConstInstance.getLevelDataEquipmentID(i);
				equipdata_idx = playerInfo.EquipmentIndex[i];
			}
			
			//設定貼圖
			if(id != -1){
				//id 為武器對應id
				UITexture button_has_texture = weaponButton[i + WEAPON_BUTTON_A].tweenTarget.GetComponent(typeof(UITexture)) as UITexture;
				// The button's UITexture is loaded from Resources as "GUI/btn_" followed by the
				// item's large-texture name.
				button_has_texture.mainTexture = Resources.Load("GUI/btn_" + LevelData.ItemFullData[i][id][LevelData.ITEM_LARGE_TEXTURE]) as Texture;
				//武器參數儲存 id是武器類型號
				bulletShootMode[i] = (int)GetWeaponsData(i, id, 0);
				bulletShellMode[i] = (int)GetWeaponsData(i, id, 1);
				bulletShootKind[i] = (int)GetWeaponsData(i, id, 2);
				weaponShootTime[i] = GetWeaponsData(i, id, 3);
				weaponPower[i] = GetWeaponsData(i, id, 4);
				weaponPowerReduction[i] = GetWeaponsData(i, id, 5);
				
				int save_int = ConstInstance.getStoreItemDataDamage(i, equipdata_idx);
				// A store lookup of -1 is read as upgrade level 0, so the base column is used.
				if(save_int == -1) save_int = 0;
				weaponDamage[i] = GetWeaponsData(i, id, 6 + save_int);
				weaponBossDamage[i] = GetWeaponsData(i, id, 10 + save_int);
				
				save_int = ConstInstance.getStoreItemDataMagazineCountState(i, equipdata_idx);
				// Only state 2 selects the second column (15 instead of 14); every other state
				// keeps the base magazine size.
				if(save_int == 2) save_int = 1;else save_int = 0;
				bulletMagazineCountTotal[i] = (int)GetWeaponsData(i, id, 14 + save_int);
				
				weaponAccuracyDeviation[i] = (int)GetWeaponsData(i, id, 16);
				weaponAccuracyDeviationUnit[i] = GetWeaponsData(i, id, 17);
				weaponAccuracyShakeResume[i] = GetWeaponsData(i, id, 18);
				
				save_int = ConstInstance.getStoreItemDataRecoilState(i, equipdata_idx);
				if(save_int == 2) save_int = 1;else save_int = 0;
				weaponRecoil[i] = (int)GetWeaponsData(i, id, 19 + save_int);
				
				weaponRecoilResume[i] = (int)GetWeaponsData(i, id, 21);
				crosshairExpand[i] = (int)GetWeaponsData(i, id, 22);
				crosshairExpandResume[i] = (int)GetWeaponsData(i, id, 23);
				bulletShootDeviation[i] = (int)GetWeaponsData(i, id, 24); 
				bulletShootCnt[i] = (int)GetWeaponsData(i, id, 25);
				
				save_int = ConstInstance.getStoreItemDataReload(i, equipdata_idx);
				if(save_int == -1) save_int = 0;
				bulletReloadTime[i] = GetWeaponsData(i, id, 26 + save_int);
				
				save_int = ConstInstance.getStoreItemDataLoad(i, equipdata_idx);
				if(save_int == -1) save_int = 0;
				bulletLoadTime[i] = GetWeaponsData(i, id, 28 + save_int);
				
				isSinper[i] = (int)GetWeaponsData(i, id, 30);
				// A table value of -1 means the weapon never has a scope; otherwise state 2 forces
				// the scope on, state 1 forces it off and any other state keeps the table value.
				if(isSinper[i] != -1){
					save_int = ConstInstance.getStoreItemDataSinperState(i, equipdata_idx);
					if(save_int == 2) isSinper[i] = 1;
					else if(save_int == 1) isSinper[i] = -1;
				}
				
				grenadeDamage[i] = (int)GetWeaponsData(i, id, 31);
				grenadeMagazineCount[i] = (int)GetWeaponsData(i, id, 32);
				// A grenade count from the table survives only when the store state is 2; in every
				// other case it becomes -1, hiding the grenade button.
				if(grenadeMagazineCount[i] != -1){
					save_int = ConstInstance.getStoreItemDataGrenadeState(i, equipdata_idx);
					if(save_int != 2) grenadeMagazineCount[i] = -1;
				}
				hitFlyPower[i] = (int)GetWeaponsData(i, id, 33);
				animatorName[i] = AnimatorData.getAnimatorController((int)GetWeaponsData(i, id, 34));
				// Shotgun loads one shell per reload cycle, every other weapon refills its whole
				// magazine; reloadBullet and doAttack tell the two apart by comparing this with
				// the total.
				if(animatorName[i] == "Shotgun")
					bulletMagazineCount[i] = 1;
				else
					bulletMagazineCount[i] = bulletMagazineCountTotal[i];
				
				// Load time is added to the shot interval, e.g. 0.5 s between shots plus 0.8 s
				// load gives 1.3 s.
				if(bulletShellMode[i] == 2)	//新增模式，使用步槍彈藥，一發一發裝填
					weaponShootTime[i] = weaponShootTime[i] + bulletLoadTime[i];
			}
			// Runs for every slot, equipped or not, so no auto reload or cooldown carries over.
			bulletAutoReload[i] = false;
			weaponCoolTime[i] = 0;
		}
	}
	/// <summary>
	/// Empty in this class; showWeaponTips calls it with 3 when a warning first appears.
	/// </summary>
	public virtual void PlayOtherSound(int idx){}
	/// <summary>
	/// Must run before Start: setControlMode reads the sensitivity ranges set here, and the press
	/// flags and reload bar script are taken here.
	/// </summary>
	public virtual void Awake(){
		if(Debug.isDebugBuild)
			Debug.Log("InputControl Awake() : Android set sensitivity");
		
		//設定touch系統各項數值
		if(Screen.width > 960){
			sensitivityMax_Touch 	= 5;
			sensitivityMin_Touch 	= 1.2f;
			sensitivityMax_Relative = 5;
			sensitivityMin_Relative = 1.2f;
			
			sensitivityMaxKey_max = 18;
			sensitivityMaxKey_min = 10;
			sensitivityMinKey_max = 1.2f;	//最大最小 lerp
			sensitivityMinKey_min = 0.7f;
			sensitivityMaxStick_max = 6;	//用力到不用力
			sensitivityMaxStick_min = 14;	//用力到不用力
			sensitivityMinStick_max = 18;	//用力到不用力
			sensitivityMinStick_min = 26;	//用力到不用力
		}else{
			sensitivityMax_Touch 	= 3f;
			sensitivityMin_Touch 	= 1.2f;
			sensitivityMax_Relative = 3f;
			sensitivityMin_Relative = 1.2f;
			
			sensitivityMaxKey_max = 16;
			sensitivityMaxKey_min = 8;
			sensitivityMinKey_max = 1.2f;	//最大最小 lerp
			sensitivityMinKey_min = 0.6f;
			sensitivityMaxStick_max = 6;	//用力到不用力
			sensitivityMaxStick_min = 14;	//用力到不用力
			sensitivityMinStick_max = 20;	//用力到不用力
			sensitivityMinStick_min = 28;	//用力到不用力
		}
		
		//設定Precision基準值
		MinmumTouchMoveDistance *= Paladin.Util.ScreenParameter.getCurrentScaleX();
		MinmumRelativeMoveDistance *= Paladin.Util.ScreenParameter.getCurrentScaleX();
		PrecisionMinmumDistance *= Paladin.Util.ScreenParameter.getCurrentScaleX();
		PrecisionMaxmumDistance *= Paladin.Util.ScreenParameter.getCurrentScaleX();
		// Needs the ring buffer allocated by the constructor.
		resetPrecisionCache();
		
		//取得按鈕對應事件
		weaponButtonPress = new bool[weaponButton.Length];
		//取得換彈條變化script
		animatedTextureUV = reloadAnimation.GetComponent(typeof(AnimatedTextureUV)) as AnimatedTextureUV;
		reloadAnimation.active = false;
		
		//載入狙擊鏡
		if(sniperCamera){
			sniperCamera.enabled = false;
			// Keeps the dummy's depth as seen from the main camera and moves it to the screen
			// centre at that depth; sniperDummy_Z is reused later whenever the scope aim point is
			// turned into a world position.
			Vector3 dummy_z = Camera.main.WorldToScreenPoint(sniperDummy.transform.position);
			sniperDummy_Z = dummy_z.z;
			sniperDummy.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width/2, Screen.height/2, (float)sniperDummy_Z));
			sniperCameraScript = sniperCamera.GetComponent(typeof(AdjustSniperCamera)) as AdjustSniperCamera;
			SniperAnimationOffset *= Paladin.Util.ScreenParameter.getCurrentScaleX();
		}
		
		//設定touch黑區的初始位置
		TouchRect_Offset *= Paladin.Util.ScreenParameter.getCurrentScaleX();
		guiJoystick.color = Color.white;
		
		// The crosshair script starts at the Inspector aimCurserPos; the other two scripts are
		// only reported when missing.
		if(aimCtrScript == null){
			if(Debug.isDebugBuild)
				Debug.Log("aimCtrScript is Empty!");
		}else aimCtrScript.init(aimCurserPos);
		if(accuracyCtrScript == null){
			if(Debug.isDebugBuild)
				Debug.Log("accuracyCtrScript is Empty!");
		}
		if(weaponMgrScript == null){
			if(Debug.isDebugBuild)
				Debug.Log("weaponMgrScript is Empty!");
		}
	}
	/// <summary>
	/// Order matters here: playerInfo must be loaded before InitWeaponsData reads its equipment
	/// indices, and the arrays must be filled before setWeaponMode reads reload times, scopes and
	/// accuracy values.
	/// </summary>
	public virtual void Start(){
		if(Debug.isDebugBuild)
			Debug.Log("InputControl Start()");
		
		//offset x,y
		NGUI_Offset = new Vector2((-Screen.width /2) , (-Screen.height / 2));
		NGUI_ScaleX = ScreenParameter.getReverseScaleX();
		NGUI_ScaleY = ScreenParameter.getReverseScaleY();
		
		//讀取武器資訊
		playerInfo = ConstInstance.getPlayerInfo();
		
		// Cleared here; the pad branches in setControlMode, Update and setAimPosition only run
		// while it is non-null.
		xplayInput = null;
		
		//讀取gameMode中間件
		gameControl = GetComponent(typeof(GameControlBase)) as GameControlBase;
		
		//設定擊中目標特效
		hitParticles = GetComponentInChildren(typeof(ParticleEmitter)) as ParticleEmitter;
		if(hitParticles)
			hitParticles.emit = false;
		
		//讀取武器
		InitWeaponsData();
		
		// Equipment slot 3 holds the skill; element 0 of the result is the skill type (-1 when
		// none) and element 1 its level.
		int[] save_Type_Lv = LevelData.getItemDataSkillTypeLv(ConstInstance.getLevelDataEquipmentID(3));

		if(Debug.isDebugBuild)
			Debug.Log(" **  save_Type_Lv = " + save_Type_Lv[0] + ":" + save_Type_Lv[1]);
		if(save_Type_Lv[0] != -1){
			// The skill type is mapped to a drop-item index that useSkill later casts to DropItem.
			skillType = (int)LevelData.SkillTypeToDropItemIdx[save_Type_Lv[0]];
			UISprite button_has_texture = weaponButton[SKILL].tweenTarget.GetComponent(typeof(UISprite)) as UISprite;
			string save_Skill_Icon_Name = LevelData.getSkillTexture(save_Type_Lv);
			button_has_texture.spriteName = save_Skill_Icon_Name;
			skillMask.spriteName = save_Skill_Icon_Name;
			//只留傷害和時間
			skillValue = LevelData.getItemDataSkillDataValue(ConstInstance.getLevelDataEquipmentID(3));
			skillTime = skillValue[2];
		}else{
			// With no skill the button is hidden and skillValue stays null, so useSkill does
			// nothing.
			weaponButton[SKILL].gameObject.active = false;
		}
		
		//設定控制方式
		setControlMode();
		
		int save_INT = 0;
		setWeaponMode();
		
		// In Training opened from the store, a switch is queued when the active gun slot differs
		// from the shop tab; checkWeaponMode() carries it out.
		if(ConstInstance.openTrainingfromStore){
			//自動切換武器模式
			if((weaponMode - WEAPON_BUTTON_A) != ConstInstance.GunShopTryTabIndex)
				needChangeWeapon = true;
			else
				needChangeWeapon = false;
		}
		
		// Hides any tip and clears its text before both tip objects are switched off.
		showWeaponTips(false, 0);
		weaponTips.gameObject.SetActive(false);
		weaponTipsTexture.gameObject.SetActive(false);
	}
	//-----------------------------------
	/*		設定輸入的靈敏度				*/
	//-----------------------------------
	public virtual void setControlMode(){
		// Touch mode maps the pad absolutely onto the screen and places the pad sprite; Relative
		// mode uses finger movement only and collapses the sprite rect.
		controlMode = ConstInstance.getControlMode();
		sensitivityDegree = ConstInstance.getControlSensitivity();
		if(Debug.isDebugBuild)
			Debug.Log("setControlMode controlMode = " + controlMode);
		if(Debug.isDebugBuild)
			Debug.Log("setControlMode sensitivityDegree = " + sensitivityDegree);
		
		if(controlMode == Game_Control.Touch){
			// Example with the wide-screen range: degree 5 gives a factor of 0.5 and
			// sensitivityValue Lerp(1.2, 5, 0.5) = 3.1, so on a 1280-wide screen the pad is about
			// 413 pixels wide.
			float changeValue = (float)sensitivityDegree/10;
			sensitivityValue = Mathf.Lerp(sensitivityMin_Touch, sensitivityMax_Touch,changeValue);
			guiJoystick_pixelInset = new Rect(TouchRect_Offset.x, TouchRect_Offset.y,Screen.width / sensitivityValue,Screen.height / sensitivityValue);
			//NGUI need offset
			guiJoystick.transform.localPosition = new Vector3( (guiJoystick_pixelInset.x + NGUI_Offset.x) * NGUI_ScaleY, guiJoystick.transform.localPosition.y, guiJoystick.transform.localPosition.z);
			guiJoystick.transform.localPosition = new Vector3(guiJoystick.transform.localPosition.x ,(guiJoystick_pixelInset.y + NGUI_Offset.y) * NGUI_ScaleY, guiJoystick.transform.localPosition.z);
			guiJoystick.transform.localScale  	= new Vector3( (guiJoystick_pixelInset.width)  * NGUI_ScaleY, guiJoystick.transform.localScale.y, guiJoystick.transform.localScale.z);
			guiJoystick.transform.localScale  	= new Vector3(guiJoystick.transform.localScale.x, (guiJoystick_pixelInset.height) * NGUI_ScaleY, guiJoystick.transform.localScale.z);
			if(Debug.isDebugBuild)
				Debug.Log("setControlMode guiJoystick_pixelInset = " + guiJoystick_pixelInset);
			
			if(xplayInput != null){
				xplayInput.EndMoveSpeed 		= Mathf.Lerp(sensitivityMaxKey_min, 		 sensitivityMaxKey_max,			changeValue);
				xplayInput.MoveSpeed 			= Mathf.Lerp(sensitivityMinKey_min, 		 sensitivityMinKey_max, 		changeValue);
				// The stick fields are stored high to low, so a higher degree moves toward the
				// smaller ratio: with the wide-screen values degree 0 gives 14 and degree 10 gives
				// 6.
				xplayInput.StickVectorRatioX 	= Mathf.Lerp(sensitivityMaxStick_min, 		 sensitivityMaxStick_max, 		changeValue);
				// Vertical ratio is 1.5 times the horizontal one, e.g. 10 gives 15.
				xplayInput.StickVectorRatioY 	=  xplayInput.StickVectorRatioX + xplayInput.StickVectorRatioX/2;
				xplayInput.StickVectorRatioMini = Mathf.Lerp(sensitivityMinStick_min, 		 sensitivityMinStick_max, 		changeValue);
				if(Debug.isDebugBuild)
						Debug.Log("setControlMode - xplayInput ");
			}
			//set touchpad show timer
			initShowTouchPanel = true;
			touchPanelTotalTime = 0;
		}else{
			sensitivityValue = Mathf.Lerp(sensitivityMin_Relative,sensitivityMax_Relative,(float)sensitivityDegree/10);
			// Relative mode needs no pad area; the 1x1 rect leaves essentially no area where a
			// touch can begin, and Relative input does not consult it.
			guiJoystick_pixelInset = new Rect(0,0,1,1);
			//NGUI need offset
			guiJoystick.transform.localPosition = new Vector3( 0, guiJoystick.transform.localPosition.y, guiJoystick.transform.localPosition.z);
			guiJoystick.transform.localPosition = new Vector3(guiJoystick.transform.localPosition.x ,0, guiJoystick.transform.localPosition.z);
			guiJoystick.transform.localScale  	= new Vector3( 1, guiJoystick.transform.localScale.y, guiJoystick.transform.localScale.z);
			guiJoystick.transform.localScale  	= new Vector3(guiJoystick.transform.localScale.x, 1, guiJoystick.transform.localScale.z);
			
			if(xplayInput != null){
				float changeValue = (float)sensitivityDegree/10;
				xplayInput.EndMoveSpeed 		= Mathf.Lerp(sensitivityMaxKey_min, 		 sensitivityMaxKey_max,			changeValue);
				xplayInput.MoveSpeed 			= Mathf.Lerp(sensitivityMinKey_min, 		 sensitivityMinKey_max, 		changeValue);
				xplayInput.StickVectorRatioX 	= Mathf.Lerp(sensitivityMaxStick_min, 		 sensitivityMaxStick_max, 		changeValue);
				xplayInput.StickVectorRatioY 	=  xplayInput.StickVectorRatioX + xplayInput.StickVectorRatioX/2;
				xplayInput.StickVectorRatioMini = Mathf.Lerp(sensitivityMinStick_min, 		 sensitivityMinStick_max, 		changeValue);
				if(Debug.isDebugBuild)
					Debug.Log("setControlMode - xplayInput ");
			}
		}
		if(Debug.isDebugBuild)
			Debug.Log("setControlMode sensitivityValue = " + sensitivityValue);
		if(Debug.isDebugBuild)
			Debug.Log("setControlMode guiJoystick_pixelInset = " + guiJoystick_pixelInset);
	}
	//-----------------------------------
	//			取兩線段交點
	//-----------------------------------
	public virtual Vector2 GetIntersection(Vector2 a, Vector2 b, Vector2 c, Vector2 d)
	{
		// Returns where segments AB and CD cross, or Vector2.zero when either segment is a single
		// point, the two are parallel, or the lines meet outside either segment; callers treat
		// zero as no crossing. Example: A(0,0) B(2,2) C(0,2) D(2,0) gives (1,1).
		Vector2 p = Vector2.zero;
		// All four coordinate differences summing to zero means both segments have collapsed to
		// points.
		if (
		    Mathf.Abs(b.y - a.y) +
		    Mathf.Abs(b.x - a.x) +
		    Mathf.Abs(d.y - c.y) +
		    Mathf.Abs(d.x - c.x) == 0)
		{
			if ((c.x - a.x) + (c.y - a.y) == 0)
			{
				if(Debug.isDebugBuild)
					Debug.Log("ABCD是同一个点！");
			}
			else
			{
				if(Debug.isDebugBuild)
					Debug.Log("AB是一个点，CD是一个点，且AC不同！");
			}
			return p;
		}
		
		
		
		if (Mathf.Abs(b.y - a.y) +
		    Mathf.Abs(b.x - a.x) == 0)
		{
			
			if ((a.x - d.x) * (c.y - d.y) - (a.y - d.y) * (c.x - d.x) == 0)
			{
				if(Debug.isDebugBuild)
					Debug.Log("A、B是一个点，且在CD线段上！");
			}
			else
			{
				if(Debug.isDebugBuild)
					Debug.Log("A、B是一个点，且不在CD线段上！");
			}
			return p;
		}
		if (Mathf.Abs(d.y - c.y) +
		    Mathf.Abs(d.x - c.x) == 0)
		{
			
			if ((d.x - b.x) * (a.y - b.y) - (d.y - b.y) * (a.x - b.x) == 0)
			{
				if(Debug.isDebugBuild)
					Debug.Log("C、D是一个点，且在AB线段上！");
			}
			else
			{
				if(Debug.isDebugBuild)
					Debug.Log("C、D是一个点，且不在AB线段上！");
			}
			return p;
		}
		
		
		// A zero denominator means the direction vectors are parallel, so the formulas below would
		// divide by zero.
		if ((b.y - a.y) * (c.x - d.x) - (b.x - a.x) * (c.y - d.y) == 0)
		{
			if(Debug.isDebugBuild)
				Debug.Log("线段平行，无交点！");
			return p;
		}
		
		// Intersection of the two infinite lines by Cramer's rule; the y formula uses the negated
		// denominator with a matching numerator sign.
		p.x = ((b.x - a.x) * (c.x - d.x) * (c.y - a.y)
		       - c.x * (b.x - a.x) * (c.y - d.y)
		       + a.x * (b.y - a.y) * (c.x - d.x))
			/ ((b.y - a.y) * (c.x - d.x) - (b.x - a.x) * (c.y - d.y));
		p.y = ((b.y - a.y) * (c.y - d.y) * (c.x - a.x) - c.y * (b.y - a.y) * (c.x - d.x)
		       + a.y * (b.x - a.x) * (c.y - d.y))
			/ ((b.x - a.x) * (c.y - d.y) - (b.y - a.y) * (c.x - d.x));
		// Each product is at most zero only when p lies between the two endpoints on that axis, so
		// all four together put p on both segments.
		if(
		   ((p.x - a.x) * (p.x - b.x) <= 0) && ((p.x - c.x) * (p.x - d.x) <= 0)
		   && ((p.y - a.y) * (p.y - b.y) <= 0) && ((p.y - c.y) * (p.y - d.y) <= 0) 
		   ){
			if(Debug.isDebugBuild)
				Debug.Log("线段相交于点(" + p.x + "," + p.y + ")！");
			return p;
		}
		else
		{
			if(Debug.isDebugBuild)
				Debug.Log("线段相交于虚交点(" + p.x + "," + p.y + ")！");
			return Vector2.zero;
		}
	}
	//-----------------------------------
	//	重新定位位移點至面板邊緣
	//-----------------------------------
	//Fix targetPos
	public virtual Vector2 getTouchFixPostion(Rect panel, Vector2 touchPos){
		// Casts a segment from the pad centre to the touch and returns where it leaves the pad,
		// moved 0.1 pixel inward so the point lies inside. Example: pad (10,10,400,240) has centre
		// (210,130); a touch at (210,400) crosses the top edge at (210,250) and returns
		// (210,249.9). Only the top and right edges are tried unless fixFullDirection is set,
		// otherwise zero is returned.
		Vector2 centerPos = new Vector2((panel.xMax + panel.xMin)/2, (panel.yMax + panel.yMin)/2);
		Vector2 targetPos;
		
		//建立面版四條邊向量判斷式
		targetPos = GetIntersection(new Vector2(panel.xMin, panel.yMax),new Vector2(panel.xMax, panel.yMax), centerPos, touchPos);
		if(Debug.isDebugBuild)
			Debug.Log("getTouchFixPostion Cross UP = " + targetPos);
		if(targetPos != Vector2.zero)
			return new Vector2(targetPos.x , targetPos.y -0.1f);
		else{	//交點有可能平行邊線
			targetPos = GetIntersection(new Vector2(panel.xMax, panel.yMin),new Vector2(panel.xMax, panel.yMax), centerPos, touchPos);
			if(Debug.isDebugBuild)
				Debug.Log("getTouchFixPostion Cross RIGHT = " + targetPos);
			if(targetPos != Vector2.zero)
				return new Vector2(targetPos.x - 0.1f, targetPos.y );
			else{
				if(fixFullDirection){
					targetPos = GetIntersection(new Vector2(panel.xMin, panel.yMin),new Vector2(panel.xMax, panel.yMin), centerPos, touchPos);
					if(Debug.isDebugBuild)
						Debug.Log("getTouchFixPostion Cross DOWN = " + targetPos);
					if(targetPos != Vector2.zero)
						return new Vector2(targetPos.x , targetPos.y +0.1f);
					else{
						targetPos = GetIntersection(new Vector2(panel.xMin, panel.yMin),new Vector2(panel.xMin, panel.yMax), centerPos, touchPos);
						if(Debug.isDebugBuild)
							Debug.Log("getTouchFixPostion Cross LEFT = " + targetPos);
						if(targetPos != Vector2.zero)
							return new Vector2(targetPos.x + 0.1f, targetPos.y);
					}
				}else return Vector2.zero;
			}
		}
		return Vector2.zero;
	}
	//-----------------------------------
	//取得目前武器使用模式(buttonA或者buttonB)。
	//-----------------------------------
	public virtual int getWeaponMode(){
		// Slot index of the active weapon: 0 or 1 for guns, 2 for the thrown weapon.
		return weaponMode - WEAPON_BUTTON_A;
	}
	//-----------------------------------
	//切換目前武器使用模式(buttonA或者buttonB)。
	//-----------------------------------
	public virtual void setWeaponMode(){
		// Walks the slots A, B and C to pick a weapon when none is active and to set button
		// states. It then configures the reload button, damage, range, force, aim mode and
		// accuracy for the chosen mode. The literal case values 2, 3 and 4 equal WEAPON_BUTTON_A,
		// B and C.
		for(int i = WEAPON_BUTTON_A; i < WEAPON_GRENADE; i++){
			//若目前沒有使用中的武器， 武器有裝備而且目前子彈大於等0有彈匣剩餘， 強制使用請求武器。
			if(weaponMode == 0 && playerInfo.EquipmentIndex[i - WEAPON_BUTTON_A] != -1 && playerInfo.bulletCurrentCount[i - WEAPON_BUTTON_A] > 0){
				weaponMode = i;
			}
			switch(i){
			// A gun's button stays shown while it is active, and also while the thrown weapon is
			// active if that gun was the one replaced.
			case 2 : weaponButton[i].isEnabled = 	(weaponMode == WEAPON_BUTTON_A || (weaponMode == WEAPON_BUTTON_C && lastWeaponMode == WEAPON_BUTTON_A));
				weaponButton[i].gameObject.active = weaponButton[i].isEnabled;
				break;
			case 3 : weaponButton[i].isEnabled = 	(weaponMode == WEAPON_BUTTON_B || (weaponMode == WEAPON_BUTTON_C && lastWeaponMode == WEAPON_BUTTON_B));
				weaponButton[i].gameObject.active = weaponButton[i].isEnabled;
				break;
			// The thrown-weapon button is only enabled or disabled, never hidden.
			case 4 : weaponButton[i].isEnabled = 	canUseGrenade && (playerInfo.EquipmentIndex[i - WEAPON_BUTTON_A] != -1) && (playerInfo.bulletCurrentCount[i - WEAPON_BUTTON_A] > 0);break;
			}
			
			if(playerInfo.EquipmentIndex[i - WEAPON_BUTTON_A] != -1){
				updateBulletText(i - WEAPON_BUTTON_A);
			}
		}
		//根據目前武器的狀態(手槍有無載彈動畫 bulletReloadTime > 0)，判定是否要顯示換彈按鈕。
		if(weaponMode == WEAPON_BUTTON_A || weaponMode == WEAPON_BUTTON_B){
			// Index 3 refreshes the grenade counter of the newly active gun.
			updateBulletText(3);
			
			//设置换弹按钮是否可用
			if(bulletReloadTime[weaponMode - WEAPON_BUTTON_A] == -1){
				weaponButton[WEAPON_RELOAD].isEnabled = false;
			}else{
				weaponButton[WEAPON_RELOAD].isEnabled = true;
			}
		}else if(weaponMode == WEAPON_BUTTON_C){
			weaponButton[WEAPON_RELOAD].isEnabled = 	false;
		}
		
		//設定射擊範圍
		if(weaponMode == WEAPON_BUTTON_A || weaponMode == WEAPON_BUTTON_B){
			int weapon_idx = weaponMode - WEAPON_BUTTON_A;
			range = 60;
			nowDamage = weaponDamage[weapon_idx];
			nowBossDamage = weaponBossDamage[weapon_idx];
			// Force scales with weapon power and Lerp clamps the factor: power 150 gives 800, and
			// power of 300 or more gives 1000.
			force = Mathf.Lerp(600, 1000, weaponPower[weapon_idx] / 300);
			setAimMode();
			float shootTime;
			shootTime = weaponShootTime[weapon_idx];
			checkFireMode();
			accuracyCtrScript.SetAimData(
				isRepeatFire,
				weaponAccuracyDeviation[weapon_idx],
				weaponAccuracyDeviationUnit[weapon_idx],
				weaponAccuracyShakeResume[weapon_idx],
				weaponRecoil[weapon_idx],
				2,
				weaponRecoilResume[weapon_idx],
				shootTime
				);
		}else if(weaponMode == WEAPON_BUTTON_C){
			// The thrown weapon uses fixed range and force and skips the accuracy setup.
			range = 36;
			force = 100;
			nowDamage = weaponDamage[2];
			nowBossDamage = weaponBossDamage[2];
		}
		
		//設定射擊散射特性（加強使用武器時的Crosshair特定表現）
		aimCtrScript.setCrosshairExpand(crosshairExpand[weaponMode - WEAPON_BUTTON_A], crosshairExpandResume[weaponMode - WEAPON_BUTTON_A]);
	}
	//-----------------------------------
	/* 發出切換武器命令是否可行 */
	//-----------------------------------
	public virtual void checkWeaponMode(){
		// Clears the queued request before starting the switch so it runs once.
		if(needChangeWeapon){
			needChangeWeapon = false;
			StartCoroutine(changeWeaponMode());
		}
	}
	/// <summary>
	/// changeWeaponMode only flips between slots A and B, so this reaches _kind only for gun slots;
	/// when the slot already matches it just reapplies the settings.
	/// </summary>
	public virtual void checkWeaponMode(int _kind){
		if(weaponMode - WEAPON_BUTTON_A != _kind)
			StartCoroutine(changeWeaponMode());
		else{
			setWeaponMode();
		}
	}
	//-----------------------------------
	/* 切換武器 */
	//-----------------------------------
	public virtual IEnumerator changeWeaponMode(){
		// From slot A it goes to B, from any other mode to A. The target must be equipped and have
		// loaded ammo, reserve ammo or grenades, otherwise tip 0 or 1 is shown. A running reload
		// is interrupted and awaited first, then the mode is applied, the change animation played
		// and ammo checked.
		if(!canChangeWeapon){
			showWeaponTips(true, 4);
			yield break;
		}
		
		int changeMode;
		if(weaponMode == WEAPON_BUTTON_A)
			changeMode = WEAPON_BUTTON_B;
		else
			changeMode = WEAPON_BUTTON_A;
		
		if(playerInfo.EquipmentIndex[changeMode - WEAPON_BUTTON_A] != -1){
			if(playerInfo.bulletCurrentCount[changeMode - WEAPON_BUTTON_A] > 0 || playerInfo.bulletCurrentTotal[changeMode - WEAPON_BUTTON_A] > 0 || grenadeMagazineCount[changeMode - WEAPON_BUTTON_A] > 0){
				if(isReloading){
					reloadInterrupt = true;
					// Polls each frame until reloadBullet sees reloadInterrupt, leaves its loop
					// and clears isReloading.
					while (isReloading){
						yield return new WaitForSeconds(Time.deltaTime);
					}
					if(isReloading && Debug.isDebugBuild)
						Debug.Log ("changeWeaponMode() reloadInterrupt");
				}
				lastWeaponMode = weaponMode;
				weaponMode = changeMode;
				if(Debug.isDebugBuild)
					Debug.Log("changeWeaponMode weaponMode = " + weaponMode);
				
				setWeaponMode();
				playerChangeWeapon();
				if(Debug.isDebugBuild)
					Debug.Log ("changeWeaponMode checkBullet()");
				// Passing true lets a gun with grenades stay selected even when it has no bullets
				// at all.
				checkBullet(true);
			}else{
				showWeaponTips(true, 1);
			}
		}else{
			showWeaponTips(true, 0);
		}
	}
	//-----------------------------------
	/* 自動更新上方剩餘彈藥 */
	//-----------------------------------
	public virtual void updateBulletText(int idx){
		// Index 2 shows the thrown count and sets its button, index 3 the active gun's grenade
		// count and button, and any other index the gun text such as "12/60".
		if(idx == 2){
			//投射物統一讀取共用led
			bulletText[idx].text = string.Empty + playerInfo.bulletCurrentCount[idx];
			weaponButton[(WEAPON_BUTTON_A + idx)].isEnabled = canUseGrenade && (playerInfo.EquipmentIndex[idx] != -1) && (playerInfo.bulletCurrentCount[idx] > 0);
		}else if(idx == 3){
			//投射物統一讀取共用led
			if(grenadeMagazineCount[weaponMode - WEAPON_BUTTON_A] == -1){
				bulletText[idx].enabled = false;
				weaponButton[WEAPON_GRENADE].gameObject.active = false;
			}else{
				bulletText[idx].enabled = true;
				weaponButton[WEAPON_GRENADE].gameObject.active = true;
				weaponButton[WEAPON_GRENADE].isEnabled = (grenadeMagazineCount[weaponMode - WEAPON_BUTTON_A] <= 0) ? false : true;
				bulletText[idx].text = string.Empty + grenadeMagazineCount[weaponMode - WEAPON_BUTTON_A];
			}
		}else{
			bulletText[idx].text = playerInfo.bulletCurrentCount[idx] + "/" + playerInfo.bulletCurrentTotal[idx];
		}
	}
	//-----------------------------------
	/*依照武器是否允許 再切換模式時 更新 射擊模式*/
	//-----------------------------------
	public virtual void checkFireMode(){
		// Shoot mode 2 is repeat fire: Update then leaves the fire flag raised, so holding the
		// button keeps calling FireToAttack, limited by weaponShootTime.
		isRepeatFire = (bulletShootMode[weaponMode - WEAPON_BUTTON_A] == 2);
	}
	//-----------------------------------
	/*顯示武器警告提示文字*/
	//-----------------------------------
	public virtual void showWeaponTips(bool isShow, int TipsIndex){
		// TipsIndex picks the message per call site: 0 when the target slot is unequipped, 1 when
		// it has no ammo, 4 when switching is blocked. The text comes from the row for
		// ConstInstance.buildLocal and is wrapped at chars_per_Line.
		bool isTipsTrue = true;
		
		// The warning sound only plays on the change from hidden to shown, not when a visible tip
		// is replaced.
		if(!isShowTips && isShow == isTipsTrue){
			PlayOtherSound(3);	// 只有現在沒提示裡而要顯示警告提示時，才撥放警告提示音
		}
		
		isShowTips = isShow;
		weaponTips.gameObject.SetActive(isShowTips);
		if(isShowTips){
			weaponTips.text = Utility.lineWrap(LevelData.weaponTipsString[(int)ConstInstance.buildLocal][TipsIndex], chars_per_Line, true);
			// Showing again restarts the display timer even if a tip was already up.
			tipsPasstime = 0;
		}else{
			weaponTips.text = string.Empty;
		}
	}
	//-----------------------------------
	/*ResetLeft不受基礎移動操作*/
	//-----------------------------------
	public virtual void ResetLeft(){
		// Releases the left finger and all movement state; after the blinking period the pad
		// sprite is hidden again.
		lastLeftFingerId = -1;
		AccumulativeMoveDistance = Vector2.zero;
		lastPosition = Vector2.zero;
		lastdetaPosition = Vector2.zero;
		resetPrecisionCache();
		if(showTouchPanel && !initShowTouchPanel && guiJoystick.enabled)
			guiJoystick.enabled = false;
	}
	//-----------------------------------
	//由方向鍵及button鍵輸入取得(右下)
	//-----------------------------------
	public virtual void ResetRight(){
		lastRightFingerId = -1;
	}
	//-----------------------------------
	//清空快取重置精度值
	//-----------------------------------
	public virtual void resetPrecisionCache(){
		// Sets every slot to time 0 and the screen's far corner and restarts writing at index 0,
		// so older touches no longer affect CalcPrecisionValue.
		for(int i = 0; i < PrecisionCacheCount; i++){
			PrecisionCacheTime[i] = 0;
        	PrecisionCachePosition[i] = new Vector2(Screen.width,Screen.height);
		}
		PrecisionCacheIndex = 0;
	}
	//-----------------------------------
	//			主控制器
	//-----------------------------------
	public virtual void Update(){
		// Does nothing while paused or key-locked. Otherwise it runs timers, then one branch of
		// the on-screen button chain, then touches, the pad, the crosshair offset, tip expiry and
		// auto reload, in that order.
		bool 		checkTrue = true;
		
		if(isPause || islockKey){
			return;
		}
		
		// Blinks the pad: touchPanelPassTime collects frame time, and each time it exceeds
		// touchPanelFlashTime it is added to the total and the sprite toggles, giving roughly ten
		// toggles in 3 seconds at 0.3 s each.
		if(controlMode == Game_Control.Touch && showTouchPanel && initShowTouchPanel){
			//螢幕滑動面板閃爍
			if(!islockKey)
				touchPanelPassTime += Time.deltaTime;
			if(touchPanelTotalTime > initShowTouchPanelTime){
				initShowTouchPanel = false;
				if(guiJoystick.enabled)
					guiJoystick.enabled = false;
			}else if(touchPanelPassTime > touchPanelFlashTime){
				touchPanelTotalTime += touchPanelPassTime;
				touchPanelPassTime = 0;
				guiJoystick.enabled = !guiJoystick.enabled;
			}
		}
		
		//射擊間隔冷卻顯示
		for(int i = 0; i < weaponCoolTime.Length; i++){
			weaponCoolTime[i] += Time.deltaTime;
		}
		// One second after the last throw the previous gun is restored; throwGrenadeResumeWeapon
		// sets the counter to -60 at once, so this starts only one restore.
		if(isThrowGrenade){
			throwGrenadeModeCnt += Time.deltaTime;
			if(throwGrenadeModeCnt > 1)
				StartCoroutine(throwGrenadeResumeWeapon());
		}
		// Gun grenades unlock again after gunGrenadeFirePeriod seconds.
		if(isGunGrenadeFire){
			gunGrenadeFireDeltaTime += Time.deltaTime;
			if(gunGrenadeFireDeltaTime >= gunGrenadeFirePeriod)
				isGunGrenadeFire = false;
		}
		
		if(isFlashed){
			flashTime -= Time.deltaTime;
			if(flashTime <= 0){
				isFlashed = false;
				flashTime = 0;
				ConstInstance.refreshFlashedComboKill();
			}
		}
		if(isSkillCD){
			skillCDTime -= Time.deltaTime;
			if(skillCDTime <= 0){
				isSkillCD = false;
				skillMask.fillAmount = 0;
			}else{
				skillMask.fillAmount = skillCDTime / skillTime;
			}
		}
		// The chain handles only one button per frame, in the order fire, reload, thrown weapon,
		// active gun, grenade, skill, weapon select. While in throw mode a fire press brings the
		// gun back instead of firing.
		if(weaponButtonPress[WEAPON_FIRE]){
			if(!isThrowGrenade) FireToAttack();
			else if(throwGrenadeModeCnt > 0) StartCoroutine(throwGrenadeResumeWeapon());
			//武器設定射擊重複射出
			if(!isRepeatFire) weaponButtonPress[WEAPON_FIRE] = false;
		}else if(weaponButtonPress[WEAPON_RELOAD]){
			if(!isThrowGrenade) {
				ReloadToBullet();
				weaponButtonPress[WEAPON_RELOAD] = false;
			}
		}else if(weaponButtonPress[WEAPON_BUTTON_C]){
			//武器設定投擲武器
			if(canUseGrenade){
				// The press flag is only cleared on a successful throw, so the tips repeat each
				// frame while the button stays held.
				if(playerInfo.EquipmentIndex[WEAPON_BUTTON_C - WEAPON_BUTTON_A] != -1 && playerInfo.bulletCurrentCount[WEAPON_BUTTON_C - WEAPON_BUTTON_A] > 0){
					StartCoroutine(ThrowGrenadeToAttack());
					weaponButtonPress[WEAPON_BUTTON_C] = false;
				}else showWeaponTips(true, 3);
			}else showWeaponTips(true, 5);
		}else if(weaponButtonPress[weaponMode]){
			weaponButtonPress[weaponMode] = false;
			if(!isThrowGrenade)
				SwitchWeaponToChange();
		}else if(weaponButtonPress[WEAPON_GRENADE]){
			weaponButtonPress[WEAPON_GRENADE] = false;
			if(!isThrowGrenade){
				// A count of -1, meaning no grenades for this gun, falls through both branches and
				// does nothing.
				if(grenadeMagazineCount[weaponMode - WEAPON_BUTTON_A] > 0){
					GrenadeFireToAttack();
				}else if(grenadeMagazineCount[weaponMode - WEAPON_BUTTON_A] == 0){
					showWeaponTips(true, 6);
					checkBullet(true);
				}
			}
		}else if(weaponButtonPress[SKILL]){
			useSkill();
		}else if(ConstInstance.gameMode == GameMode.Training && weaponButtonPress[WEAPON_SELECT]){
			openSelectWeaponPage();
		}
		
		//touch mode use.
		var count = Input.touchCount;// touch 結束會為0
		// With no fingers on screen both sides are released.
		if (count == 0){
			ResetLeft();
			ResetRight();
		}else{
			for (int i = 0 ; i < count ; i++){
				// Only the first two touches are examined.
				if(i > 1) break;
				
				var touch = Input.GetTouch(i);
				
				//不是射擊按鈕才對其做移位行為。
				if(lastRightFingerId != touch.fingerId ){
					// left touchPad start
					if(controlMode == Game_Control.Touch){
						//若lastLeftFingerId給定ID， 則只對該ID進行事件查驗和執行，其餘ID直接跳過。
						if(lastLeftFingerId == -1 && guiJoystick_pixelInset.Contains(touch.position) && touch.phase == TouchPhase.Began){
							lastLeftFingerId = touch.fingerId;
						}
						
						if(lastLeftFingerId == touch.fingerId){
							if(guiJoystick_pixelInset.Contains(touch.position)){
								// Resetting lastPosition on Began or Stationary keeps a fresh
								// press from counting the distance from the previous touch as
								// movement.
								if(touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary){
									//防止點擊時誤差造成Touch-Device高速移動到Touch位置(清除原本保存誤差lastPosition)
									lastPosition = touch.position;
								}
							}
							
							if(touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved ){
								//physical method
								if(guiJoystick_pixelInset.Contains(touch.position)){
									//關閉滑動面板的顯示
									if(showTouchPanel && !initShowTouchPanel && guiJoystick.enabled){
										guiJoystick.enabled = false;		//close flash panel
									}
									//設定為絕對位移，並且是敏感度影響ratio
									if(ConstInstance.getShakeLevel() > 0){
										lastdetaPosition = touch.position - lastPosition;
										lastPosition = touch.position;
										AccumulativeMoveDistance += lastdetaPosition;
										if(touch.phase == TouchPhase.Began || AccumulativeMoveDistance.magnitude > (MinmumTouchMoveDistance*ConstInstance.getShakeLevel())){
													// Absolute mapping: offset (10,10), touch (110,60)
													// and sensitivity 3 put the aim at (300,150).
													setAimPosition((touch.position - TouchRect_Offset) * sensitivityValue);
													AccumulativeMoveDistance = Vector2.zero;
										}
									}else{
										setAimPosition((touch.position - TouchRect_Offset) * sensitivityValue);
									}
								}else{
									//開啟滑動面板的顯示
									if(showTouchPanel && !initShowTouchPanel && !guiJoystick.enabled){
										guiJoystick.enabled = true;		//open flash panel
									}
									// A claimed finger that slides off the pad keeps aiming at the
									// point where its line from the pad centre crosses the pad
									// edge; a zero result leaves the aim unchanged.
									if(fixTouchPostion){
										//調整TouchPos到可視範圍界線內。(使用向量定位進行移動。
										Vector2 getTouchPos = getTouchFixPostion(guiJoystick_pixelInset,touch.position);
										if(getTouchPos != Vector2.zero){
											//設定為絕對位移，並且是敏感度影響ratio
											if(ConstInstance.getShakeLevel() > 0){
												lastdetaPosition = getTouchPos - lastPosition;
												lastPosition = getTouchPos;
												AccumulativeMoveDistance += lastdetaPosition;
												if(touch.phase == TouchPhase.Began || AccumulativeMoveDistance.magnitude > (MinmumTouchMoveDistance*ConstInstance.getShakeLevel())){
															setAimPosition((getTouchPos - TouchRect_Offset) * sensitivityValue);
															AccumulativeMoveDistance = Vector2.zero;
												}
											}else{
												setAimPosition((getTouchPos - TouchRect_Offset) * sensitivityValue);
											}
										}
									}
								}
							}else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
								// Ending or cancelling the claimed finger releases the pad.
								ResetLeft();
							}
						}
						
						// left touchPad end
					}else{
						//set Precision Range
						
						if(lastLeftFingerId == -1){
							lastLeftFingerId = touch.fingerId;
						}
						
						if(lastLeftFingerId == touch.fingerId){
							//記錄時間與position到快取
							PrecisionCacheTime[PrecisionCacheIndex] = Time.realtimeSinceStartup;
							PrecisionCachePosition[PrecisionCacheIndex] = touch.position;
							PrecisionCacheIndex = (PrecisionCacheIndex + 1) % PrecisionCacheCount;
							//標準動作
							if(touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary){
								//防止點擊時誤差造成Touch-Device高速移動到Touch位置(清除原本保存誤差lastPosition)
								lastPosition = touch.position;
							}else if(touch.phase == TouchPhase.Moved ){
								//physical method
								//設定為相對位移，並且是敏感度影響ratio
								lastdetaPosition = touch.position - lastPosition;
								lastPosition = touch.position;
								AccumulativeMoveDistance += lastdetaPosition;
								// Relative mapping: the frame's movement is scaled by sensitivity
								// and by the precision factor, then applied as an offset to the
								// current aim.
								setAimPositionOffset(AccumulativeMoveDistance * sensitivityValue * CalcPrecisionValue());
								AccumulativeMoveDistance = Vector2.zero;
							}else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
								ResetLeft();
							}
						}
					}
				}
			}
		}
		
		// Xperial Controller
		if(xplayInput != null){
			// A stick deflection moves the aim directly; without one, the digital directions are
			// read, and the else-if pairs let only one direction per axis count.
			Vector2 	stick 		= xplayInput.GetLeftStickVectorPos();
			if( stick != Vector2.zero ){
				setAimPositionOffset(stick);
			}else{
				//偵測左右方向， 與 上下方向 ps:現在只有Disital方向
				bool CheckTrue = false;
				Vector2 MoveAmount = new Vector2();
				if (xplayInput.GetKeyState(8)){
					CheckTrue = true;
					MoveAmount.x += xplayInput.MovePos.x;
				}else if(xplayInput.GetKeyState(4)){
					CheckTrue = true;
					MoveAmount.x -= xplayInput.MovePos.x;
				}
				
				if (xplayInput.GetKeyState(1)){
					CheckTrue = true;
					MoveAmount.y += xplayInput.MovePos.y;
				}else if(xplayInput.GetKeyState(2)){
					CheckTrue = true;
					MoveAmount.y -= xplayInput.MovePos.y;
				}
				
				if(CheckTrue)
					setAimPositionOffset(MoveAmount);
			}
			
			// The action keys below are checked independently, so several can act in one frame.
			if(xplayInput.GetKeyState(256)){	// 換彈
				ReloadToBullet();
			}
			if(xplayInput.GetKeyState(128)){	//換槍
				SwitchWeaponToChange();
			}
			if(xplayInput.GetKeyState(1024)){	//射擊
				FireToAttack();
			}
			
			// In Training this key opens weapon selection instead of using the skill.
			if(xplayInput.GetKeyState(4096)){	//技能
				if(ConstInstance.gameMode == GameMode.Training)
					openSelectWeaponPage();
				else
					useSkill();
			}
			if(xplayInput.GetKeyState(512)){	// 投彈
				if(canUseGrenade){
					if(playerInfo.EquipmentIndex[WEAPON_BUTTON_C - WEAPON_BUTTON_A] != -1 && playerInfo.bulletCurrentCount[WEAPON_BUTTON_C - WEAPON_BUTTON_A] > 0){
						StartCoroutine(ThrowGrenadeToAttack());
						
					}else showWeaponTips(true, 3);
				}else showWeaponTips(true, 5);
			}
			if(xplayInput.GetKeyState(2048)){
				if(isThrowGrenade == false){
					if(grenadeMagazineCount[weaponMode - WEAPON_BUTTON_A] > 0){
						GrenadeFireToAttack();
					}else if(grenadeMagazineCount[weaponMode - WEAPON_BUTTON_A] == 0){
						showWeaponTips(true, 6);
						checkBullet(true);
					}
				}
			}
		}
		// The accuracy script's current deviation is copied into the crosshair offset every frame.
		if(accuracyCtrScript)
			aimCtrScript.setOffsetPos(accuracyCtrScript.deviationAimPos);
		// Update Display Tips
		if(isShowTips){
			tipsPasstime += Time.deltaTime;
			if(tipsPasstime > tipsShowTime){
				showWeaponTips(false, 0);
			}
		}
		
		//自動開始彈藥的換彈過程倒數
		int save_Int = weaponMode - WEAPON_BUTTON_A;
		if(!isReloading && bulletAutoReload[save_Int] == checkTrue && playerInfo.bulletCurrentCount[save_Int] < bulletMagazineCountTotal[save_Int] && playerInfo.bulletCurrentTotal[save_Int] > 0){
			StartCoroutine(reloadBullet());
		}
	}
	//-----------------------------------
	//						精度計算
	//-----------------------------------
	//Precision Calc
	public virtual float CalcPrecisionValue(){
		// Returns the damping factor for Relative-mode movement, 1 when the shake level is 0. It
		// walks back from the newest sample to the first more than PrecisionTimePeriod older and
		// scales their displacement to one period. Example at scale 1 and level 2: 6 pixels per
		// 0.05 s gives Lerp(0.5, 1, (6-2)/8) = 0.75. If no sample is old enough, the newest raw
		// position is measured instead.
		float Precision = 1.0f;
		if(ConstInstance.getShakeLevel() > 0){
			int save_Now_Index = 0;
			// The newest sample sits one slot before the write index, wrapping from 0 to the last
			// slot.
			save_Now_Index = (PrecisionCacheIndex-1+PrecisionCacheCount)%PrecisionCacheCount;
			float saveCnt = PrecisionCacheTime[save_Now_Index];
			Vector2 saveValue = PrecisionCachePosition[save_Now_Index];
	
			for(int i = 0; i < PrecisionCacheCount; i++){
		        save_Now_Index = (save_Now_Index - 1 + PrecisionCacheCount) % PrecisionCacheCount;
		        if(saveCnt - PrecisionCacheTime[save_Now_Index] > PrecisionTimePeriod){
					saveCnt -= PrecisionCacheTime[save_Now_Index];
					saveValue -= PrecisionCachePosition[save_Now_Index];
					if(saveCnt != 0){
						saveValue = saveValue * PrecisionTimePeriod/saveCnt;
					}else{
						if(Debug.isDebugBuild)
							Debug.LogWarning("passTime=0");
					}
					break;
				}
		    }
		    Precision = Mathf.Lerp(PrecisionEffectValue[ConstInstance.getShakeLevel()], 1, (saveValue.magnitude-PrecisionMinmumDistance)/(PrecisionMaxmumDistance-PrecisionMinmumDistance));
		}
		return Precision;
	}
	//-----------------------------------
	// 換彈動畫及換彈過程倒數  *換彈過程有範圍檢查
	//-----------------------------------
	public virtual IEnumerator reloadBullet(){
		// Refuses when reloading is disallowed, the thrown weapon is active, a reload is already
		// running, the magazine is full or no reserve remains. It plays the reload animation and
		// waits the reload time unless interrupted, then moves rounds from reserve into the
		// magazine.
		if(!isCanPlayerReload()){
			yield break;
		}
		if(weaponMode == WEAPON_BUTTON_C)
			yield break;
		
		int idx = weaponMode - WEAPON_BUTTON_A;
		if(isReloading || playerInfo.bulletCurrentCount[idx] == bulletMagazineCountTotal[idx]){
			if(isReloading && Debug.isDebugBuild)
				Debug.Log("Process another reload");
			yield break;
		}
		if(playerInfo.bulletCurrentTotal[idx] == 0)
			yield break;
		
		isReloading = true;
		if(isPlayerScript()){
			if(bulletMagazineCountTotal[idx] == bulletMagazineCount[idx]){
				playerScript.aniPlayReload(bulletReloadTime[idx]);
			}else{
				// The second argument is true when this shell completes the magazine, e.g. 5
				// loaded of 6.
				playerScript.aniPlayReloadShotgun(bulletReloadTime[idx], (playerInfo.bulletCurrentCount[idx] + 1 == bulletMagazineCountTotal[idx]));
			}
		}
		animatedTextureUV.animateOnce(bulletReloadTime[idx]);
		reloadAnimation.active = true;
		reloadInterrupt = false;
		float waitTime		= 0;
		float reloadTime	= bulletReloadTime[idx];
		if(Debug.isDebugBuild)
			Debug.Log("reloadTime = " + reloadTime + "   , reload realtime = " + (reloadTime / Time.timeScale) +" , idx:" + idx);
		float saverealtTime = Time.realtimeSinceStartup;
		// waitTime accumulates real elapsed time multiplied by timeScale, i.e. game time; setting
		// reloadInterrupt ends the loop at the next check.
		while (!reloadInterrupt && waitTime < reloadTime){
			float save_realtTime = Time.realtimeSinceStartup;
			float save_time  	 = Time.deltaTime;
			yield return new WaitForSeconds(save_time);
			//拉長、減少等
			save_realtTime = (Time.realtimeSinceStartup - save_realtTime)*Time.timeScale;
			waitTime += save_realtTime;
		}
		if(Debug.isDebugBuild)
			Debug.Log("realtime = " + (Time.realtimeSinceStartup - saverealtTime) );
		reloadAnimation.active = false;
		
		if(!reloadInterrupt) {
			int fillcount = 0;
			if(bulletMagazineCountTotal[idx] == bulletMagazineCount[idx]){
				// Whole magazine: fills the gap or the reserve, whichever is smaller, e.g. 30
				// total, 12 loaded and 10 reserve add 10 to make 22.
				fillcount = Mathf.Min((bulletMagazineCountTotal[idx] - playerInfo.bulletCurrentCount[idx]), playerInfo.bulletCurrentTotal[idx]);
				playerInfo.bulletCurrentCount[idx]  += fillcount;
			}else{
				// Shell by shell: one shell per cycle; auto reload stays on, so Update starts the
				// next cycle until the magazine is full.
				fillcount = Mathf.Min(bulletMagazineCount[idx], playerInfo.bulletCurrentTotal[idx]);
				playerInfo.bulletCurrentCount[idx]  += fillcount;
				if(playerInfo.bulletCurrentCount[idx] == bulletMagazineCountTotal[idx])
					bulletAutoReload[idx] = false;
			}
			// Pistols and Training keep their reserve, so their reloads never run out.
			if(animatorName[weaponMode - WEAPON_BUTTON_A] != "Pistol" && ConstInstance.gameMode != GameMode.Training){	//一把手槍就是有完整的子彈這種概念= =a
				playerInfo.bulletCurrentTotal[idx] -= fillcount;
			}
			updateBulletText(idx);
		}else{
			// An interrupted reload loads nothing and cancels the auto reload request.
			bulletAutoReload[idx] = false;
		}
		isReloading = false;
	}
	//-----------------------------------
	//			子彈確認
	//-----------------------------------
	/*檢查是否有子彈可以射擊*/
	public virtual bool checkBullet(bool checkgrenade){
		// Returns whether the active weapon has a round loaded. An empty magazine with reserve
		// starts an auto reload. With no reserve left, tip 2 is shown and the gun switched, unless
		// checkgrenade is true and grenades remain, or the thrown weapon is active.
		int idx = weaponMode - WEAPON_BUTTON_A;
		if(playerInfo.bulletCurrentCount[idx] <= 0){
			if(playerInfo.bulletCurrentTotal[idx] > 0){
				bulletAutoReload[idx] = true;
				StartCoroutine(reloadBullet());
			}else{
				if(!checkgrenade || grenadeMagazineCount[idx] <= 0){
					if(weaponMode != WEAPON_BUTTON_C){
						showWeaponTips(true, 2);
						StartCoroutine(changeWeaponMode());
					}
				}
			}
			return false;
		}else
			return true;
	}
	/*如果是散彈擊發，需先填補子彈，再還原原換彈程式*/
	public virtual IEnumerator checkReloadInterrupt(int _idx){
		// Firing a shotgun cancels its shell-by-shell reload. Because a coroutine runs
		// synchronously until its first yield, reloadInterrupt is already true when doAttack tests
		// it right after, letting the shot through even while the reload animation blocks normal
		// firing.
		if(animatorName[_idx] == "Shotgun"){
			reloadInterrupt = true;
			if(Debug.isDebugBuild)
				Debug.Log(" 散彈槍 - doAttack() reloadInterrupt");
			while (isReloading){
				yield return new WaitForSeconds(Time.deltaTime);
			}
			checkBullet(false);
		}
	}
	//-----------------------------------
	//		判定最後決定輸入武器射出
	//-----------------------------------
	public virtual bool doAttack(){
		// Returns true once a shot is taken. It is blocked by a whole-magazine reload (a shell
		// reload is interrupted instead), by the cooldown, and by an empty magazine. It then plays
		// the shot animation, spends a round, resolves hits for the active mode and refreshes the
		// display.
		int idx = weaponMode - WEAPON_BUTTON_A;
		if(isReloading && bulletMagazineCountTotal[idx] == bulletMagazineCount[idx] && weaponMode != WEAPON_BUTTON_C){
			return false;
		}
		if(gameControl != null){
			if(weaponCoolTime[idx] < weaponShootTime[idx])
				return false;
		}else if(weaponCoolTime[idx] < weaponShootTime[idx])
			return false;
		if(!checkBullet(false))
			return false;
		
		StartCoroutine(checkReloadInterrupt(idx));
		
		if(weaponMode != WEAPON_BUTTON_C){
			// For simulated bullets the player's shot animation must start; a false result cancels
			// the shot before any round is spent.
			if(isCanPlayerFire() || reloadInterrupt){
				if(bulletShootKind[idx] < 4){
					// 模擬子彈手還是手槍
					if(playerInfo.bulletCurrentCount[idx] == 1 && playerInfo.bulletCurrentTotal[idx] > 0){
						if(!playerScript.aniPlayShot(false))
							return false;
					}else if(!playerScript.aniPlayShot())
						return false;
				}
			}else return false;
		}
		
		// Restarts this weapon's cooldown.
		weaponCoolTime[idx] = 0;
		if(playerInfo.bulletCurrentCount[idx] <= 0){
			//沒子彈自動填充子彈
			if(playerInfo.bulletCurrentTotal[idx] > 0){
				 StartCoroutine(reloadBullet());
			}else{
				//手槍要切換武器
				if(weaponMode == WEAPON_BUTTON_A){
					showWeaponTips(true, 2);
					StartCoroutine(changeWeaponMode());
				}
			}
		}
		// 精準度掛勾準心偏移
		if(accuracyCtrScript)
			accuracyCtrScript.GetAimDeviationPos();
		// Slot 2, the thrown weapon, spends no round here.
		if(idx != 2)
			useBullet(idx);
		
		if(gameControl != null){
			gameControl.updateShot();
		}
		int i = 0;
		int hit = 0;
		int comboKill = 0;
		int[] hit_cnt = {0, 0};
		float	save_damage   = nowDamage;
		float	save_boss_dmg = nowBossDamage;
		// Power-up mode adds a multiple of the base damage, e.g. 40 damage with a power-up number
		// of 0.5 becomes 60.
		if(gameControl.getPowerUpMode()){
			save_damage   += nowDamage * gameControl.getPowerUpModeNumber();
			save_boss_dmg += nowBossDamage * gameControl.getPowerUpModeNumber();
		}
		
		if(weaponMode == WEAPON_BUTTON_A || weaponMode == WEAPON_BUTTON_B){
			// In scope view the shot starts from the scope rect's lower-left corner; FireOneShot
			// adds half the rect size to reach its centre.
			if(isSniperMode){
				aimsave.x = sniperCamera.pixelRect.x;
				aimsave.y = sniperCamera.pixelRect.y;
			}else{
				aimsave.x = aimCurserPos.x;
				aimsave.y = aimCurserPos.y;
			}
			if(accuracyCtrScript) {
				aimsave.x += accuracyCtrScript.hitPos.x;
				aimsave.y += accuracyCtrScript.hitPos.y;
			}
			
			// Kinds below 4 are instant raycast bullets; kinds 4 and up are launched through the
			// projectile overload, with kind 4 passed as isrocket.
			if(bulletShootKind[idx] < 4){		//模擬子彈
				int bulletShootTimes = 1;
				if(bulletShootCnt[idx] != -1) bulletShootTimes = bulletShootCnt[idx];
				
				for(i = 0; i < bulletShootTimes; i++){
					Vector2 bulletShootTargetVec = new Vector2(aimsave.x, aimsave.y);
					//第一次射擊點為畫面中心。
					if(i > 0 && i < 5){
						if(i == 1){
							bulletShootTargetVec.x += bulletShootDeviation[idx];
						}else if(i == 2){
							bulletShootTargetVec.x -= bulletShootDeviation[idx];
						}else if(i == 3) {
							bulletShootTargetVec.y += bulletShootDeviation[idx];
						}else if(i == 4) {
							bulletShootTargetVec.y -= bulletShootDeviation[idx];
						}
					}else if(i > 4){
						bulletShootTargetVec.x = aimsave.x + UnityEngine.Random.Range(-bulletShootDeviation[idx]*i, bulletShootDeviation[idx]*i);
						bulletShootTargetVec.y = aimsave.y + UnityEngine.Random.Range(-bulletShootDeviation[idx]*i, bulletShootDeviation[idx]*i);
					}
					// The manager's hit list is cleared before and updated after each pellet, so
					// each pellet's hits are gathered separately.
					weaponMgrScript.clearHPScriptArray();
					hpScript = null;
					hit_cnt = FireOneShot(	
									bulletShootTargetVec,
									range,
									force,
									save_damage,
									weaponPower[idx],
									weaponPowerReduction[idx],
									hitFlyPower[idx],
									((bulletShootTimes <= 1) ? 1f : 1.5f),
									save_boss_dmg
									);
					weaponMgrScript.updateHPScriptArray();
					
					
					hit += hit_cnt[0];
					comboKill += hit_cnt[1];
				}
				if(comboKill > 0)
					ConstInstance.updateGunComboKill(comboKill);
				if(gameControl != null){
					gameControl.updateHit((hit > 0));
				}
			}else{
				FireOneShot(	
							range,
							force,
							save_damage,
							(bulletShootKind[idx] == 4),
							false
							);
			}
			startFireAnimation();//射擊動畫可完整呈現
		}else if(weaponMode == WEAPON_BUTTON_C){
			FireOneShot(	
						range,
						force,
						save_damage,
						(bulletShootKind[idx] == 4),
						false
						);
		}
		updateBulletText(idx);
		// When the last loaded round is gone but reserve remains, the body script is told firing
		// has ended.
		if(playerInfo.bulletCurrentCount[idx] <= 0 && playerInfo.bulletCurrentTotal[idx] > 0){
			playerScript.bodyScript.weaponFireOver();
		}
		checkBullet(false);
		//射擊才要顯示
		aimCtrScript.setAimStability(aimCtrScript.stabilityRange);
		return true;
	}
	//-----------------------------------
	//		射出一發子彈會擁有的種類
	//-----------------------------------
	/*設定命中目標物(取得目標物件是否可以被破壞)*/
	//Shoot Fire Class
	public virtual int[] FireOneShot(Vector2 fireaim, float range, float force, float damage, float power, float powerReduction, int hit_Fly_Power, float damage_rate, float _boss_damage){
		//Variables
		Ray ray ;
		
		// Casts one ray from the main camera through the shot point and handles every hit in
		// distance order. A Floor hit after the first ends the shot, rigidbodies are pushed, and
		// character controllers are skipped. The shot goes through targets while power remains.
		// Returns hit count and combo kills.
		if(isSniperMode)
			ray = Camera.main.ScreenPointToRay(new Vector2(fireaim.x + sniperCamera.pixelRect.width/2, fireaim.y + sniperCamera.pixelRect.height/2));
		else
			ray = Camera.main.ScreenPointToRay(new Vector2(fireaim.x, fireaim.y));
		
		RaycastHit[] hits = null;
		float powerValue = power;
		int[] hit = new int[2];
		
		hits = Physics.RaycastAll(ray, range, fireLayerMask);	//脈絡資訊
		System.Array.Sort(hits, new RaycastSorter());	//脈絡依照距離最近開始sort, 避免障礙物
		
		// Hit處理  
		for(int i = 0; i < hits.Length; i++){
			//撞到地板， 脈絡終止
			if(i > 0){
				// Starting at the second hit lets a floor that is hit first still be processed.
				GameObject save_Check_Hit_Type = hits[i].transform.gameObject;
				
				if(save_Check_Hit_Type.layer == LayerMask.NameToLayer("Floor")){
					break;
				}
			}
			if(hits[i].rigidbody){
				hits[i].rigidbody.AddForceAtPosition(force * ray.direction, hits[i].point);
			}
			
			CharacterController char_ctr = hits[i].transform.GetComponent(typeof(CharacterController)) as CharacterController;
			
			if(char_ctr != null){
				continue;
			}
			
			int[] save_HitGameObject = new int[3];
	        save_HitGameObject = weaponMgrScript.HitGameObject(hits[i], (int)damage, powerValue,  powerReduction, damage_rate, 2, (float)hit_Fly_Power, _boss_damage);
			// The first result element is subtracted from the remaining power: with power 100 and
			// 60 absorbed, 40 carries on to the next target.
			powerValue -= save_HitGameObject[0];
			hit[0] += save_HitGameObject[1];
			hit[1] += save_HitGameObject[2];
			if(powerValue <= 0)
				break;
		}
		
		//On hit
		bool bulletHitBoom = false;
		// This pass visits every hit of the ray, including those past where power ran out: enemy
		// roots get setIsHit(false), items are reported to gameControl, and only the first item
		// hit plays its sound.
		for(int i = 0; i < hits.Length; i++){
			if(hits[i].transform.root.gameObject.layer == LayerMask.NameToLayer("Enemy")){
				hpScript = hits[i].transform.root.transform.GetComponent(typeof(ModelHP)) as ModelHP;
				if(hpScript != null){
					hpScript.setIsHit(false);
				}
			}else if(hits[i].transform.gameObject.layer == LayerMask.NameToLayer("Item")){
			itemHandler = hits[i].transform.GetComponent(typeof(ItemHandler)) as ItemHandler;
				if(itemHandler != null){
					gameControl.hitItem(itemHandler.setHit(),itemHandler.gameObject, itemHandler.GetMoney());
					
					if(!bulletHitBoom){
						bulletHitBoom = true;
						AudioDynamicObject boom = hits[i].transform.GetComponent("AudioDynamicObject") as AudioDynamicObject;
	                	boom.PlaySound();
					}
				}
			}
		}
		return hit;
	}
	//Throw Class
	public virtual void FireOneShot(float range, float force, float damage, bool isrocket, bool is_gun_grenade){
		//Variables
		Ray ray;
		// Aims at the scope rect's centre or the aim cursor, and targets the first hit with
		// positive distance or, failing that, full range along the ray. Thrown weapons can set the
		// flash state; rockets and gun grenades go to their own player animations.
		if(isSniperMode){
			ray = Camera.main.ScreenPointToRay(new Vector2(sniperCamera.pixelRect.x + sniperCamera.pixelRect.width/2, sniperCamera.pixelRect.y + sniperCamera.pixelRect.height/2));
		}else{
			ray = Camera.main.ScreenPointToRay(new Vector2(aimCurserPos.x, aimCurserPos.y));
		}
		RaycastHit[] hits = null;
		hits = Physics.RaycastAll(ray, range, fireLayerMask);	//脈絡資訊
		System.Array.Sort(hits, new RaycastSorter());	//脈絡依照距離最近開始sort, 避免障礙物
		
		// Hit處理
		float hitDistance = 0;
		for(int i = 0; i < hits.Length; i++){
			if(hits[i].distance > 0){
				hitDistance = hits[i].distance;
				break;
			}
		}
		if(hitDistance == 0)
			hitDistance = range;
		
		if(isrocket == false){
			if(isCanPlayerThrowGrenade())
				playerScript.aniPlayShot((int)damage, ray.GetPoint(hitDistance), isrocket);
			else
				return;
			
			//為投擲物的話才觸發 被丟中人不會發生(即降低連擊計數
			if(isFlashed)
				ConstInstance.refreshFlashedComboKill();
			// A damage not above LevelData.Grenade_Damage_Min marks a flash throw, and its damage
			// value becomes the flash duration in seconds.
			if(!(damage > LevelData.Grenade_Damage_Min)){
				isFlashed = true;
				flashTime = (float)damage;
			}
		}else{
			if(isCanPlayerFire()){
				if(is_gun_grenade){
					playerScript.aniPlayShotGrenade((int)damage, ray.GetPoint(hitDistance));
				}else{
					playerScript.aniPlayShot((int)damage, ray.GetPoint(hitDistance), isrocket);
				}
			}
		}
	}
	//		使用子彈
	public virtual void useBullet(int _idx){
		// Without a game controller a round is always spent; with one, nothing is spent in
		// unlimited-ammo mode or in Training for weapons whose reload time is -1.
		if(gameControl != null){
			if(!gameControl.getAmmoUnlimitedMode() && !(ConstInstance.gameMode == GameMode.Training && bulletReloadTime[weaponMode - WEAPON_BUTTON_A] == -1)){
				playerInfo.bulletCurrentCount[_idx] -= 1;
			}
		}else{
			playerInfo.bulletCurrentCount[_idx] -= 1;
		}
	}
	//-----------------------------------
	//		切換狙擊狀態(稱號換成準星表現
	//-----------------------------------
	//aimControl Temp
	public virtual void PauseAim(){
		// Freezes input and hides the scope camera and sprite; ResumeAim restores input and
		// re-applies the aim mode.
		Pause();
		CloseShowAim();
	}
	public virtual void ResumeAim(){
		Resume();
		setAimMode();
	}
	public virtual void CloseShowAim(){
		if(sniperCamera != null){
			sniperCamera.enabled = false;
		}
		if(sniperAimCurser != null){
			sniperAimCurser.enabled = false;
		}
	}
	//-----------------------------------
	//暫停與開啟場景輸入判定(LevelControl)
	//-----------------------------------
	public virtual void Pause(){isPause = true;}
	public virtual void Resume(){isPause = false;}
	/// <summary>
	/// The flag arrives boxed; a non-bool argument makes the cast throw.
	/// </summary>
	public virtual void lockKey(object isLock){islockKey = (bool)isLock;}
	//-----------------------------------
	//射擊動畫模擬
	//-----------------------------------
	//fire Animation
	public virtual void startFireAnimation(){
		// In scope view a shot kicks the aim upward by a random 0 to SniperAnimationOffset pixels;
		// a kick still running is undone first so two kicks do not add up.
		if(isSniperMode){
			if(isFireAnimation){
				stopFireAnimation();
			}
			fireAnimationShift.y = UnityEngine.Random.Range(0, SniperAnimationOffset);
			setAimPositionOffset(fireAnimationShift);
		}
		
		isFireAnimation = true;
		fireAnimationDeltaTime = 0;
	}
	/// <summary>
	/// Removes whatever kick remains so the aim returns to where it was before the shot.
	/// </summary>
	public virtual void stopFireAnimation(){
		isFireAnimation = false;
		if(isSniperMode){
			setAimPositionOffset(-fireAnimationShift);
			fireAnimationShift = Vector2.zero;
		}
	}
	/// <summary>
	/// Each call removes the fraction elapsed/period of the remaining kick, e.g. halfway through
	/// the 0.2 s period half of what is left is taken back. After the period the remainder is
	/// removed at once.
	/// </summary>
	public virtual void playFireAnimation(){
		if(isSniperMode){
			Vector2 shot_shift = Vector2.Lerp(Vector2.zero,fireAnimationShift,fireAnimationDeltaTime / fireAnimationPeriod);
			fireAnimationShift -= shot_shift;
			fireAnimationDeltaTime += Time.deltaTime;
			if(fireAnimationDeltaTime > fireAnimationPeriod){
				stopFireAnimation();
			}else{
				setAimPositionOffset(-shot_shift);
			}
		}else{
			fireAnimationDeltaTime += Time.deltaTime;
			if(fireAnimationDeltaTime > fireAnimationPeriod){
				stopFireAnimation();
			}
		}
	}
	//-----------------------------------
	/*切換狙擊狀態(包含autoAim指令與視野快速調整，因為不需要輪回，不使用stopAim，直接顯示連續趨心啟動即可)*/
	//-----------------------------------
	public virtual void setAimMode(){
		/*狙擊鏡模式(是狙擊鏡模式，再次隱藏做個備註)*/
		bool setSinper = (isSinper[weaponMode - WEAPON_BUTTON_A] == 1);	//檢查是否是狙擊鏡模式
		// The previous scope state is kept so setAimPosition can carry the aim point over from the
		// scope sprite or the normal cursor.
		bool lastSinper = isSniperMode;
		isSniperMode = setSinper;
		
		setAimVisible();
		setAimPosition(lastSinper);
		
		if(sniperTexture[weaponMode - WEAPON_BUTTON_A] != null){
			sniperAimCurser.spriteName = sniperTexture[weaponMode - WEAPON_BUTTON_A];
			sniperAimCurser_In.spriteName = sniperTexture[weaponMode - WEAPON_BUTTON_A];
		}
	}
	//可見與否判定
	public virtual void setAimVisible(){
		// Nothing changes while paused; otherwise exactly one of scope view and normal crosshair
		// is shown.
		bool checkTrue = true;
		if(isPause != checkTrue){
			if(sniperCamera)
				sniperCamera.enabled = isSniperMode;
			if(sniperCamera)
				sniperAimCurser.enabled = isSniperMode;
			
			aimCtrScript.showAim(!isSniperMode);
			accuracyCtrScript.setEnable(!isSniperMode);
		}
	}
	//-----------------------------------
	/*設定準心位置根據模式(最後的按寄模式位置)*/
	//-----------------------------------
	public virtual void setAimPosition(bool last_isSniperMode){
		// Coming from scope view, the scope sprite's NGUI position is converted back to pixels
		// (local / NGUI_ScaleY − NGUI_Offset): local (0,0) at 1280x720 and scale 1 becomes
		// (640,360). Otherwise the existing cursor is re-applied once any earlier mode exists.
		if(last_isSniperMode){	//如果舊的狀態是開啟
			if(sniperCamera){
				setAimPosition(new Vector2(sniperAimCurser.transform.localPosition.x, sniperAimCurser.transform.localPosition.y)/NGUI_ScaleY - NGUI_Offset);
			}
		}else{
			if(lastWeaponMode != 0)
				setAimPosition(new Vector2(aimCurserPos.x, aimCurserPos.y));
		}
	}
	public virtual void setAimPositionOffset(Vector2 offset){
		// Offsets are added to the current aim point of whichever view is active, so every aim
		// change ends in setAimPosition(Vector2).
		if(isSniperMode){
			setAimPosition(offset + (new Vector2(sniperAimCurser.transform.localPosition.x, sniperAimCurser.transform.localPosition.y)/NGUI_ScaleY - NGUI_Offset));
		}else{
			setAimPosition(offset + new Vector2(aimCurserPos.x, aimCurserPos.y));
		}
	}
	public virtual void setAimPosition(Vector2 aimPivot){
		bool 		checkTrue = true;
		
		// In scope view the point is clamped so the scope rect stays on screen. The sprite and the
		// scope camera rect are centred on it, and the dummy is moved under the point at its
		// stored depth for the scope camera to look at.
		if(isSniperMode){
			aimPivot = fixAimPosition(aimPivot, new Rect(sniperCamera.pixelRect.width/2, sniperCamera.pixelRect.height/2, Screen.width - sniperCamera.pixelRect.width/2, Screen.height - sniperCamera.pixelRect.height/2));
			//狙擊鏡的aim圖示出現在正常的地方位置要扣掉一半高寬
			//NGUI need offset
			sniperAimCurser.transform.localPosition = new Vector3((aimPivot.x + NGUI_Offset.x) * NGUI_ScaleY , sniperAimCurser.transform.localPosition.y, sniperAimCurser.transform.localPosition.z);
			sniperAimCurser.transform.localPosition = new Vector3(sniperAimCurser.transform.localPosition.x,(aimPivot.y + NGUI_Offset.y) * NGUI_ScaleY, sniperAimCurser.transform.localPosition.z);
			sniperCamera.pixelRect = new Rect(aimPivot.x - sniperCamera.pixelRect.width / 2, sniperCamera.pixelRect.y, sniperCamera.pixelRect.width, sniperCamera.pixelRect.height);
			sniperCamera.pixelRect = new Rect(sniperCamera.pixelRect.x, aimPivot.y - sniperCamera.pixelRect.height /2, sniperCamera.pixelRect.width, sniperCamera.pixelRect.height);
			
			Vector3 sniperAimPos = Camera.main.ScreenToWorldPoint(new Vector3(aimPivot.x,aimPivot.y,(float)sniperDummy_Z));
			sniperDummy.transform.position = new Vector3(sniperAimPos.x, sniperDummy.transform.position.y, sniperDummy.transform.position.z);
			sniperDummy.transform.position = new Vector3(sniperDummy.transform.position.x, sniperAimPos.y, sniperDummy.transform.position.z);
			
			sniperCamera.transform.LookAt(sniperDummy.transform);
		}else{
			// Outside scope view the point is clamped to the screen only in Relative mode or while
			// the pad stick or directions are active; Touch mode relies on the pad mapping.
			if(controlMode == Game_Control.Relative){
				aimPivot = fixAimPosition(aimPivot, new Rect(0, 0, Screen.width, Screen.height));
			}else if(xplayInput != null){
				if(xplayInput.GetStickDownState() == checkTrue || xplayInput.GetMoveDirectionState() == checkTrue){
					aimPivot = fixAimPosition(aimPivot, new Rect(0, 0, Screen.width, Screen.height));
				}
			}
			aimCurserPos.x = aimPivot.x;
			aimCurserPos.y = aimPivot.y;
		}
		//正常的準心要同時移動
		aimCtrScript.setPosition(aimPivot, !accuracyCtrScript.isRecoil);
		lookAtControl.updateDummyPosition(aimPivot);
	}
	/*normal model only ake a fix*/
	public virtual Vector2 fixAimPosition(Vector2 aimPivot, Rect bound){
		//限制到邊	Clamp Camera Distance
		aimPivot.x = Mathf.Clamp(aimPivot.x, bound.x, bound.width);
		aimPivot.y = Mathf.Clamp(aimPivot.y, bound.y, bound.height);
		return aimPivot;
	}
	//-----------------------------------
	//			主要攻擊方式
	//-----------------------------------
	/*用FireToAttack命令doAttack是否能夠射擊*/
	// 武器射擊模式
	public virtual void FireToAttack(){
		// After a successful shot, an empty magazine requests an auto reload unless shell mode 2
		// is used; a non-empty one cancels any pending request.
		if(doAttack()){
			int idx = weaponMode - WEAPON_BUTTON_A;
			if(playerInfo.bulletCurrentCount[idx] <= 0){
				if(bulletShellMode[idx] != 2) //使用繼續裝備的模式，下一次潘射自然會有換彈過程
					bulletAutoReload[idx] = true;
			}else{
				bulletAutoReload[idx] = false;
			}
		}
	}
	//换弹按钮点击
	public virtual void ReloadToBullet(){
		// Only requests an auto reload when reloading is allowed; reloadBullet repeats its own
		// checks.
		if(isCanPlayerFire()){
			int idx = weaponMode - WEAPON_BUTTON_A;
			if(isCanPlayerReload()){
				bulletAutoReload[idx] = true;
			}
			StartCoroutine(reloadBullet());
		}
	}
	/*只能由角色丟擲手榴彈*/
	public virtual IEnumerator ThrowGrenadeToAttack(){
		// A negative counter means the gun is being restored, so throws are refused. The first
		// throw interrupts any reload, switches to slot C and remembers the gun. Later throws
		// within the throw mode just attack again, and resetting the counter keeps the mode for
		// another second.
		if(throwGrenadeModeCnt >= 0){
			if(isPlayerDead())
				yield break;
			if(isReloading){
				reloadInterrupt = true;
				while (isReloading){
					yield return new WaitForSeconds(Time.deltaTime);
				}
				if(isReloading && Debug.isDebugBuild)
					Debug.Log ("ThrowGrenadeToAttack() reloadInterrupt");
			}
			
			if(isThrowGrenade == false){
				playerChangeWeapon(2);
				isThrowGrenade = true;
				lastWeaponMode = weaponMode;
				weaponMode = WEAPON_BUTTON_C;
				setWeaponMode();
			}
			if(isPlayerDead())
				yield break;
			doAttack();
			if(throwGrenadeModeCnt >= 0)
				throwGrenadeModeCnt = 0;
		}
	}
	//添加计数，防止超过盗出时间自动取消
	public virtual IEnumerator throwGrenadeResumeWeapon(){
		// Sets the counter to -60 first so Update's one-second check and new throws are blocked
		// until the 0.3 s wait ends, then leaves throw mode.
		throwGrenadeModeCnt = -60;
		weaponMode = lastWeaponMode;
		setWeaponMode();
		playerChangeWeapon(lastWeaponMode - WEAPON_BUTTON_A);
		yield return new WaitForSeconds(0.3f);	// 實際禁動比較長  延續
		isThrowGrenade = false;
		throwGrenadeModeCnt = 0;
	}
	//小機關槍投彈
	public virtual void GrenadeFireToAttack(){
		// Launches one gun grenade through the projectile overload and starts its cooldown;
		// Training does not spend grenades.
		if(isCanPlayerFire() && !isGunGrenadeFire){
			FireOneShot(range, force, grenadeDamage[weaponMode - WEAPON_BUTTON_A], true, true);
			if(ConstInstance.gameMode != GameMode.Training){
				grenadeMagazineCount[weaponMode - WEAPON_BUTTON_A] -= 1;
				updateBulletText(3);
			}
			gunGrenadeFireDeltaTime = 0;
			isGunGrenadeFire = true;
		}
	}
	public virtual void SwitchWeaponToChange() {
		StartCoroutine(changeWeaponMode());
	}
	public virtual void useSkill(){
		// Starts the cooldown and, when element 0 is above zero, reports the skill's drop item to
		// gameControl with elements 0 and 1; a press during the cooldown does nothing.
		if(skillValue != null){
			weaponButtonPress[SKILL] = false;
			if(!isSkillCD){
				isSkillCD = true;
				skillCDTime = skillTime;
				if (skillValue[0] > 0){
					gameControl.hitItem((DropItem)skillType,null, 0, true, skillValue[0], skillValue[1]);
				}
			}
		}
	}
	public virtual void openSelectWeaponPage(){
		weaponButtonPress[WEAPON_SELECT] = false;
		gameControl.openSelectWeaponPage();
	}
	//-----------------------------------
	//			角色Model動畫
	//-----------------------------------
	public virtual bool isPlayerScript(){
		// Fetches the player script lazily from gameControl; the return uses Unity's
		// object-to-bool conversion, so a missing or destroyed player counts as false.
		if(playerScript == null){
			playerScript = gameControl.getPlayerScript();
		}
		return playerScript;
	}
	public virtual bool isCanPlayerFire(){
		// A dead player cannot fire; without a player script firing is allowed.
		if(isPlayerDead())
			return false;	//防止已經死了無法射擊
		else
			return (!isPlayerScript() || playerScript.getCanFire());
	}
	public virtual bool isCanPlayerThrowGrenade(){
		return (!isPlayerScript() || playerScript.getCanThrowGrenade());
	}
	public virtual bool isCanPlayerReload(){
		// Weapons with reload time -1 never reload.
		if(bulletReloadTime[weaponMode - WEAPON_BUTTON_A] == -1)
			return false;
		return (!isPlayerScript() || playerScript.getCanReload());
	}
	
	public virtual void playerChangeWeapon(){
		// Plays the change animation for the active slot; the overload below takes an explicit
		// slot, used for throwing and restoring.
		if(!isPlayerScript())
			return;
		else if(isPlayerScript()){
			playerScript.aniPlayChangeWeapon(weaponMode - WEAPON_BUTTON_A);
		}
	}
	public virtual void playerChangeWeapon(int _idx){
		if(!isPlayerScript())
			return;
		else if(isPlayerScript()){
			playerScript.aniPlayChangeWeapon(_idx);
		}
	}
	public virtual bool isPlayerDead(){
		return isPlayerScript() ? playerScript.isDead : false;
	}
	//-----------------------------------
	// GUI控制區 - Button Press Events 
	//-----------------------------------
	public virtual void onButtonPress(GameObject buttonGO){
		// The button's GameObject name selects the flag, so renaming a button in the scene breaks
		// its binding.
		if(Debug.isDebugBuild)
			Debug.LogWarning("onButtonPress = " + buttonGO.name);
		setButtonPress(buttonGO.name, true);
	}
    public virtual void onButtonRelease(GameObject buttonGO){
		if(Debug.isDebugBuild)
			Debug.LogWarning("onButtonRelease = " + buttonGO.name);
		setButtonPress(buttonGO.name, false);
    }
	public virtual void setButtonPress(string name, bool isPressed){
		// Ignored while paused. A known name records the pressing finger as lastRightFingerId
		// (reset to -1 on release) and sets its flag, e.g. "WeaponReload" sets index 1; unknown
		// names do nothing.
		if(isPause)
			return;
		for(int i = 0; i < weaponButtonName.Length; i++){
			if(name == weaponButtonName[i]){
				lastRightFingerId = isPressed ? UICamera.currentTouchID : -1;
				weaponButtonPress[i] = isPressed;
				break;
			}
		}
	}
	public virtual void Main(){
	}
}
