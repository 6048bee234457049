/*
 * Drives the gun shop's main detail panel for the selected item: its name, attribute bars, skill
 * or description slot, price, action buttons, and the player's cash and coin labels. setLayout
 * reads the item's type, index and equipment ID from a GunShopItem, picks a layout number, and
 * shows or hides property slots and buttons for it. The button handlers change the item's status
 * in ConstInstance.StoreItemData, take the price, update the equipped index, then call setLayout
 * again so the panel shows the new status. While enabled, the panel listens to any enabled
 * offer-wall manager and refreshes the cash label when money changes.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GunShopMainInfo : MonoBehaviour
{
    public UILabel PropertyName;
    /// <summary>
    /// Eight attribute slots. Slots 0..5 take layout attributes, slot 6 also shows the character
    /// skill, and slot 7 shows the single description in layout 4.
    /// </summary>
    public GunShopProperty[] properties = new GunShopProperty[8];
    public UIButton[] buttons = new UIButton[2];
    public UILabel cashText;
    public UILabel coinText;
    private int currentCash;
    private int currentCoin;
    /// <summary>
    /// This array and attribute_max_value are indexed by the AttributeSprite integer value, so both
    /// must stay in the enum's order.
    /// </summary>
    private string[] attribute_sprite = new string[] { "property_damage", "property_accuracy", "property_firerate", "property_clip", "property_reload", "property_stable", "property_hp", "property_skill" };
    private float[] attribute_max_value = new float[] { 1000f, 100f, 200f, 120f, 100f, 100f, 500f, 1f };
    private string[] descript_sprite = new string[] { "info_flashbang" };
    private string skill_icon = "shop_skill_#_$";
    private string skill_info = "info_skill_#__$";
    /// <summary>
    /// Indices used by setButtonSprite: 0 buy, 1 try, 2 equip, 3 upgrade, 4 select.
    /// </summary>
    private string[] button_sprite = new string[] { "shop button_buy", "shop button_try", "shop button_equip", "shop button_upgrade", "shop button_select" };
    /// <summary>
    /// Attribute lists per layout number; layouts 0..3 index this array, and layout 4 uses the
    /// description slot instead.
    /// </summary>
    private AttributeSprite[][] layoutAttributes = new AttributeSprite[][] { new AttributeSprite[] { AttributeSprite.HP }, new AttributeSprite[] { AttributeSprite.DAMAGE, AttributeSprite.ACCURACY, AttributeSprite.FIRERATE, AttributeSprite.CLIP, AttributeSprite.RELOAD, AttributeSprite.STABLE }, new AttributeSprite[] { AttributeSprite.DAMAGE, AttributeSprite.FIRERATE, AttributeSprite.CLIP, AttributeSprite.RELOAD, AttributeSprite.STABLE }, new AttributeSprite[] { AttributeSprite.DAMAGE, AttributeSprite.FIRERATE } };
    private string[] moneyIconName = new string[] { "icon_cash_l", "icon_coin_l" };
    public UISprite moneyIcon;
    public UILabel moneyText;
    public GunShopLayout GunShopLayout = GunShopLayout.CHARACTER;
    public GunShopItemHandler gunShopItemHandler;
    public GunShopSubInfo gunShopSubInfo;
    public GunShopMain gunShopMain;
    private GunShopItem gunShopItem;
    private int tabIndex;
    private int itemIndex;
    private int equitmentID;
    private int itemStatus;
    private int moneyType;

    public virtual void Start()
    {
        this.updateCash();
        this.updateCoin();
    }

    public virtual void OnEnable()
    {
        // Each handler added here is removed in OnDisable under the same flag, so a disabled panel
        // gets no money events. Removal works because a new delegate for the same target and
        // method compares equal.
        if (ConstInstance.useDianJinOfferWall)
        {
            DianJinAndroidManager.getUpdateMoneyEvent += new System.Action(this.getUpdateMoneyEvent);
        }
        if (ConstInstance.useYijifenOfferWall)
        {
            YijifenAndroidManager.getUpdateMoneyEvent += new System.Action(this.getUpdateMoneyEvent);
        }
        if (ConstInstance.useTapJoy)
        {
            TapjoyAndroidManager.getUpdateMoneyEvent += new System.Action(this.getUpdateMoneyEvent);
        }
        if (ConstInstance.useTNKOfferWall)
        {
            TNKAndroidManager.getUpdateMoneyEvent += new System.Action(this.getUpdateMoneyEvent);
        }
        this.updateCash();
        this.updateCoin();
    }

    public virtual void OnDisable()
    {
        if (ConstInstance.useDianJinOfferWall)
        {
            DianJinAndroidManager.getUpdateMoneyEvent -= new System.Action(this.getUpdateMoneyEvent);
        }
        if (ConstInstance.useYijifenOfferWall)
        {
            YijifenAndroidManager.getUpdateMoneyEvent -= new System.Action(this.getUpdateMoneyEvent);
        }
        if (ConstInstance.useTapJoy)
        {
            TapjoyAndroidManager.getUpdateMoneyEvent -= new System.Action(this.getUpdateMoneyEvent);
        }
        if (ConstInstance.useTNKOfferWall)
        {
            TNKAndroidManager.getUpdateMoneyEvent -= new System.Action(this.getUpdateMoneyEvent);
        }
    }

    /// <summary>
    /// Offer-wall money updates only touch cash; coin is refreshed by OnEnable, updateCoin and
    /// purchases.
    /// </summary>
    public virtual void getUpdateMoneyEvent()
    {
        this.updateCash();
    }

    /// <summary>
    /// Must run before any button handler, because it caches tabIndex, itemIndex, equitmentID,
    /// itemStatus and moneyType, which those handlers read.
    /// </summary>
    public virtual void setLayout(GunShopItem _gunShopItem)
    {
        this.gunShopItem = _gunShopItem;
        this.tabIndex = this.gunShopItem.getItemType();
        this.itemIndex = this.gunShopItem.getItemIndex();
        this.equitmentID = this.gunShopItem.getEquitmentID();
        // Tab 3 always uses the CHARACTER layout value; other tabs ask LevelData per equipment ID.
        // The cast to int selects the switch case below.
        int num = (this.tabIndex != 3) ? (int) LevelData.getGunShopLayout(this.tabIndex, this.equitmentID) : (int) GunShopLayout.CHARACTER;
        this.itemStatus = this.gunShopItem.getItemStatus();
        this.moneyType = this.gunShopItem.getMoneyIconType();
        // Price icon and text show only when itemStatus is 0. moneyType 0 picks the cash icon, 1
        // the coin icon.
        this.moneyIcon.gameObject.SetActive(this.itemStatus == 0);
        this.moneyIcon.spriteName = this.moneyIconName[this.moneyType];
        this.moneyText.gameObject.SetActive(this.itemStatus == 0);
        // The price comes from the item's label text, and this label is parsed again for the
        // affordability check here and for the deduction in setItemStatus.
        this.moneyText.text = this.gunShopItem.moneyText.text;
        bool flag = false;
        if (this.itemStatus == 0)
        {
            if (this.moneyType == 0)
            {
                // Example: cash 300 and price "500" give flag false, so the price turns red and
                // the buy button is disabled.
                flag = ConstInstance.getPlayerCash() >= UnityBuiltins.parseInt(this.moneyText.text);
            }
            else
            {
                flag = ConstInstance.getPlayerCoin() >= UnityBuiltins.parseInt(this.moneyText.text);
            }
            this.moneyText.color = !flag ? Color.red : Color.white;
        }
        this.setPropertyName(this.tabIndex, this.equitmentID);
        switch (num)
        {
            case 0:
                for (int j = 0; j < this.properties.Length; j++)
                {
                    // The layout-0 list has one entry, so only slot 0 stays active here; slot 6
                    // may be turned back on below for a skill.
                    this.properties[j].gameObject.SetActive(j < this.layoutAttributes[num].Length);
                    if (j < this.layoutAttributes[num].Length)
                    {
                        this.setAttributeValue(j, this.layoutAttributes[num][j], false);
                    }
                }
                // A skill type of "-1" means no skill, and slot 6 stays hidden.
                string index = LevelData.ItemFullData[this.tabIndex][this.equitmentID][LevelData.CHARACTER_SKILL_TYPE];
                string level = LevelData.ItemFullData[this.tabIndex][this.equitmentID][LevelData.CHARACTER_SKILL_LEVEL];
                this.properties[6].gameObject.SetActive(index != "-1");
                if (index != "-1")
                {
                    this.properties[6].setSkillValue(this.getSkillIconName(index, level), this.getSkillInfoName(index, level));
                }
                // The first button is hidden when status is 2. At status 0 it shows buy; otherwise
                // this layout shows select.
                this.buttons[0].gameObject.SetActive(this.itemStatus != 2);
                this.setButtonSprite(0, (this.itemStatus != 0) ? 4 : 0);
                // Equal to itemStatus != 0 || flag: only an unaffordable item at status 0 disables
                // the button.
                this.buttons[0].isEnabled = ((this.itemStatus == 0) && flag) || (this.itemStatus != 0);
                this.buttons[1].gameObject.SetActive(false);
                break;

            case 1:
                for (int k = 0; k < this.properties.Length; k++)
                {
                    this.properties[k].gameObject.SetActive(k < this.layoutAttributes[num].Length);
                    if (k < this.layoutAttributes[num].Length)
                    {
                        // Layouts 1 and 2 pass usePlus true, so the bars also show the next
                        // upgrade step.
                        this.setAttributeValue(k, this.layoutAttributes[num][k], true);
                    }
                }
                this.buttons[0].gameObject.SetActive(this.itemStatus != 2);
                this.setButtonSprite(0, (this.itemStatus != 0) ? 2 : 0);
                this.buttons[0].isEnabled = ((this.itemStatus == 0) && flag) || (this.itemStatus != 0);
                this.buttons[1].gameObject.SetActive(true);
                // The second button shows try at status 0 and upgrade after that; OnClickButton2
                // branches on the same status.
                this.setButtonSprite(1, (this.itemStatus != 0) ? 3 : 1);
                break;

            case 2:
                for (int i = 0; i < this.properties.Length; i++)
                {
                    this.properties[i].gameObject.SetActive(i < this.layoutAttributes[num].Length);
                    if (i < this.layoutAttributes[num].Length)
                    {
                        this.setAttributeValue(i, this.layoutAttributes[num][i], true);
                    }
                }
                this.buttons[0].gameObject.SetActive(this.itemStatus != 2);
                this.setButtonSprite(0, (this.itemStatus != 0) ? 2 : 0);
                this.buttons[0].isEnabled = ((this.itemStatus == 0) && flag) || (this.itemStatus != 0);
                this.buttons[1].gameObject.SetActive(true);
                this.setButtonSprite(1, (this.itemStatus != 0) ? 3 : 1);
                break;

            case 3:
                for (int n = 0; n < this.properties.Length; n++)
                {
                    this.properties[n].gameObject.SetActive(n < this.layoutAttributes[num].Length);
                    if (n < this.layoutAttributes[num].Length)
                    {
                        this.setAttributeValue(n, this.layoutAttributes[num][n], false);
                    }
                }
                this.buttons[0].gameObject.SetActive(this.itemStatus != 2);
                this.setButtonSprite(0, (this.itemStatus != 0) ? 2 : 0);
                this.buttons[0].isEnabled = ((this.itemStatus == 0) && flag) || (this.itemStatus != 0);
                this.buttons[1].gameObject.SetActive(false);
                break;

            case 4:
                for (int m = 0; m < this.properties.Length; m++)
                {
                    // Only slot 7 stays visible, showing the single description sprite instead of
                    // attribute bars.
                    this.properties[m].gameObject.SetActive(m == 7);
                    if (m == 7)
                    {
                        this.properties[m].setDescription(this.descript_sprite[0]);
                    }
                }
                this.buttons[0].gameObject.SetActive(this.itemStatus != 2);
                this.setButtonSprite(0, (this.itemStatus != 0) ? 2 : 0);
                this.buttons[0].isEnabled = ((this.itemStatus == 0) && flag) || (this.itemStatus != 0);
                this.buttons[1].gameObject.SetActive(false);
                break;
        }
        // The sub-info panel appears only when the stored status for this item is non-zero, and it
        // is given the same GunShopItem.
        if (ConstInstance.StoreItemData[this.tabIndex][this.itemIndex][1] != 0)
        {
            this.gunShopSubInfo.gameObject.SetActive(true);
            this.gunShopSubInfo.setLayout(this.gunShopItem);
        }
        else
        {
            this.gunShopSubInfo.gameObject.SetActive(false);
        }
    }

    public virtual void setPropertyName(int typeIndex, int _equitmentID)
    {
        this.PropertyName.text = LevelData.ItemFullData[typeIndex][_equitmentID][LevelData.ITEM_ITEM_NAME];
    }

    /// <summary>
    /// Reads the attribute's base value from ItemFullData. With usePlus, it also reads an increment
    /// from a later column, offset by the item's stored upgrade level. Both strings are parsed to
    /// floats and passed to the property slot with the attribute's max value.
    /// </summary>
    public virtual void setAttributeValue(int index, AttributeSprite attributeType, bool usePlus)
    {
        string upgradeCost = null;
        // Without usePlus the increment stays "0", so the slot shows no upgrade step.
        string plus = "0";
        switch (((attributeType)))
        {
            case AttributeSprite.DAMAGE:
                {
                    upgradeCost = LevelData.ItemFullData[this.tabIndex][this.equitmentID][LevelData.ATTRIBUTE_DAMAGE1];
                    if (usePlus)
                    {
                        // Example: a stored damage level of 2 reads the column two past
                        // ATTRIBUTE_DAMAGE1.
                        plus = LevelData.ItemFullData[this.tabIndex][this.equitmentID][LevelData.ATTRIBUTE_DAMAGE1 + ConstInstance.getStoreItemDataDamage(this.tabIndex, this.itemIndex)];
                    }
                    break;
                }

            case AttributeSprite.ACCURACY:
                {
                    upgradeCost = LevelData.ItemFullData[this.tabIndex][this.equitmentID][LevelData.ATTRIBUTE_ACCURACY];
                    if (usePlus)
                    {
                        // Accuracy and HP have no per-level columns and use a fixed 0.1 increment.
                        plus = "0.1";
                    }
                    break;
                }

            case AttributeSprite.FIRERATE:
                {
                    upgradeCost = LevelData.ItemFullData[this.tabIndex][this.equitmentID][LevelData.ATTRIBUTE_FIRERATE1];
                    if (usePlus)
                    {
                        plus = LevelData.ItemFullData[this.tabIndex][this.equitmentID][LevelData.ATTRIBUTE_FIRERATE1 + ConstInstance.getStoreItemDataLoad(this.tabIndex, this.itemIndex)];
                    }
                    break;
                }

            case AttributeSprite.CLIP:
                {
                    upgradeCost = LevelData.ItemFullData[this.tabIndex][this.equitmentID][LevelData.ATTRIBUTE_CLIP1];
                    if (usePlus)
                    {
                        plus = LevelData.ItemFullData[this.tabIndex][this.equitmentID][LevelData.ATTRIBUTE_CLIP1 + ConstInstance.getStoreItemDataMagazineCount(this.tabIndex, this.itemIndex)];
                    }
                    break;
                }

            case AttributeSprite.RELOAD:
                {
                    upgradeCost = LevelData.ItemFullData[this.tabIndex][this.equitmentID][LevelData.ATTRIBUTE_RELOAD1];
                    if (usePlus)
                    {
                        plus = LevelData.ItemFullData[this.tabIndex][this.equitmentID][LevelData.ATTRIBUTE_RELOAD1 + ConstInstance.getStoreItemDataReload(this.tabIndex, this.itemIndex)];
                    }
                    break;
                }

            case AttributeSprite.STABLE:
                {
                    upgradeCost = LevelData.ItemFullData[this.tabIndex][this.equitmentID][LevelData.ATTRIBUTE_STABLE1];
                    if (usePlus)
                    {
                        plus = LevelData.ItemFullData[this.tabIndex][this.equitmentID][LevelData.ATTRIBUTE_STABLE1 + ConstInstance.getStoreItemDataRecoil(this.tabIndex, this.itemIndex)];
                    }
                    break;
                }

            case AttributeSprite.HP:
                {
                    upgradeCost = LevelData.ItemFullData[this.tabIndex][this.equitmentID][LevelData.CHARACTER_HP];
                    if (usePlus)
                    {
                        plus = "0.1";
                    }
                    break;
                }
        }

        this.properties[index].value_Max = this.attribute_max_value[((int) attributeType)];
        this.properties[index].setAttributeValue(this.attribute_sprite[((int) attributeType)], UnityBuiltins.parseFloat(upgradeCost), UnityBuiltins.parseFloat(plus));
    }

    /// <summary>
    /// Replaces "#" with skill index + 1 and "$" with level + 1; index "2" and level "0" give
    /// "shop_skill_3_1".
    /// </summary>
    public virtual string getSkillIconName(string index, string level)
    {
        string url = this.skill_icon.Replace("#", string.Empty + ((UnityBuiltins.parseInt(index) + 1)));
        url = url.Replace("$", string.Empty + ((UnityBuiltins.parseInt(level) + 1)));
        return url;
    }

    /// <summary>
    /// Same substitution on the info pattern; index "2" and level "0" give "info_skill_3__1".
    /// </summary>
    public virtual string getSkillInfoName(string index, string level)
    {
        string url = this.skill_info.Replace("#", string.Empty + ((UnityBuiltins.parseInt(index) + 1)));
        url = url.Replace("$", string.Empty + ((UnityBuiltins.parseInt(level) + 1)));
        return url;
    }

    public virtual void setButtonSprite(int index, int spriteIndex)
    {
        // The sprite is changed on the button's tween target, the object whose UISprite the button
        // renders.
        UISprite component = (UISprite) this.buttons[index].tweenTarget.GetComponent(typeof(UISprite));
        component.spriteName = this.button_sprite[spriteIndex];
    }

    /// <summary>
    /// Status 0 buys the item and status 1 equips it. In every case the handler list and this panel
    /// are then refreshed, and the character plays its victory animation if a controller is set.
    /// </summary>
    public virtual void OnClickButton1(GameObject gameObject)
    {
        if (this.itemStatus == 0)
        {
            ConstInstance.PlaySound(3);
            if (Debug.isDebugBuild)
            {
                Debug.Log("GameShopMainInfo OnClickButton Buy");
            }
            this.setItemStatus(1, false);
        }
        else if (this.itemStatus == 1)
        {
            ConstInstance.PlaySound(4);
            if (Debug.isDebugBuild)
            {
                Debug.Log("GameShopMainInfo OnClickButton EQUIP(SELECT)");
            }
            this.setItemStatus(2, false);
        }
        // The third argument is true here, as in doEquip.
        this.gunShopItemHandler.setItemProperty(this.tabIndex, this.itemIndex, true);
        this.setLayout(this.gunShopItem);
        if (this.gunShopItemHandler.characterCtlScript)
        {
            this.StartCoroutine(this.gunShopItemHandler.characterCtlScript.setAnimatoriVictory());
        }
    }

    public virtual void updateMainLayout()
    {
        this.setLayout(this.gunShopItem);
    }

    /// <summary>
    /// Writes the new status into slot 1 of the item's StoreItemData entry. Returns true on every
    /// path.
    /// </summary>
    public virtual bool setItemStatus(int status, bool useMoney)
    {
        ConstInstance.StoreItemData[this.tabIndex][this.itemIndex][1] = status;
        if (status == 1)
        {
            if (this.moneyType == 0)
            {
                // The price is parsed from the displayed price text, so it must still hold the
                // value set by setLayout.
                ConstInstance.updatePlayerCash(-UnityBuiltins.parseInt(this.moneyText.text));
                this.updateCash();
            }
            else
            {
                ConstInstance.updatePlayerCoin(-UnityBuiltins.parseInt(this.moneyText.text));
                this.updateCoin();
            }
            if ((this.tabIndex == 0) || (this.tabIndex == 1))
            {
                // Only tabs 0 and 1 store the sub-item bonus in slot 2 when the item is bought.
                ConstInstance.StoreItemData[this.tabIndex][this.itemIndex][2] = UnityBuiltins.parseInt(LevelData.ItemFullData[this.tabIndex][this.equitmentID][LevelData.ITEM_SUBITEM_BONUS]);
            }
            // After payment the status is written again as 2, so a bought item ends equipped, and
            // setLayout then hides the first button.
            ConstInstance.StoreItemData[this.tabIndex][this.itemIndex][1] = 2;
            this.doEquip();
            ConstInstance.setGunRemindData(this.tabIndex, this.itemIndex, 2);
            ConstInstance.setAllNewGunRemindData();
        }
        else if (status == 2)
        {
            this.doEquip();
        }
        return true;
    }

    /// <summary>
    /// Reads the currently equipped index for this tab. When it is not -1, the previous item is set
    /// back to status 1, its handler entry is refreshed, and this item becomes the equipped index.
    /// </summary>
    public virtual void doEquip()
    {
        int index = ConstInstance.playerInfo.EquipmentIndex[this.tabIndex];
        if (Debug.isDebugBuild)
        {
            Debug.Log("doEquip() preEquip Index =" + index);
        }
        if (index != -1)
        {
            ConstInstance.StoreItemData[this.tabIndex][index][1] = 1;
            this.gunShopItemHandler.setItemProperty(this.tabIndex, index, true);
            ConstInstance.playerInfo.EquipmentIndex[this.tabIndex] = this.itemIndex;
        }
    }

    public virtual int findItemIndex()
    {
        return 0;
    }

    /// <summary>
    /// The second button is active only in layouts 1 and 2. At status 0 it starts a try in the
    /// training level; otherwise it opens the upgrade page for this item.
    /// </summary>
    public virtual void OnClickButton2(GameObject gameObject)
    {
        ConstInstance.PlaySound(0);
        if (this.itemStatus == 0)
        {
            if (Debug.isDebugBuild)
            {
                Debug.Log("GameShopMainInfo OnClickButton TRY");
            }
            // The tab and the two current item indices are stored in ConstInstance before loading,
            // and openTrainingfromStore is set to true.
            ConstInstance.GunShopTryTabIndex = this.gunShopItemHandler.getTabIndex();
            int[] numArray = this.gunShopItemHandler.getCurrentItemIndex();
            ConstInstance.GunShopTryItemIndex[0] = numArray[0];
            ConstInstance.GunShopTryItemIndex[1] = numArray[1];
            ConstInstance.openTrainingfromStore = true;
            ConstInstance.instance.levelLoadFade.FadeAndLoadLevel(LevelResourceLoader.getLevelName(0, 0));
        }
        else
        {
            if (Debug.isDebugBuild)
            {
                Debug.Log("GameShopMainInfo OnClickButton UPGRADE - itemStatus :" + this.itemStatus);
            }
            this.gunShopMain.openWeaponPage(this.tabIndex, this.itemIndex, this.equitmentID);
        }
    }

    public virtual void OnClickBuyAmmo(GameObject gameObject)
    {
        if (Debug.isDebugBuild)
        {
            Debug.Log("GameShopSubInfo OnClickBuyAmmo");
        }
        // The ammo cost is read again for the check and for the charge, and nothing is bought or
        // charged if cash is lower.
        if (ConstInstance.getPlayerCash() >= this.gunShopSubInfo.getAmmoCost())
        {
            ConstInstance.PlaySound(5);
            this.gunShopSubInfo.doBuyAmmo();
            ConstInstance.setPlayerCash(-this.gunShopSubInfo.getAmmoCost());
            this.updateCash();
        }
    }

    public virtual void OnClickAddCash(GameObject gameObject)
    {
        ConstInstance.PlaySound(0);
        if (Debug.isDebugBuild)
        {
            Debug.Log("GameShopMainInfo OnClickAddCash");
        }
        this.updateCash();
    }

    /// <summary>
    /// Compares the number shown before the refresh with the player's current cash, and tells the
    /// item handler only when they differ. Example: label "500" and cash 300 set the text to "300"
    /// and call updateMoneyStatus. A balance of zero is shown in red.
    /// </summary>
    public virtual void updateCash()
    {
        int num = UnityBuiltins.parseInt(this.cashText.text);
        this.currentCash = ConstInstance.getPlayerCash();
        this.cashText.text = string.Empty + this.currentCash;
        this.cashText.color = (this.currentCash != 0) ? Color.white : Color.red;
        if (num != this.currentCash)
        {
            this.gunShopItemHandler.updateMoneyStatus();
        }
    }

    public virtual void OnClickAddCoin(GameObject gameObject)
    {
        ConstInstance.PlaySound(0);
        if (Debug.isDebugBuild)
        {
            Debug.Log("GameShopMainInfo OnClickAddCoin");
        }
        this.updateCoin();
    }

    /// <summary>
    /// Works like updateCash for coins: the old label value is parsed, the label is replaced, zero
    /// turns red, and the handler is told only on a change.
    /// </summary>
    public virtual void updateCoin()
    {
        int num = UnityBuiltins.parseInt(this.coinText.text);
        this.currentCoin = ConstInstance.getPlayerCoin();
        this.coinText.text = string.Empty + this.currentCoin;
        this.coinText.color = (this.currentCoin != 0) ? Color.white : Color.red;
        if (num != this.currentCoin)
        {
            this.gunShopItemHandler.updateMoneyStatus();
        }
    }
}
