/*
 * Shows one weapon upgrade at a time. For the selected tab it reads stat values and prices from
 * LevelData.ItemFullData and the bought level from ConstInstance, fills one of two property
 * panels, and enables the upgrade button only when the player can pay. OnClickItem maps button
 * names to tab types and calls setLayout, which runs setAttributeValue and then prices the upgrade
 * from the text it wrote into moneyText. OnClickUpgrade records the new level, charges that same
 * price and calls setTabs on the tab handler again. While the object is enabled, the cash label
 * follows offer-wall money events.
 */
using UnityEngine;
using System.Globalization;

[System.Serializable]
public class UpgradeInfo : MonoBehaviour {
	public UILabel PropertyName;
	
	/// <summary>
	/// Two panels. layoutType picks one of them for each tab type, and setLayout hides both before
	/// showing the chosen one.
	/// </summary>
	public UpgradeProperty[] properties = new UpgradeProperty[2];
	
	public UILabel moneyText;
	
	public GameObject maxLevelText;
	public UIButton upgradeButton;
	public UpgradeTabHandler upgradeTabHandler;
	
	public WeaponCtl weaponCtlScript;
	public GunShopMain gunShopMain;
	
	public UILabel cashText;
	public UILabel coinText;
	
	private int currentCash;
	private int currentCoin;
	
	/// <summary>
	/// layoutType, attribute_max_value and attribute_sprite each have seven entries and are indexed
	/// by the integer value of the tab type, so their order must follow GunUpgradeTabType. The last
	/// two tabs use a text panel with a maximum of 1.
	/// </summary>
	private UpgradePropertyType[] layoutType = new UpgradePropertyType[] {
			UpgradePropertyType.Attribute, UpgradePropertyType.Attribute, UpgradePropertyType.Attribute, UpgradePropertyType.Attribute,
			UpgradePropertyType.Attribute, UpgradePropertyType.Text, UpgradePropertyType.Text};
		
	private float[] attribute_max_value = new float[] {1000f, 120f, 100f, 100f, 200f, 1f, 1f};
	private string[] attribute_sprite = new string[] {
		"property_damage",
		"property_clip",
		"property_stable",
		"property_reload",
		"property_firerate",
		"upgrade_font_scope",
		"upgrade_font_grenade"
	};
		
	private GunUpgradeTabType upgrateType = GunUpgradeTabType.DAMAGE;
	
	/// <summary>
	/// Bought level of the current tab. setAttributeValue sets it and OnClickUpgrade reads it to
	/// compute the next level.
	/// </summary>
	private int upgrade_level;
	
	private int tabIndex;
	private int itemIndex;
	private int equitmentID;
	
    // Use this for initialization
    public void Start () {
    	updateCash();
		updateCoin();
    }
    
    public void OnEnable () {
    	// Each subscription here has a matching unsubscription in OnDisable under the same flag,
    	// so the handler does not stay attached to the static events while the object is disabled.
    	if(ConstInstance.useDianJinOfferWall) DianJinAndroidManager.getUpdateMoneyEvent += getUpdateMoneyEvent;
	 	if(ConstInstance.useYijifenOfferWall) YijifenAndroidManager.getUpdateMoneyEvent += getUpdateMoneyEvent;
		if(ConstInstance.useTapJoy){
			TapjoyAndroidManager.getUpdateMoneyEvent += getUpdateMoneyEvent;
		}
		 if(ConstInstance.useTNKOfferWall) TNKAndroidManager.getUpdateMoneyEvent += getUpdateMoneyEvent;
	 	
    	updateCash();
		updateCoin();
    }
    
    public void OnDisable () {
    	if(ConstInstance.useDianJinOfferWall) DianJinAndroidManager.getUpdateMoneyEvent -= getUpdateMoneyEvent;
	 	if(ConstInstance.useYijifenOfferWall) YijifenAndroidManager.getUpdateMoneyEvent -= getUpdateMoneyEvent;
		if(ConstInstance.useTapJoy){
			TapjoyAndroidManager.getUpdateMoneyEvent -= getUpdateMoneyEvent;
		}
		 if(ConstInstance.useTNKOfferWall) TNKAndroidManager.getUpdateMoneyEvent -= getUpdateMoneyEvent;
		// Upgrades bought on the panel are saved whenever it is disabled.
		ConstInstance.storeData(StoreDataType.PlayerInfo, true);
		ConstInstance.storeData(StoreDataType.Equipments, true);
		ConstInstance.writeFile();
    }
    
