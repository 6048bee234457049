using System;
using System.Text;
using UnityEngine;

/// <summary>
/// The game's shared state and settings. One object of the first scene carries it and is kept
/// across scenes (instance, with the LevelLoadFade that every scene change goes through). The rest
/// is static: the build flags of this build, the state of the current run (chosen level, mode,
/// shop try), the player's saved data (cash, coin, items and upgrades, level progress, records,
/// options) kept in PlayerPrefs, and lookups into LevelData for the player's equipment.
/// The saved data is read from PlayerPrefs on first use, and again when a new instance wakes.
/// </summary>
[Serializable]
public class ConstInstance : MonoBehaviour
{
	// ------------------------------------------------------------------------------------------
	// The kept object.
	// ------------------------------------------------------------------------------------------

	[NonSerialized]
	public static ConstInstance instance;

	/// <summary>The scene fader; a LevelLoadFade below this object (or in the scene) when unset.</summary>
	public LevelLoadFade levelLoadFade;

	/// <summary>
	/// Interface sounds by PlaySound index: 0 button, 1 back, 2 refused (locked), 3 buy,
	/// 4 equip, 5 ammo bought.
	/// </summary>
	public AudioClip[] soundClips;

	public virtual void Awake()
	{
		if (instance != null && instance != this)
		{
			// A scene loaded again brings its own copy; the kept one stays.
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
		if (levelLoadFade == null)
		{
			levelLoadFade = GetComponentInChildren(typeof(LevelLoadFade)) as LevelLoadFade;
		}
		if (levelLoadFade == null)
		{
			levelLoadFade = FindObjectOfType(typeof(LevelLoadFade)) as LevelLoadFade;
		}
		// A new kept object is a new start of the game: a fresh run reading the saved data.
		resetRunState();
		loadAll();
		setAudioVolume(getAudioVolume());
		setMusicVolume(getMusicVolume());
	}

	// ------------------------------------------------------------------------------------------
	// Build flags: a free Google Play build in English.
	// ------------------------------------------------------------------------------------------

	public static readonly OperatorChannel operatorChannel = OperatorChannel.AndroidMarket;
	public static readonly Local buildLocal = Local.en_US;
	public static readonly bool isPaidVersion = false;
	public static readonly bool isXperiaPlayPaid = false;
	public static readonly string bundleVersion = "1.0.0";
	public static readonly int bundleVersionCode = 1;

	/// <summary>Store keys and ids: empty placeholders, no key is made.</summary>
	public static readonly string Google_Public_Key = "";
	public static readonly string AppID_TStore = "";
	public static readonly string AppID_LG = "";
	public static readonly string AppID_KT = "";

	/// <summary>The main menu's link to the first game's store page.</summary>
	public static readonly bool isShowGunStrike1 = true;
	public static readonly bool showAdMobDebug = false;

	// Plug-ins of a Google Play build.
	public static readonly bool useAdMob = true;
	public static readonly bool useAndroidIAB = true;
	public static readonly bool useIAPStore = true;
	public static readonly bool useGPGS = true;
	public static readonly bool useCloudSave = true;
	public static readonly bool useFlurry = true;
	public static readonly bool useGCM = true;
	public static readonly bool useTapJoy = true;
	public static readonly bool useAppBrain = true;
	// Plug-ins of other channels and locales.
	public static readonly bool useAdwo = false;
	public static readonly bool useUmeng = false;
	public static readonly bool useUmengExchange = false;
	public static readonly bool useDianJinOfferBanner = false;
	public static readonly bool useDianJinOfferWall = false;
	public static readonly bool useYijifenOfferWall = false;
	public static readonly bool useTNKOfferWall = false;
	public static readonly bool useSMAAD = false;
	public static readonly bool useTStoreIAP = false;
	public static readonly bool useLGIAP = false;
	public static readonly bool useKTIAP = false;
	public static readonly bool usePushwoosh = false;
	public static readonly bool useFacebook = false;
	/// <summary>The store button leads to an offer wall instead of the in-app store.</summary>
	public static readonly bool useAwardOfferWall = false;

	/// <summary>Cash and coin of a new player.</summary>
	public static readonly int START_CASH = 2000;
	public static readonly int START_COIN = 10;

	/// <summary>In a beta build only the main levels up to this one can be played.</summary>
	public static readonly int BETA_LAST_MAIN_LEVEL = 1;

	// Switches changed at run time (the debug page, a purchase).
	[NonSerialized] public static bool isBetaVersion = false;
	[NonSerialized] public static bool DebugMode = false;
	[NonSerialized] public static bool showFPS = false;
	[NonSerialized] public static bool unDeadMode = false;

	// ------------------------------------------------------------------------------------------
	// Run state.
	// ------------------------------------------------------------------------------------------

	[NonSerialized] public static GameMode gameMode;
	/// <summary>Main level (0 is the training range) and sub level chosen.</summary>
	[NonSerialized] public static int mainLevelSelectIndex;
	[NonSerialized] public static int subLevelSelectIndex;
	/// <summary>Primary and pistol store indexes tried in training, and the tab tried from.</summary>
	[NonSerialized] public static int[] GunShopTryItemIndex;
	[NonSerialized] public static int GunShopTryTabIndex;
	[NonSerialized] public static bool openTrainingfromStore;
	[NonSerialized] public static bool openStorefromGame;
	/// <summary>The scene left by the last FadeAndLoadLevel.</summary>
	[NonSerialized] public static string beforeSceneName;
	[NonSerialized] public static bool isFadeLoadingLevel;
	/// <summary>The running game scene's control (mission or training).</summary>
	[NonSerialized] public static GameControlBase gameControl;
	/// <summary>The mission moves the player along a path.</summary>
	[NonSerialized] public static bool dynamicMode;
	/// <summary>The in-app store's first tab.</summary>
	[NonSerialized] public static int iapDefaultIdx;
	[NonSerialized] public static bool hasCheckArchievements;
	[NonSerialized] public static bool isFlurryInit;
	[NonSerialized] public static bool isShowingAppBrain;

	private static void resetRunState()
	{
		gameMode = GameMode.Campaign;
		mainLevelSelectIndex = 1;
		subLevelSelectIndex = 0;
		GunShopTryItemIndex = new int[2];
		GunShopTryTabIndex = 0;
		openTrainingfromStore = false;
		openStorefromGame = false;
		beforeSceneName = string.Empty;
		isFadeLoadingLevel = false;
		gameControl = null;
		dynamicMode = false;
		iapDefaultIdx = 7;
		hasCheckArchievements = false;
		isFlurryInit = false;
		isShowingAppBrain = false;
		isBetaVersion = false;
		DebugMode = false;
		showFPS = false;
		unDeadMode = false;
	}

	static ConstInstance()
	{
		resetRunState();
	}

	// ------------------------------------------------------------------------------------------
	// Saved data and its PlayerPrefs keys.
	// ------------------------------------------------------------------------------------------

	private const string KEY_CASH = "Cash";
	private const string KEY_COIN = "Coin";
	private const string KEY_EQUIPMENT = "Equipment";
	private const string KEY_SHOW_HELP = "ShowHelpCnt";
	private const string KEY_FREE_BULLET = "FreeBullet";
	private const string KEY_FREE_GRENADE = "FreeGrenade";
	private const string KEY_VIP_PACK = "VipPack";
	private const string KEY_UNLOCK_ALL = "UnlockAllStages";
	private const string KEY_STORE_ITEM = "StoreItemData";
	private const string KEY_GUN_REMIND = "GunRemind";
	private const string KEY_ITEM_STATUS = "ItemStatus";
	private const string KEY_PURCHASE = "PurchaseProductData";
	private const string KEY_INIT_PRODUCT = "InitProduct";
	private const string KEY_PASSING = "PassingCount";
	private const string KEY_MAIN_LEVEL = "MainLevelData";
	private const string KEY_CAMPAIGN = "CampaignLevelData";
	private const string KEY_GAME_SETTING = "GameSetting";
	private const string KEY_ACHIEVEMENT = "AchievementReceived";
	private const string KEY_RECORD = "Record";

	/// <summary>Columns of a StoreItemData entry.</summary>
	private const int ITEM_ID = 0;
	private const int ITEM_STATUS = 1;
	private const int ITEM_AMMO = 2;
	private const int ITEM_DAMAGE = 3;
	private const int ITEM_MAGAZINE = 4;
	private const int ITEM_RECOIL = 5;
	private const int ITEM_RELOAD = 6;
	private const int ITEM_LOAD = 7;
	private const int ITEM_SNIPER = 8;
	private const int ITEM_GRENADE = 9;
	private const int ITEM_COLUMNS = 10;

	/// <summary>Columns of a CampaignLevelData entry.</summary>
	private const int LEVEL_OPEN = 0;
	private const int LEVEL_STAR = 1;
	private const int LEVEL_BEST = 2;
	private const int LEVEL_COLUMNS = 3;

	/// <summary>
	/// The player's records, one per achievement row (LevelData.achievementString): head shots,
	/// primary gun kills, pistol kills, throwable kills.
	/// </summary>
	private const int RECORD_HEADSHOT = 0;
	private const int RECORD_COUNT = 4;

	/// <summary>Passes before the rating question.</summary>
	private const int PASSING_COUNT_START = 5;

	private static bool isLoaded;
	private static PlayerInfo _playerInfo;
	private static int[][][] _storeItemData;
	private static int[][] gunRemind;
	private static int[] _itemStatus;
	private static int _purchaseProductData;
	private static int _initProduct;
	private static int _currentPassingCount;
	private static int[][] _mainLevelData;
	private static int[][][] _campaignLevelData;
	private static int[] gameSetting;
	private static int[] achievementReceived;
	private static int[] records;

	private static void checkLoad()
	{
		if (!isLoaded)
		{
			loadAll();
		}
	}

	/// <summary>The player: cash, coin, equipped store indexes, packs, and the run's counts.</summary>
	public static PlayerInfo playerInfo
	{
		get { checkLoad(); return _playerInfo; }
		set { checkLoad(); _playerInfo = value; }
	}

	/// <summary>
	/// [kind][store index][column]: kind 0 primary, 1 pistol, 2 throwable, 3 character; the
	/// columns are the LevelData item id, the ItemStatus, the ammo held, then the upgrade states
	/// (damage, magazine, recoil, reload, load, scope, launcher).
	/// </summary>
	public static int[][][] StoreItemData
	{
		get { checkLoad(); return _storeItemData; }
		set { checkLoad(); _storeItemData = value; }
	}

	/// <summary>In-app items by IAPData index: 1 bought.</summary>
	public static int[] itemStatus
	{
		get { checkLoad(); return _itemStatus; }
		set { checkLoad(); _itemStatus = value; }
	}

	/// <summary>1 once anything was bought (or restored): ads stay off.</summary>
	public static int purchaseProductData
	{
		get { checkLoad(); return _purchaseProductData; }
		set { checkLoad(); _purchaseProductData = value; }
	}

	/// <summary>1 once a store restore has answered; the menu restores only while it is 0.</summary>
	public static int initProduct
	{
		get { checkLoad(); return _initProduct; }
		set { checkLoad(); _initProduct = value; }
	}

	/// <summary>Passes left before the rating question.</summary>
	public static int currentPassingCount
	{
		get { checkLoad(); return _currentPassingCount; }
		set { checkLoad(); _currentPassingCount = value; }
	}

	/// <summary>[0][main level]: 1 when the main level is open.</summary>
	public static int[][] MainLevelData
	{
		get { checkLoad(); return _mainLevelData; }
		set { checkLoad(); _mainLevelData = value; }
	}

	/// <summary>[main][sub] = { open (1), stars (0-3), best score }.</summary>
	public static int[][][] CampaignLevelData
	{
		get { checkLoad(); return _campaignLevelData; }
		set { checkLoad(); _campaignLevelData = value; }
	}

	/// <summary>Reads every saved group from PlayerPrefs (defaults for what is not saved yet).</summary>
	private static void loadAll()
	{
		isLoaded = true;
		loadPlayerInfo();
		loadStoreItemData();
		loadGunRemind();
		loadProduct();
		_currentPassingCount = PlayerPrefs.GetInt(KEY_PASSING, PASSING_COUNT_START);
		loadLevelProgress();
		gameSetting = readInts(KEY_GAME_SETTING, defaultGameSetting());
		achievementReceived = readInts(KEY_ACHIEVEMENT, new int[LevelData.Archievement_Value.Length]);
		records = readInts(KEY_RECORD, new int[RECORD_COUNT]);
	}

	private static void loadPlayerInfo()
	{
		PlayerInfo info = new PlayerInfo();
		info.cashDefaultValue = START_CASH;
		info.coinDefaultValue = START_COIN;
		info.cash = PlayerPrefs.GetInt(KEY_CASH, info.cashDefaultValue);
		info.coin = PlayerPrefs.GetInt(KEY_COIN, info.coinDefaultValue);
		int[] equipment = parseInts(info.EquipmentDefaultValue);
		equipment = readInts(KEY_EQUIPMENT, equipment);
		for (int i = 0; i < info.EquipmentIndex.Length; i++)
		{
			info.EquipmentIndex[i] = (i < equipment.Length) ? equipment[i] : 0;
		}
		info.showHelpCnt = PlayerPrefs.GetInt(KEY_SHOW_HELP, info.showHelpCntDefaultValue);
		info.freeBullet = PlayerPrefs.GetInt(KEY_FREE_BULLET, info.freeBulletDefaultValue ? 1 : 0) == 1;
		info.freeGrenade = PlayerPrefs.GetInt(KEY_FREE_GRENADE, info.freeGrenadeDefaultValue ? 1 : 0) == 1;
		info.vipPack = PlayerPrefs.GetInt(KEY_VIP_PACK, info.vipPackDefaultValue ? 1 : 0) == 1;
		info.unlockAllStages = PlayerPrefs.GetInt(KEY_UNLOCK_ALL, info.unlockAllStagesDefaultValue ? 1 : 0) == 1;
		_playerInfo = info;
	}

	private static void savePlayerInfo()
	{
		PlayerPrefs.SetInt(KEY_CASH, _playerInfo.cash);
		PlayerPrefs.SetInt(KEY_COIN, _playerInfo.coin);
		PlayerPrefs.SetString(KEY_EQUIPMENT, joinInts(_playerInfo.EquipmentIndex));
		PlayerPrefs.SetInt(KEY_SHOW_HELP, _playerInfo.showHelpCnt);
		PlayerPrefs.SetInt(KEY_FREE_BULLET, _playerInfo.freeBullet ? 1 : 0);
		PlayerPrefs.SetInt(KEY_FREE_GRENADE, _playerInfo.freeGrenade ? 1 : 0);
		PlayerPrefs.SetInt(KEY_VIP_PACK, _playerInfo.vipPack ? 1 : 0);
		PlayerPrefs.SetInt(KEY_UNLOCK_ALL, _playerInfo.unlockAllStages ? 1 : 0);
	}

	/// <summary>
	/// One entry per LevelData item, store index = item id. A new player owns and wears the
	/// equipped items (store index 0 of each kind) with their purchase ammo; the rest is for sale.
	/// Saved entries are kept, and items added to LevelData since get the new-player entry.
	/// </summary>
	private static void loadStoreItemData()
	{
		int[][][] saved = parseInts3(PlayerPrefs.GetString(KEY_STORE_ITEM, ""));
		int kinds = LevelData.ItemFullData.Length;
		_storeItemData = new int[kinds][][];
		for (int k = 0; k < kinds; k++)
		{
			int count = LevelData.ItemFullData[k].Length;
			_storeItemData[k] = new int[count][];
			for (int i = 0; i < count; i++)
			{
				int[] entry = new int[ITEM_COLUMNS];
				if (saved != null && k < saved.Length && i < saved[k].Length)
				{
					Array.Copy(saved[k][i], entry, Mathf.Min(saved[k][i].Length, ITEM_COLUMNS));
				}
				else
				{
					bool isEquipped = (k < _playerInfo.EquipmentIndex.Length && i == _playerInfo.EquipmentIndex[k]);
					entry[ITEM_STATUS] = isEquipped ? (int)ItemStatus.Equip : (int)ItemStatus.Buy;
					entry[ITEM_AMMO] = isEquipped ? itemDataInt(k, i, LevelData.ITEM_SUBITEM_BONUS) : 0;
				}
				entry[ITEM_ID] = i;
				_storeItemData[k][i] = entry;
			}
		}
	}

	private static void saveStoreItemData()
	{
		PlayerPrefs.SetString(KEY_STORE_ITEM, joinInts3(_storeItemData));
	}

	/// <summary>[kind][store index]: 0 not yet pointed out, 1 pointed out, 2 bought.</summary>
	private static void loadGunRemind()
	{
		int[][][] saved = parseInts3(PlayerPrefs.GetString(KEY_GUN_REMIND, ""));
		gunRemind = new int[_storeItemData.Length][];
		for (int k = 0; k < _storeItemData.Length; k++)
		{
			gunRemind[k] = new int[_storeItemData[k].Length];
			for (int i = 0; i < gunRemind[k].Length; i++)
			{
				if (saved != null && saved.Length == 1 && k < saved[0].Length && i < saved[0][k].Length)
				{
					gunRemind[k][i] = saved[0][k][i];
				}
				else
				{
					gunRemind[k][i] = (_storeItemData[k][i][ITEM_STATUS] == (int)ItemStatus.Buy) ? 0 : 2;
				}
			}
		}
	}

	private static void saveGunRemind()
	{
		PlayerPrefs.SetString(KEY_GUN_REMIND, joinInts3(new int[][][] { gunRemind }));
	}

	private static void loadProduct()
	{
		int[] status = readInts(KEY_ITEM_STATUS, new int[0]);
		_itemStatus = new int[IAPData.ItemCode.Length];
		Array.Copy(status, _itemStatus, Mathf.Min(status.Length, _itemStatus.Length));
		_purchaseProductData = PlayerPrefs.GetInt(KEY_PURCHASE, 0);
		_initProduct = PlayerPrefs.GetInt(KEY_INIT_PRODUCT, 0);
	}

	private static void saveProduct()
	{
		PlayerPrefs.SetString(KEY_ITEM_STATUS, joinInts(_itemStatus));
		PlayerPrefs.SetInt(KEY_PURCHASE, _purchaseProductData);
		PlayerPrefs.SetInt(KEY_INIT_PRODUCT, _initProduct);
	}

	/// <summary>
	/// Shaped like LevelData.Level_Data. A new player has the training range and the first
	/// mission open; saved values are kept where the shape still fits.
	/// </summary>
	private static void loadLevelProgress()
	{
		int mains = LevelData.Level_Data.Length;
		int[][][] savedMain = parseInts3(PlayerPrefs.GetString(KEY_MAIN_LEVEL, ""));
		int[][][] savedLevels = parseInts3(PlayerPrefs.GetString(KEY_CAMPAIGN, ""));
		_mainLevelData = new int[1][];
		_mainLevelData[0] = new int[mains];
		_campaignLevelData = new int[mains][][];
		for (int m = 0; m < mains; m++)
		{
			if (savedMain != null && savedMain.Length == 1 && savedMain[0].Length == 1 && m < savedMain[0][0].Length)
			{
				_mainLevelData[0][m] = savedMain[0][0][m];
			}
			else
			{
				_mainLevelData[0][m] = (m <= 1) ? 1 : 0;
			}
			int subs = LevelData.Level_Data[m].Length;
			_campaignLevelData[m] = new int[subs][];
			for (int s = 0; s < subs; s++)
			{
				int[] entry = new int[LEVEL_COLUMNS];
				if (savedLevels != null && m < savedLevels.Length && s < savedLevels[m].Length)
				{
					Array.Copy(savedLevels[m][s], entry, Mathf.Min(savedLevels[m][s].Length, LEVEL_COLUMNS));
				}
				else
				{
					entry[LEVEL_OPEN] = (m == 0 || (m == 1 && s == 0)) ? 1 : 0;
				}
				_campaignLevelData[m][s] = entry;
			}
		}
	}

	private static void saveLevelProgress()
	{
		PlayerPrefs.SetString(KEY_MAIN_LEVEL, joinInts3(new int[][][] { _mainLevelData }));
		PlayerPrefs.SetString(KEY_CAMPAIGN, joinInts3(_campaignLevelData));
	}

	/// <summary>
	/// Writes a group of the saved data to PlayerPrefs; with isStore false the group is read back
	/// from PlayerPrefs instead, dropping its unsaved changes.
	/// </summary>
	public static void storeData(StoreDataType type, bool isStore)
	{
		checkLoad();
		switch (type)
		{
			case StoreDataType.PlayerInfo:
				if (isStore) savePlayerInfo(); else loadPlayerInfo();
				break;
			case StoreDataType.Equipments:
				if (isStore) saveStoreItemData(); else loadStoreItemData();
				break;
			case StoreDataType.GunRemind:
				if (isStore) saveGunRemind(); else loadGunRemind();
				break;
			case StoreDataType.Product:
				if (isStore) saveProduct(); else loadProduct();
				break;
			case StoreDataType.Rating:
				if (isStore) PlayerPrefs.SetInt(KEY_PASSING, _currentPassingCount);
				else _currentPassingCount = PlayerPrefs.GetInt(KEY_PASSING, PASSING_COUNT_START);
				break;
		}
	}

	/// <summary>
	/// Writes all the player's data (player, items, reminders, purchases, progress, records) and
	/// flushes PlayerPrefs to its file.
	/// </summary>
	public static void writeFile()
	{
		checkLoad();
		savePlayerInfo();
		saveStoreItemData();
		saveGunRemind();
		saveProduct();
		PlayerPrefs.SetInt(KEY_PASSING, _currentPassingCount);
		saveLevelProgress();
		PlayerPrefs.SetString(KEY_ACHIEVEMENT, joinInts(achievementReceived));
		PlayerPrefs.SetString(KEY_RECORD, joinInts(records));
		PlayerPrefs.Save();
	}

	/// <summary>
	/// The answer of a store restore at start: 1 when ads were removed by a purchase. The menu does
	/// not ask the store again at the next start, and uses this answer instead.
	/// </summary>
	public static void saveRestoreResult(int result)
	{
		checkLoad();
		_initProduct = 1;
		_purchaseProductData = result;
		saveProduct();
		PlayerPrefs.Save();
	}

	// ------------------------------------------------------------------------------------------
	// Cash and coin.
	// ------------------------------------------------------------------------------------------

	public static PlayerInfo getPlayerInfo()
	{
		return playerInfo;
	}

	public static int getPlayerCash()
	{
		return playerInfo.cash;
	}

	public static int getPlayerCoin()
	{
		return playerInfo.coin;
	}

	/// <summary>Adds to the cash (negative to pay); the new total is kept in PlayerPrefs.</summary>
	public static void updatePlayerCash(int cash)
	{
		playerInfo.updatePlayerCash(cash);
		PlayerPrefs.SetInt(KEY_CASH, _playerInfo.cash);
	}

	public static void updatePlayerCoin(int coin)
	{
		playerInfo.updatePlayerCoin(coin);
		PlayerPrefs.SetInt(KEY_COIN, _playerInfo.coin);
	}

	/// <summary>
	/// Changes the cash by an amount (a price as a negative amount) and writes the file at once;
	/// the total does not go below zero.
	/// </summary>
	public static void setPlayerCash(int cash)
	{
		playerInfo.cash = Mathf.Max(0, playerInfo.cash + cash);
		PlayerPrefs.SetInt(KEY_CASH, _playerInfo.cash);
		PlayerPrefs.Save();
	}

	public static void setPlayerCoin(int coin)
	{
		playerInfo.coin = Mathf.Max(0, playerInfo.coin + coin);
		PlayerPrefs.SetInt(KEY_COIN, _playerInfo.coin);
		PlayerPrefs.Save();
	}

	// ------------------------------------------------------------------------------------------
	// Equipment and the store entries.
	// ------------------------------------------------------------------------------------------

	/// <summary>The store index equipped in a kind, -1 for none.</summary>
	public static int getEquipmentIndex(int kind)
	{
		return playerInfo.EquipmentIndex[kind];
	}

	/// <summary>The LevelData item id of the equipped item of a kind, -1 for none.</summary>
	public static int getLevelDataEquipmentID(int kind)
	{
		return getLevelDataEquipmentID(kind, getEquipmentIndex(kind));
	}

	/// <summary>The LevelData item id of a store entry, -1 for none.</summary>
	public static int getLevelDataEquipmentID(int kind, int storeIndex)
	{
		int[] entry = getStoreEntry(kind, storeIndex);
		return (entry != null) ? entry[ITEM_ID] : -1;
	}

	private static int[] getStoreEntry(int kind, int storeIndex)
	{
		int[][][] data = StoreItemData;
		if (kind < 0 || kind >= data.Length || storeIndex < 0 || storeIndex >= data[kind].Length)
		{
			return null;
		}
		return data[kind][storeIndex];
	}

	private static int getStoreValue(int kind, int storeIndex, int column)
	{
		int[] entry = getStoreEntry(kind, storeIndex);
		return (entry != null) ? entry[column] : -1;
	}

	private static void setStoreValue(int kind, int storeIndex, int column, int value)
	{
		int[] entry = getStoreEntry(kind, storeIndex);
		if (entry != null)
		{
			entry[column] = value;
		}
	}

	/// <summary>Damage upgrade level 0-3 (-1 for no entry).</summary>
	public static int getStoreItemDataDamage(int kind, int storeIndex)
	{
		return getStoreValue(kind, storeIndex, ITEM_DAMAGE);
	}

	public static void setStoreItemDataDamage(int kind, int storeIndex, int level)
	{
		setStoreValue(kind, storeIndex, ITEM_DAMAGE, level);
	}

	/// <summary>Magazine state: 0 none, 2 fitted.</summary>
	public static int getStoreItemDataMagazineCountState(int kind, int storeIndex)
	{
		return getStoreValue(kind, storeIndex, ITEM_MAGAZINE);
	}

	/// <summary>Magazine upgrade level: 1 when fitted, else 0.</summary>
	public static int getStoreItemDataMagazineCount(int kind, int storeIndex)
	{
		return (getStoreItemDataMagazineCountState(kind, storeIndex) == 2) ? 1 : 0;
	}

	public static void setStoreItemDataMagazineCount(int kind, int storeIndex, int state)
	{
		setStoreValue(kind, storeIndex, ITEM_MAGAZINE, state);
	}

	/// <summary>Muffler (recoil) state: 0 none, 2 fitted.</summary>
	public static int getStoreItemDataRecoilState(int kind, int storeIndex)
	{
		return getStoreValue(kind, storeIndex, ITEM_RECOIL);
	}

	/// <summary>Recoil upgrade level: 1 when the muffler is fitted, else 0.</summary>
	public static int getStoreItemDataRecoil(int kind, int storeIndex)
	{
		return (getStoreItemDataRecoilState(kind, storeIndex) == 2) ? 1 : 0;
	}

	public static void setStoreItemDataRecoil(int kind, int storeIndex, int state)
	{
		setStoreValue(kind, storeIndex, ITEM_RECOIL, state);
	}

	/// <summary>Reload upgrade level 0-1 (-1 for no entry).</summary>
	public static int getStoreItemDataReload(int kind, int storeIndex)
	{
		return getStoreValue(kind, storeIndex, ITEM_RELOAD);
	}

	public static void setStoreItemDataReload(int kind, int storeIndex, int level)
	{
		setStoreValue(kind, storeIndex, ITEM_RELOAD, level);
	}

	/// <summary>Load (fire rate) upgrade level 0-1 (-1 for no entry).</summary>
	public static int getStoreItemDataLoad(int kind, int storeIndex)
	{
		return getStoreValue(kind, storeIndex, ITEM_LOAD);
	}

	public static void setStoreItemDataLoad(int kind, int storeIndex, int level)
	{
		setStoreValue(kind, storeIndex, ITEM_LOAD, level);
	}

	/// <summary>Scope state: 0 not owned, 1 owned and off, 2 fitted.</summary>
	public static int getStoreItemDataSinperState(int kind, int storeIndex)
	{
		return getStoreValue(kind, storeIndex, ITEM_SNIPER);
	}

	/// <summary>Scope upgrade level: 1 once owned, else 0.</summary>
	public static int getStoreItemDataSinper(int kind, int storeIndex)
	{
		return (getStoreItemDataSinperState(kind, storeIndex) > 0) ? 1 : 0;
	}

	public static void setStoreItemDataSinper(int kind, int storeIndex, int state)
	{
		setStoreValue(kind, storeIndex, ITEM_SNIPER, state);
	}

	/// <summary>Launcher state: 0 none, 2 fitted.</summary>
	public static int getStoreItemDataGrenadeState(int kind, int storeIndex)
	{
		return getStoreValue(kind, storeIndex, ITEM_GRENADE);
	}

	/// <summary>Launcher upgrade level: 1 when fitted, else 0.</summary>
	public static int getStoreItemDataGrenade(int kind, int storeIndex)
	{
		return (getStoreItemDataGrenadeState(kind, storeIndex) == 2) ? 1 : 0;
	}

	public static void setStoreItemDataGrenade(int kind, int storeIndex, int state)
	{
		setStoreValue(kind, storeIndex, ITEM_GRENADE, state);
	}

	/// <summary>
	/// Highest level of each upgrade of a weapon, in GunUpgradeTabType order (damage, magazine,
	/// muffler, reload, load, scope, launcher); 0 means the weapon has no such upgrade.
	/// </summary>
	public static int[] getWeaponUpgradeMaxValue(int kind, int storeIndex, int equipmentID)
	{
		int[] max = new int[7];
		int level = 1;
		while (level < 4 && LevelData.getWeaponDataDamage(kind, equipmentID, level) != -1)
		{
			level++;
		}
		max[0] = level - 1;
		max[1] = (LevelData.getWeaponDataMagazineCount(kind, equipmentID, 1) != -1) ? 1 : 0;
		max[2] = (LevelData.getWeaponDataRecoil(kind, equipmentID, 1) != -1) ? 1 : 0;
		max[3] = (LevelData.getWeaponDataReload(kind, equipmentID, 1) != -1) ? 1 : 0;
		max[4] = (LevelData.getWeaponDataLoad(kind, equipmentID, 1) != -1) ? 1 : 0;
		max[5] = (LevelData.getWeaponDataSinper(kind, equipmentID) != 0) ? 0 : 1;
		max[6] = (LevelData.getWeaponDataGrenade(kind, equipmentID) <= 0) ? 0 : 1;
		return max;
	}

	/// <summary>
	/// After a mission: the ammo left goes back to the store entries (saved). True when some
	/// equipped weapon can take more ammo.
	/// </summary>
	public static bool updateEquipmentInfo()
	{
		bool hasMoreToTake = playerInfo.updateEquipmentInfo();
		saveStoreItemData();
		return hasMoreToTake;
	}

	/// <summary>With the free ammo pack every owned weapon and throwable is full.</summary>
	public static void updateFreeAmmo()
	{
		int[][][] data = StoreItemData;
		for (int k = 0; k < data.Length && k < 3; k++)
		{
			for (int i = 0; i < data[k].Length; i++)
			{
				int status = data[k][i][ITEM_STATUS];
				if (status == (int)ItemStatus.Own || status == (int)ItemStatus.Equip)
				{
					updateFreeAmmo(k, i);
				}
			}
		}
	}

	/// <summary>
	/// Fills one entry to its limit when the free ammo pack covers it (free bullets for guns,
	/// free grenades for throwables).
	/// </summary>
	public static void updateFreeAmmo(int kind, int storeIndex)
	{
		int[] entry = getStoreEntry(kind, storeIndex);
		if (entry == null)
		{
			return;
		}
		bool isFree = (kind < 2) ? playerInfo.freeBullet : (kind == 2 && playerInfo.freeGrenade);
		if (isFree)
		{
			entry[ITEM_AMMO] = itemDataInt(kind, entry[ITEM_ID], LevelData.ITEM_SUBITEM_LIMIT);
		}
	}

	/// <summary>
	/// An equipped weapon or throwable (pistols never run out) has less than a third of its
	/// ammo limit left.
	/// </summary>
	public static bool checkBuyBulletRemind()
	{
		for (int k = 0; k < 3; k++)
		{
			int storeIndex = getEquipmentIndex(k);
			int id = getLevelDataEquipmentID(k, storeIndex);
			if (id < 0 || (k < 2 && LevelData.isPistolWeapon(k, id)))
			{
				continue;
			}
			int limit = itemDataInt(k, id, LevelData.ITEM_SUBITEM_LIMIT);
			if (StoreItemData[k][storeIndex][ITEM_AMMO] * 3 < limit)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The VIP pack: every coin item that can be bought becomes owned, with its purchase ammo.
	/// </summary>
	public static void getVIPItems()
	{
		int[][][] data = StoreItemData;
		for (int k = 0; k < data.Length; k++)
		{
			for (int i = 0; i < data[k].Length; i++)
			{
				int id = data[k][i][ITEM_ID];
				string[] item = LevelData.ItemFullData[k][id];
				if (item[LevelData.ITEM_USE_COIN] == "1" && item[LevelData.ITEM_LOCKED] != "0"
					&& data[k][i][ITEM_STATUS] == (int)ItemStatus.Buy)
				{
					data[k][i][ITEM_STATUS] = (int)ItemStatus.Own;
					data[k][i][ITEM_AMMO] = itemDataInt(k, id, LevelData.ITEM_SUBITEM_BONUS);
					gunRemind[k][i] = 2;
				}
			}
		}
		saveStoreItemData();
		saveGunRemind();
	}

	// ------------------------------------------------------------------------------------------
	// New items in the shop.
	// ------------------------------------------------------------------------------------------

	/// <summary>
	/// An item is worth pointing out when it is for sale, not locked, affordable, and has not
	/// been pointed out yet.
	/// </summary>
	private static bool isNewGun(int kind, int storeIndex)
	{
		if (gunRemind[kind][storeIndex] != 0 || StoreItemData[kind][storeIndex][ITEM_STATUS] != (int)ItemStatus.Buy)
		{
			return false;
		}
		string[] item = LevelData.ItemFullData[kind][StoreItemData[kind][storeIndex][ITEM_ID]];
		if (item[LevelData.ITEM_LOCKED] == "0")
		{
			return false;
		}
		int cost;
		int.TryParse(item[LevelData.ITEM_COST], out cost);
		int money = (item[LevelData.ITEM_USE_COIN] == "1") ? getPlayerCoin() : getPlayerCash();
		return money >= cost;
	}

	/// <summary>One flag per kind: that shop tab has a new item to point out.</summary>
	public static bool[] getGunRemindState()
	{
		int[][][] data = StoreItemData;
		bool[] state = new bool[Mathf.Max(4, data.Length)];
		for (int k = 0; k < data.Length; k++)
		{
			for (int i = 0; i < data[k].Length; i++)
			{
				if (isNewGun(k, i))
				{
					state[k] = true;
				}
			}
		}
		return state;
	}

	/// <summary>Sets an item's reminder state (0 new, 1 pointed out, 2 bought).</summary>
	public static void setGunRemindData(int kind, int storeIndex, int value)
	{
		checkLoad();
		if (kind >= 0 && kind < gunRemind.Length && storeIndex >= 0 && storeIndex < gunRemind[kind].Length)
		{
			gunRemind[kind][storeIndex] = value;
		}
	}

	/// <summary>The shop shows the new items: they count as pointed out from now on.</summary>
	public static void setAllNewGunRemindData()
	{
		int[][][] data = StoreItemData;
		for (int k = 0; k < data.Length; k++)
		{
			for (int i = 0; i < data[k].Length; i++)
			{
				if (isNewGun(k, i))
				{
					gunRemind[k][i] = 1;
				}
			}
		}
	}

	// ------------------------------------------------------------------------------------------
	// Options (GameSetting order, values 0-100 for sliders and tab indexes otherwise).
	// ------------------------------------------------------------------------------------------

	private static int[] defaultGameSetting()
	{
		int[] setting = new int[Enum.GetValues(typeof(GameSetting)).Length];
		setting[(int)GameSetting.ControlMode] = (int)Game_Control.Touch;
		setting[(int)GameSetting.TouchSensitivity] = 50;
		setting[(int)GameSetting.SoundVolume] = 100;
		setting[(int)GameSetting.EffectLevel] = (int)Effect_Level.Normal;
		setting[(int)GameSetting.TouchShakeLevel] = 0;
		setting[(int)GameSetting.MusicVolume] = 100;
		setting[(int)GameSetting.RelativeSensitivity] = 50;
		setting[(int)GameSetting.RelativeAccuracyLevel] = 0;
		setting[(int)GameSetting.Country] = 0;
		setting[(int)GameSetting.CloudSave] = 0;
		return setting;
	}

	/// <summary>A copy of the options, for the options page to edit.</summary>
	public static int[] getGameSetting()
	{
		checkLoad();
		return (int[])gameSetting.Clone();
	}

	/// <summary>Keeps and saves the options and applies the volumes.</summary>
	public static void updateGameSetting(int[] setting)
	{
		checkLoad();
		Array.Copy(setting, gameSetting, Mathf.Min(setting.Length, gameSetting.Length));
		PlayerPrefs.SetString(KEY_GAME_SETTING, joinInts(gameSetting));
		PlayerPrefs.Save();
		setAudioVolume(getAudioVolume());
		setMusicVolume(getMusicVolume());
	}

	private static int getSetting(GameSetting setting)
	{
		checkLoad();
		return gameSetting[(int)setting];
	}

	public static Game_Control getControlMode()
	{
		return (Game_Control)getSetting(GameSetting.ControlMode);
	}

	/// <summary>Sensitivity of the current control mode, 0 to 10.</summary>
	public static int getControlSensitivity()
	{
		int value = (getControlMode() == Game_Control.Touch) ? getSetting(GameSetting.TouchSensitivity) : getSetting(GameSetting.RelativeSensitivity);
		return Mathf.Clamp(value / 10, 0, 10);
	}

	/// <summary>
	/// Anti-shake level (touch mode) or accuracy help level (relative mode), 0 to 3.
	/// </summary>
	public static int getShakeLevel()
	{
		int value = (getControlMode() == Game_Control.Touch) ? getSetting(GameSetting.TouchShakeLevel) : getSetting(GameSetting.RelativeAccuracyLevel);
		return Mathf.Clamp(value, 0, 3);
	}

	public static Effect_Level getEffectLevel()
	{
		return (Effect_Level)getSetting(GameSetting.EffectLevel);
	}

	/// <summary>Saved effect volume, 0-100.</summary>
	public static int getAudioVolume()
	{
		return getSetting(GameSetting.SoundVolume);
	}

	/// <summary>Saved music volume, 0-100.</summary>
	public static int getMusicVolume()
	{
		return getSetting(GameSetting.MusicVolume);
	}

	/// <summary>Plays effects at a volume of 0-100 (not saved; see updateGameSetting).</summary>
	public static void setAudioVolume(int volume)
	{
		AudioAmountManager.SetManagerSoundVolume(Mathf.Clamp(volume, 0, 100) / 100f);
	}

	/// <summary>Plays music at a volume of 0-100 (not saved; see updateGameSetting).</summary>
	public static void setMusicVolume(int volume)
	{
		AudioAmountManager.SetManagerMusicVolume(Mathf.Clamp(volume, 0, 100) / 100f);
	}

	/// <summary>The player chose to keep the data in the cloud (option tab 1).</summary>
	public static bool isCloudSave
	{
		get { return getSetting(GameSetting.CloudSave) == 1; }
	}

	/// <summary>
	/// The effect level changed: the effects of the running scene are loaded again with the new
	/// prefab suffix ("" full, "_low" light); objects made later read the level themselves.
	/// </summary>
	public static void changeDynamicResource(string lowWord)
	{
		UnityEngine.Object[] managers = FindObjectsOfType(typeof(WeaponsManager));
		for (int i = 0; i < managers.Length; i++)
		{
			(managers[i] as WeaponsManager).loadDynamicResource(lowWord);
		}
		UnityEngine.Object[] colliders = FindObjectsOfType(typeof(StageCollider));
		for (int i = 0; i < colliders.Length; i++)
		{
			(colliders[i] as StageCollider).loadDynamicResource();
		}
	}

	public static void setDebug(bool debug)
	{
		DebugMode = debug;
	}

	/// <summary>The hidden debug page opens only while the debug mode is on (off in this build).</summary>
	public static bool checkDebugMode()
	{
		return DebugMode;
	}

	// ------------------------------------------------------------------------------------------
	// Levels: progress, stars and scores.
	// ------------------------------------------------------------------------------------------

	private static int[] getCurrentLevelRecord()
	{
		int[][][] levels = CampaignLevelData;
		if (mainLevelSelectIndex < 0 || mainLevelSelectIndex >= levels.Length
			|| subLevelSelectIndex < 0 || subLevelSelectIndex >= levels[mainLevelSelectIndex].Length)
		{
			return null;
		}
		return levels[mainLevelSelectIndex][subLevelSelectIndex];
	}

	private static bool isLevelOpen(int main, int sub)
	{
		int[][][] levels = CampaignLevelData;
		return main >= 0 && main < levels.Length && sub >= 0 && sub < levels[main].Length
			&& MainLevelData[0][main] == 1 && levels[main][sub][LEVEL_OPEN] == 1;
	}

	/// <summary>(main level, sub level) being played.</summary>
	public static Vector2 getCurrentLevel()
	{
		return new Vector2(mainLevelSelectIndex, subLevelSelectIndex);
	}

	/// <summary>"main-sub" as shown to the player, e.g. "1-2".</summary>
	public static string getCurrentLevelString()
	{
		return mainLevelSelectIndex + "-" + (subLevelSelectIndex + 1);
	}

	/// <summary>
	/// The open level after the current one (the next sub level, or the next main level's
	/// first); Vector2.zero when there is none.
	/// </summary>
	public static Vector2 getNextLevel()
	{
		int main = mainLevelSelectIndex;
		int sub = subLevelSelectIndex;
		if (main < 0 || main >= CampaignLevelData.Length)
		{
			return Vector2.zero;
		}
		if (isLevelOpen(main, sub + 1))
		{
			return new Vector2(main, sub + 1);
		}
		if (sub + 1 >= CampaignLevelData[main].Length && isLevelOpen(main + 1, 0))
		{
			return new Vector2(main + 1, 0);
		}
		return Vector2.zero;
	}

	public static void setLevelIndex(Vector2 level)
	{
		mainLevelSelectIndex = (int)level.x;
		subLevelSelectIndex = (int)level.y;
	}

	/// <summary>The main level is in this version (a beta build stops early).</summary>
	public static bool VersionLevelCheck(int mainIndex)
	{
		if (mainIndex < 0 || mainIndex >= CampaignLevelData.Length)
		{
			return false;
		}
		return !isBetaVersion || mainIndex <= BETA_LAST_MAIN_LEVEL;
	}

	/// <summary>
	/// Stars for a score by the level's LevelData.EvaluateScore row ([0-2] scores for one, two and
	/// three stars); the level keeps its best star count.
	/// </summary>
	public static int updateEvaluateLevel(int score)
	{
		int[] row = LevelData.EvaluateScore[mainLevelSelectIndex][subLevelSelectIndex];
		int stars = 0;
		for (int i = 0; i < 3; i++)
		{
			if (score >= row[i])
			{
				stars = i + 1;
			}
		}
		int[] level = getCurrentLevelRecord();
		if (level != null && stars > level[LEVEL_STAR])
		{
			level[LEVEL_STAR] = stars;
			saveLevelProgress();
		}
		return stars;
	}

	/// <summary>Cash paid per star for the level (EvaluateScore [3]).</summary>
	public static int getEvaluateCoefficient()
	{
		return LevelData.EvaluateScore[mainLevelSelectIndex][subLevelSelectIndex][3];
	}

	/// <summary>
	/// Closes the run on the result screen: keeps the level's best score and adds the run's
	/// counts to the player's records. Returns the best score.
	/// </summary>
	public static int updateBestScore(int score)
	{
		updatePlayerRecord();
		int[] level = getCurrentLevelRecord();
		if (level == null)
		{
			return score;
		}
		if (score > level[LEVEL_BEST])
		{
			level[LEVEL_BEST] = score;
			saveLevelProgress();
		}
		return level[LEVEL_BEST];
	}

	private static void updatePlayerRecord()
	{
		checkLoad();
		records[RECORD_HEADSHOT] += _playerInfo.headShotCount;
		for (int i = 0; i < _playerInfo.weaponKills.Length && RECORD_HEADSHOT + 1 + i < records.Length; i++)
		{
			records[RECORD_HEADSHOT + 1 + i] += _playerInfo.weaponKills[i];
		}
		PlayerPrefs.SetString(KEY_RECORD, joinInts(records));
	}

	/// <summary>
	/// The current level was passed: the next sub level opens, or after a main level's last one
	/// the next main level with its first. Returns { main, sub of the level opened (-1 none),
	/// main level opened (-1 none), 1 when a main level opened }.
	/// </summary>
	public static int[] updateLevelProgress()
	{
		int[] opened = new int[] { -1, -1, -1, 0 };
		int main = mainLevelSelectIndex;
		int sub = subLevelSelectIndex;
		int[][][] levels = CampaignLevelData;
		if (main < 0 || main >= levels.Length)
		{
			return opened;
		}
		if (sub + 1 < levels[main].Length)
		{
			if (levels[main][sub + 1][LEVEL_OPEN] == 0)
			{
				levels[main][sub + 1][LEVEL_OPEN] = 1;
				opened[0] = main;
				opened[1] = sub + 1;
			}
		}
		else if (main + 1 < levels.Length && MainLevelData[0][main + 1] == 0)
		{
			MainLevelData[0][main + 1] = 1;
			if (levels[main + 1].Length > 0)
			{
				levels[main + 1][0][LEVEL_OPEN] = 1;
			}
			opened[0] = main + 1;
			opened[1] = 0;
			opened[2] = main + 1;
			opened[3] = 1;
		}
		saveLevelProgress();
		return opened;
	}

	/// <summary>Stars of all missions (the training range has none).</summary>
	public static int getAllStageStar()
	{
		int[][][] levels = CampaignLevelData;
		int stars = 0;
		for (int m = 1; m < levels.Length; m++)
		{
			for (int s = 0; s < levels[m].Length; s++)
			{
				stars += levels[m][s][LEVEL_STAR];
			}
		}
		return stars;
	}

	/// <summary>Every level is open.</summary>
	public static bool GetIsPassAllStages()
	{
		int[][][] levels = CampaignLevelData;
		for (int m = 0; m < levels.Length; m++)
		{
			for (int s = 0; s < levels[m].Length; s++)
			{
				if (!isLevelOpen(m, s))
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>The unlock-all pack: every level opens.</summary>
	public static void UnlockAllStage()
	{
		UnlockAllStage(true);
	}

	/// <summary>
	/// Opens every level, or (debug page) closes them back to a new player's state; stars and
	/// scores stay. Saved at once.
	/// </summary>
	public static void UnlockAllStage(bool unlock)
	{
		int[][][] levels = CampaignLevelData;
		for (int m = 0; m < levels.Length; m++)
		{
			MainLevelData[0][m] = (unlock || m <= 1) ? 1 : 0;
			for (int s = 0; s < levels[m].Length; s++)
			{
				levels[m][s][LEVEL_OPEN] = (unlock || m == 0 || (m == 1 && s == 0)) ? 1 : 0;
			}
		}
		saveLevelProgress();
		PlayerPrefs.Save();
	}

	/// <summary>The game mode is one of the training range's.</summary>
	public static bool getIsTrainigMiniGameMode()
	{
		return gameMode == GameMode.Training || gameMode == GameMode.FixTarget || gameMode == GameMode.MovingTarget
			|| gameMode == GameMode.Barrel || gameMode == GameMode.Bottle;
	}

	// ------------------------------------------------------------------------------------------
	// Combos of the run (PlayerInfo counts).
	// ------------------------------------------------------------------------------------------

	/// <summary>One shot killed several enemies: two or more is a double kill.</summary>
	public static void updateGunComboKill(int kills)
	{
		if (kills >= 2)
		{
			playerInfo.gunDoubleKill++;
		}
	}

	/// <summary>One blast killed several enemies: three or more is a triple kill.</summary>
	public static void updateBombComboKill(int kills)
	{
		if (kills >= 3)
		{
			playerInfo.bombTripleKill++;
		}
	}

	/// <summary>A flash ended: its kill combo is closed and the best one kept.</summary>
	public static void refreshFlashedComboKill()
	{
		PlayerInfo info = playerInfo;
		info.bestFlashedKillCombo = Mathf.Max(info.bestFlashedKillCombo, info.currentFlashedKillCombo);
		info.currentFlashedKillCombo = 0;
	}

	// ------------------------------------------------------------------------------------------
	// Achievements: row r has three tiers, ids r*3 to r*3+2 (LevelData.Archievement_Value).
	// ------------------------------------------------------------------------------------------

	/// <summary>The tier a row is at: its first tier whose award was not taken yet (the last one
	/// when all were).</summary>
	public static int getAchieveimentID(int itemId)
	{
		int id = itemId * 3;
		while (id < itemId * 3 + 2 && isAchieveimentReceived(id))
		{
			id++;
		}
		return id;
	}

	/// <summary>The player's record that a row counts.</summary>
	public static int getAchieveimentPlayerValue(int itemId)
	{
		checkLoad();
		return (itemId >= 0 && itemId < records.Length) ? records[itemId] : 0;
	}

	public static bool isAchieveimentReceived(int achievementID)
	{
		checkLoad();
		return achievementID >= 0 && achievementID < achievementReceived.Length && achievementReceived[achievementID] == 1;
	}

	/// <summary>The award of an achievement was taken; it cannot be taken again.</summary>
	public static void setAchieveimentReceived(int achievementID)
	{
		checkLoad();
		if (achievementID >= 0 && achievementID < achievementReceived.Length)
		{
			achievementReceived[achievementID] = 1;
			PlayerPrefs.SetString(KEY_ACHIEVEMENT, joinInts(achievementReceived));
		}
	}

	/// <summary>
	/// Goes through the achievements before the game service shows them and reports each tier
	/// that the records have reached to the service.
	/// </summary>
	public static void checkAllArchievements()
	{
		int rows = LevelData.Archievement_Value.Length / 3;
		for (int row = 0; row < rows; row++)
		{
			int value = getAchieveimentPlayerValue(row);
			for (int tier = 0; tier < 3; tier++)
			{
				int id = row * 3 + tier;
				if (value >= LevelData.getAchieveimentTargetValue(id))
				{
					if (Debug.isDebugBuild)
					{
						Debug.Log("ConstInstance checkAllArchievements reached " + LevelData.getAchieveimentName(id));
					}
					PlayGameServices.unlockAchievement(LevelData.Archievement_Service_ID[id]);
				}
			}
		}
	}

	// ------------------------------------------------------------------------------------------
	// Interface.
	// ------------------------------------------------------------------------------------------

	/// <summary>Plays an interface sound (see soundClips) at the effect volume.</summary>
	public static void PlaySound(int index)
	{
		if (instance == null || instance.soundClips == null || index < 0 || index >= instance.soundClips.Length)
		{
			return;
		}
		AudioClip clip = instance.soundClips[index];
		if (clip != null)
		{
			AudioAmountManager.Add(128, clip, AudioPriorityKind.NORMAL, false, 1f);
		}
	}

	public static void PlaySound(SoundAssets sound)
	{
		PlaySound((int)sound);
	}

	/// <summary>Shows another sprite on a button (its tweenTarget's sprite), sized to the sprite
	/// when pixelPerfect.</summary>
	public static void setButtonSprite(UIButton button, string spriteName, bool pixelPerfect)
	{
		if (button == null)
		{
			return;
		}
		GameObject target = (button.tweenTarget != null) ? button.tweenTarget : button.gameObject;
		UISprite sprite = target.GetComponent<UISprite>();
		if (sprite != null)
		{
			sprite.spriteName = spriteName;
			if (pixelPerfect)
			{
				sprite.MakePixelPerfect();
			}
		}
	}

	// ------------------------------------------------------------------------------------------
	// Helpers.
	// ------------------------------------------------------------------------------------------

	/// <summary>An int column of a LevelData item row; 0 when it is not a number.</summary>
	private static int itemDataInt(int kind, int id, int column)
	{
		int value;
		int.TryParse(LevelData.ItemFullData[kind][id][column], out value);
		return value;
	}

	private static int[] readInts(string key, int[] defaultValue)
	{
		string text = PlayerPrefs.GetString(key, "");
		if (text.Length == 0)
		{
			return defaultValue;
		}
		int[] saved = parseInts(text);
		if (saved.Length < defaultValue.Length)
		{
			// Saved by an older version: the entries added since keep their defaults.
			int[] merged = (int[])defaultValue.Clone();
			Array.Copy(saved, merged, saved.Length);
			return merged;
		}
		return saved;
	}

	/// <summary>"1,2,3" to { 1, 2, 3 }; "" to an empty array.</summary>
	private static int[] parseInts(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return new int[0];
		}
		string[] parts = text.Split(',');
		int[] values = new int[parts.Length];
		for (int i = 0; i < parts.Length; i++)
		{
			int.TryParse(parts[i], out values[i]);
		}
		return values;
	}

	private static string joinInts(int[] values)
	{
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < values.Length; i++)
		{
			if (i > 0) sb.Append(',');
			sb.Append(values[i]);
		}
		return sb.ToString();
	}

	/// <summary>Three levels: entries by ',', rows by ';', tables by '|'.</summary>
	private static string joinInts3(int[][][] values)
	{
		StringBuilder sb = new StringBuilder();
		for (int k = 0; k < values.Length; k++)
		{
			if (k > 0) sb.Append('|');
			for (int i = 0; i < values[k].Length; i++)
			{
				if (i > 0) sb.Append(';');
				sb.Append(joinInts(values[k][i]));
			}
		}
		return sb.ToString();
	}

	/// <summary>Reads joinInts3's text; null when nothing was saved.</summary>
	private static int[][][] parseInts3(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return null;
		}
		string[] tables = text.Split('|');
		int[][][] values = new int[tables.Length][][];
		for (int k = 0; k < tables.Length; k++)
		{
			string[] rows = (tables[k].Length == 0) ? new string[0] : tables[k].Split(';');
			values[k] = new int[rows.Length][];
			for (int i = 0; i < rows.Length; i++)
			{
				values[k][i] = parseInts(rows[i]);
			}
		}
		return values;
	}
}