    /// <summary>
    /// Offer-wall money updates refresh only the cash label.
    /// </summary>
    public void getUpdateMoneyEvent() {
		updateCash();
	}
    
    public void SetWenponData(int _tabIndex, int _itemIndex, int _equitmentID) {
    	tabIndex = _tabIndex;
		itemIndex = _itemIndex;
		equitmentID = _equitmentID;
    	// The last argument is true here and false after a purchase in OnClickUpgrade.
    	upgradeTabHandler.setTabs(tabIndex, itemIndex, equitmentID, true);
    }
    
    public void setLayout(GunUpgradeTabType attributeType) {
    	upgrateType = attributeType;
		setPropertyName();
		
		properties[0].gameObject.SetActive(false);
		properties[1].gameObject.SetActive(false);
		
		// Must run first, because it writes the price into moneyText that the affordability check
		// below parses.
		bool isMax = setAttributeValue();
		if(isMax) {
			moneyText.transform.parent.gameObject.SetActive(false);
			// A scope that is already bought stays clickable, so OnClickUpgrade can toggle it
			// between equipped and removed.
			if(upgrateType == GunUpgradeTabType.SCOPE) {
				maxLevelText.SetActive(false);
				upgradeButton.isEnabled = true;
			}
			else {
				maxLevelText.SetActive(true);
				upgradeButton.isEnabled = false;
			}
		}
		else {
			maxLevelText.SetActive(false);
			moneyText.transform.parent.gameObject.SetActive(true);
			
			// Example: with cash 500 and a price of 800, the price turns red and the button is
			// disabled.
			bool sufficient = ConstInstance.getPlayerCash() >= int.Parse(moneyText.text);
			moneyText.color = sufficient ? Color.white : Color.red;
			upgradeButton.isEnabled = sufficient;
			
			UISprite _btnSprite;
			_btnSprite = upgradeButton.tweenTarget.GetComponent<UISprite>();
			// Reset here because the scope branch may have left the equip or remove sprite on this
			// shared button.
			_btnSprite.spriteName = "shop button_upgrade";
		}
    }
    
    public void setPropertyName() {
    	PropertyName.text = LevelData.ItemFullData[tabIndex][equitmentID][LevelData.ITEM_ITEM_NAME];
    }
    
    public bool setAttributeValue() {
    	// These defaults are parsed for any value a tab does not set, such as all three values for
    	// the scope and grenade tabs.
    	string base_value = "0.1";
    	string plus_value = "0.1";
    	string plus2_value = "0.1";
    	bool is_max = false;
    	
	
    	// For the stat tabs, column base + level holds the value at each level, and the next
    	// column holds the value after one more upgrade. Example, damage at level 1: base is
    	// ATTRIBUTE_DAMAGE1, plus is ATTRIBUTE_DAMAGE1 + 1, plus2 is ATTRIBUTE_DAMAGE1 + 2 and the
    	// price is ATTRIBUTE_DAMAGE1_COST + 1.
    	switch(upgrateType) {
	        case GunUpgradeTabType.DAMAGE:
	        	base_value = LevelData.ItemFullData[tabIndex][equitmentID][LevelData.ATTRIBUTE_DAMAGE1];
	        	upgrade_level = ConstInstance.getStoreItemDataDamage(tabIndex, itemIndex);
	        	// Damage has three upgrade levels; each of the other stat tabs is maxed at level
	        	// 1.
	        	is_max = upgrade_level == 3;
	        	if(upgrade_level > 0) plus_value = LevelData.ItemFullData[tabIndex][equitmentID][LevelData.ATTRIBUTE_DAMAGE1 + upgrade_level];
	        	if(!is_max) {
	        		plus2_value = LevelData.ItemFullData[tabIndex][equitmentID][LevelData.ATTRIBUTE_DAMAGE1 + upgrade_level + 1];
	        		moneyText.text = LevelData.ItemFullData[tabIndex][equitmentID][LevelData.ATTRIBUTE_DAMAGE1_COST + upgrade_level];
	        	}
	        	// Passing no module slot reapplies the weapon model's recorded module levels.
	        	weaponCtlScript.upgradeWeaponEmpty(false);
	            break;
	        case GunUpgradeTabType.MAGAZINE:
	        	base_value = LevelData.ItemFullData[tabIndex][equitmentID][LevelData.ATTRIBUTE_CLIP1];
	        	upgrade_level = ConstInstance.getStoreItemDataMagazineCount(tabIndex, itemIndex);
	        	is_max = upgrade_level == 1;
	        	if(upgrade_level > 0) plus_value = LevelData.ItemFullData[tabIndex][equitmentID][LevelData.ATTRIBUTE_CLIP1 + upgrade_level];
	        	if(!is_max) {
	        		plus2_value = LevelData.ItemFullData[tabIndex][equitmentID][LevelData.ATTRIBUTE_CLIP1 + upgrade_level + 1];
					moneyText.text = LevelData.ItemFullData[tabIndex][equitmentID][LevelData.ATTRIBUTE_CLIP1_COST];
					// Sets the magazine module on the model without recording it in WeaponCtl.
					weaponCtlScript.upgradeWeaponMagazine(2, false);
	        	}
	            break;
	        case GunUpgradeTabType.MUFFLER:
	        	base_value = LevelData.ItemFullData[tabIndex][equitmentID][LevelData.ATTRIBUTE_STABLE1];
	        	upgrade_level = ConstInstance.getStoreItemDataRecoil(tabIndex, itemIndex);
	        	is_max = upgrade_level == 1;
	        	if(upgrade_level > 0) plus_value = LevelData.ItemFullData[tabIndex][equitmentID][LevelData.ATTRIBUTE_STABLE1 + upgrade_level];
	        	if(!is_max) {
	        		plus2_value = LevelData.ItemFullData[tabIndex][equitmentID][LevelData.ATTRIBUTE_STABLE1 + upgrade_level + 1];
	        		moneyText.text = LevelData.ItemFullData[tabIndex][equitmentID][LevelData.ATTRIBUTE_STABLE1_COST];
	        		weaponCtlScript.upgradeWeaponMuffier(2, false);
	        	}
	            break;
	        case GunUpgradeTabType.RELOAD:
	        	base_value = LevelData.ItemFullData[tabIndex][equitmentID][LevelData.ATTRIBUTE_RELOAD1];
	        	upgrade_level = ConstInstance.getStoreItemDataReload(tabIndex, itemIndex);
	        	is_max = upgrade_level == 1;
	        	if(upgrade_level > 0) plus_value = LevelData.ItemFullData[tabIndex][equitmentID][LevelData.ATTRIBUTE_RELOAD1 + upgrade_level];
	        	if(!is_max) {
	        		plus2_value = LevelData.ItemFullData[tabIndex][equitmentID][LevelData.ATTRIBUTE_RELOAD1 + upgrade_level + 1];
	        		moneyText.text = LevelData.ItemFullData[tabIndex][equitmentID][LevelData.ATTRIBUTE_RELOAD1_COST];
	        	}
	        	weaponCtlScript.upgradeWeaponEmpty(false);
	            break;
	        case GunUpgradeTabType.LOAD:
	        	base_value = LevelData.ItemFullData[tabIndex][equitmentID][LevelData.ATTRIBUTE_FIRERATE1];
	        	upgrade_level = ConstInstance.getStoreItemDataLoad(tabIndex, itemIndex);
	        	is_max = upgrade_level == 1;
	        	if(upgrade_level > 0) plus_value = LevelData.ItemFullData[tabIndex][equitmentID][LevelData.ATTRIBUTE_FIRERATE1 + upgrade_level];
	        	if(!is_max) {
	        		plus2_value = LevelData.ItemFullData[tabIndex][equitmentID][LevelData.ATTRIBUTE_FIRERATE1 + upgrade_level + 1];
		        	moneyText.text = LevelData.ItemFullData[tabIndex][equitmentID][LevelData.ATTRIBUTE_FIRERATE1_COST];
	        	}
	        	weaponCtlScript.upgradeWeaponEmpty(false);
	            break;
	        case GunUpgradeTabType.SCOPE:
	        	upgrade_level = ConstInstance.getStoreItemDataSinperState(tabIndex, itemIndex);
	        	// Any nonzero scope state counts as bought; state 1 shows the equip sprite and any
	        	// other value the remove sprite.
	        	is_max = upgrade_level != 0;
	        	if(!is_max) {
	        		moneyText.text = LevelData.ItemFullData[tabIndex][equitmentID][LevelData.ATTRIBUTE_SNIPER_COST];
	        		weaponCtlScript.upgradeWeaponScope(2, false);
	        	}
	        	else {
	        		UISprite _btnSprite;
					_btnSprite = upgradeButton.tweenTarget.GetComponent<UISprite>();
					_btnSprite.spriteName = upgrade_level == 1 ? "shop button_equip" : "shop button_remove";
	        	}
	        	break;
	        case GunUpgradeTabType.GRENADE:
	        	upgrade_level = ConstInstance.getStoreItemDataGrenade(tabIndex, itemIndex);
	        	is_max = upgrade_level == 1;
	        	if(!is_max) {
	        		moneyText.text = LevelData.ItemFullData[tabIndex][equitmentID][LevelData.ATTRIBUTE_GRENADE_COST];
	        		weaponCtlScript.upgradeWeaponGrenade(2, false);
	        	}
	            break;
            default:
	            break;
	    }
	    
	    // The tab's panel is shown and given its maximum before setProperty. The values are parsed
	    // with the invariant culture, so a decimal point in the table parses the same under every
	    // device locale.
	    properties[(int)layoutType[(int)upgrateType]].gameObject.SetActive(true);
	    properties[(int)layoutType[(int)upgrateType]].value_Max = attribute_max_value[(int)upgrateType];
    	if(Debug.isDebugBuild) Debug.Log("upgrateType=" + upgrateType + ",base_value=" + base_value + ",plus_value=" + plus_value + ",plus2_value=" + plus2_value);
    	properties[(int)layoutType[(int)upgrateType]].setProperty(attribute_sprite[(int)upgrateType], float.Parse(base_value, CultureInfo.InvariantCulture), float.Parse(plus_value, CultureInfo.InvariantCulture), float.Parse(plus2_value, CultureInfo.InvariantCulture));
    	
    	return is_max;
    }
    
    public void OnClickUpgrade(GameObject gameObject) {
    	ConstInstance.PlaySound(0);
    	if(Debug.isDebugBuild) Debug.Log("UpgradeInfo OnClickUpgrade");
    	// Stays true for every purchase; only a scope toggle clears it, so a toggle charges no
    	// cash.
    	bool upgrade_notify = true;
    	switch(upgrateType) {
	        case GunUpgradeTabType.DAMAGE:
	        	// Damage, reload and load store the next level, while magazine, muffler, scope and
	        	// grenade store 2.
	        	ConstInstance.setStoreItemDataDamage(tabIndex, itemIndex, upgrade_level + 1);
	        	break;
	        case GunUpgradeTabType.MAGAZINE:
	        	ConstInstance.setStoreItemDataMagazineCount(tabIndex, itemIndex, 2);
	        	weaponCtlScript.upgradeWeaponMagazine(2, true);
	            break;
	        case GunUpgradeTabType.MUFFLER:
	        	ConstInstance.setStoreItemDataRecoil(tabIndex, itemIndex, 2);
	        	weaponCtlScript.upgradeWeaponMuffier(2, true);
	            break;
	        case GunUpgradeTabType.RELOAD:
	        	ConstInstance.setStoreItemDataReload(tabIndex, itemIndex, upgrade_level + 1);
	            break;
	        case GunUpgradeTabType.LOAD:
	        	ConstInstance.setStoreItemDataLoad(tabIndex, itemIndex, upgrade_level + 1);
	            break;
	        case GunUpgradeTabType.SCOPE:
	        	int next_level;
	        	int from_level = ConstInstance.getStoreItemDataSinperState(tabIndex, itemIndex);
	        	// An owned scope toggles between 1 and 2, and only 2 maps to module level 1 in
	        	// WeaponCtl.upgradeWeapon.
	        	if(from_level != 0) {
	        		next_level = from_level == 1 ? 2 : 1;
	        		ConstInstance.setStoreItemDataSinper(tabIndex, itemIndex, next_level);
	        		weaponCtlScript.upgradeWeaponScope(next_level, true);
					UISprite _btnSprite;
					_btnSprite = upgradeButton.tweenTarget.GetComponent<UISprite>();
					_btnSprite.spriteName = next_level == 1 ? "shop button_equip" : "shop button_remove";
					upgrade_notify = false;	
	        	} else {
	            	ConstInstance.setStoreItemDataSinper(tabIndex, itemIndex, 2);
	            	weaponCtlScript.upgradeWeaponScope(2, true);
	        	}
	            break;
	        case GunUpgradeTabType.GRENADE:
	        	ConstInstance.setStoreItemDataGrenade(tabIndex, itemIndex, 2);
	        	weaponCtlScript.upgradeWeaponGrenade(2, true);
	            break;
            default:
	            break;
	    }
	    
	    if(upgrade_notify) {
	    	// Charges the price last written into moneyText by setLayout, so it relies on
	    	// setLayout having run for the same tab.
	    	ConstInstance.updatePlayerCash(-int.Parse(moneyText.text));
	    	updateCash();
		    upgradeTabHandler.setTabs(tabIndex, itemIndex, equitmentID, false);
	    }
	}
    
    public void OnClickItem(GameObject gameObject) {
    	if(Debug.isDebugBuild) Debug.Log("UpgradeInfo OnClickItem = " + gameObject.name);
    	
    	// The clicked GameObject's name selects the tab, so renaming Button1 to Button7 in the
    	// scene breaks the mapping; any other name is ignored.
    	switch (gameObject.name) {
	        case "Button1":
	            setLayout(GunUpgradeTabType.DAMAGE);
	            break;
	        case "Button2":
	        	setLayout(GunUpgradeTabType.MAGAZINE);
	        	break;
	        case "Button3":
	        	setLayout(GunUpgradeTabType.MUFFLER);
	        	break;
	        case "Button4":
	        	setLayout(GunUpgradeTabType.RELOAD);
	        	break;
	        case "Button5":
	        	setLayout(GunUpgradeTabType.LOAD);
	        	break;
	        case "Button6":
	        	setLayout(GunUpgradeTabType.SCOPE);
	        	break;
	        case "Button7":
	        	setLayout(GunUpgradeTabType.GRENADE);
	        	break;
            default:
	            break;
	    }
    }
    
    /// <summary>
    /// Only plays a sound and logs; no store is opened from here.
    /// </summary>
    public void OnClickAddCash(GameObject gameObject) {
   		ConstInstance.PlaySound(0);
    	if(Debug.isDebugBuild) Debug.Log("UpgradeInfo OnClickAddCash");
    }
    
    public void OnClickAddCoin(GameObject gameObject) {
    	ConstInstance.PlaySound(0);
    	if(Debug.isDebugBuild) Debug.Log("UpgradeInfo OnClickAddCoin");
    }
    
	public void updateCash() {
		currentCash = ConstInstance.getPlayerCash();
		cashText.text = "" + currentCash;
		// A zero balance is shown in red.
		cashText.color = currentCash != 0 ? Color.white : Color.red;
	}

	public void updateCoin() {
		currentCoin = ConstInstance.getPlayerCoin();
		coinText.text = "" + currentCoin;
		coinText.color = currentCoin != 0 ? Color.white : Color.red;
	}
}
