/*
 * Drives the row of upgrade category tabs for one weapon. setTabs pulls each category's maximum
 * and current level from ConstInstance and LevelData and, on init, shows only tabs whose maximum
 * is above zero, centers the table and selects a tab. The selected tab is then handed to
 * upgradeInfo. OnClick recolours the active tabs and records the chosen index, and setTabSprite
 * also sets a star sprite for that tab's current level. initTabs runs from Awake and caches each
 * tab's UISprite children, so later recolouring reuses them without searching again.
 */
using UnityScript.Lang;

[System.Serializable]
public class UpgradeTabHandler : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject[] Tabs;
    public UITable uiTable;
    public int TableWidth = 624;
    public UnityEngine.Color OnFocusColor = UnityEngine.Color.white;
    public UnityEngine.Color OnNormalColor = UnityEngine.Color.gray;
    public int TabWidth;
    /// <summary>
    /// One slot per tab in Tabs order: damage, magazine count, recoil, reload, load, Sinper and
    /// grenade, matching the getters used in checkWeaponUpgradeValue.
    /// </summary>
    public int[] max_level = new int[] { 1, 0, 1, 0, 0, 0, 0 };
    public int[] current_level = new int[] { 1, 0, 1, 0, 0, 0, 0 };
    public UpgradeInfo upgradeInfo;
    /// <summary>
    /// Each entry is the Component array of one tab's UISprite children, added by initTabs in the
    /// same order as Tabs.
    /// </summary>
    private Array TabSprite = new Array();
    /// <summary>
    /// A value of -1 means no tab is selected.
    /// </summary>
    private int tabIndex = -1;
    private int itemType;
    private int itemIndex;
    private string[] upgradeStarSprite = new string[] { "upgrade_star_0", "upgrade_star_1", "upgrade_star_2", "upgrade_star_3" };
    private bool isCanPlaySound;

    public virtual void Awake()
    {
        initTabs();
    }

    public virtual void Start()
    {

    }

    public virtual void checkWeaponUpgradeValue(int type, int index, int equitmentID)
    {
        if (UnityEngine.Debug.isDebugBuild) UnityEngine.Debug.Log("UpgradeTabHandler checkWeaponUpgradeValue");

        if (UnityEngine.Debug.isDebugBuild) UnityEngine.Debug.Log("type=" + type + ",index=" + index + ",equitmentID=" + equitmentID);

        if (UnityEngine.Debug.isDebugBuild) UnityEngine.Debug.Log("1=" + ConstInstance.getStoreItemDataDamage(type, index));
        if (UnityEngine.Debug.isDebugBuild) UnityEngine.Debug.Log("2=" + ConstInstance.getStoreItemDataMagazineCount(type, index));
        if (UnityEngine.Debug.isDebugBuild) UnityEngine.Debug.Log("3=" + ConstInstance.getStoreItemDataRecoil(type, index));
        if (UnityEngine.Debug.isDebugBuild) UnityEngine.Debug.Log("4=" + ConstInstance.getStoreItemDataReload(type, index));
        if (UnityEngine.Debug.isDebugBuild) UnityEngine.Debug.Log("5=" + ConstInstance.getStoreItemDataLoad(type, index));
        if (UnityEngine.Debug.isDebugBuild) UnityEngine.Debug.Log("6=" + ConstInstance.getStoreItemDataSinper(type, index));
        if (UnityEngine.Debug.isDebugBuild) UnityEngine.Debug.Log("7=" + ConstInstance.getStoreItemDataGrenade(type, index));

        // Probes damage levels 1 to 3 and stops at the first one LevelData reports as -1, so the
        // maximum is the count of defined levels. If levels 1 and 2 exist and 3 returns -1, the
        // loop ends at i = 3 and max_level[0] is 2; if all three exist it is 3.
        var i = 1;
        for (; i < 4; i++)
        {
            if (LevelData.getWeaponDataDamage(type, equitmentID, i) == -1) break;
        }
        max_level[0] = i - 1;
        current_level[0] = ConstInstance.getStoreItemDataDamage(type, index);

        // The next four categories probe only level 1, so each maximum is 0 or 1.
        i = 1;
        for (; i < 2; i++)
        {
            if (LevelData.getWeaponDataMagazineCount(type, equitmentID, i) == -1) break;
        }
        max_level[1] = i - 1;
        current_level[1] = ConstInstance.getStoreItemDataMagazineCount(type, index);

        i = 1;
        for (; i < 2; i++)
        {
            if (LevelData.getWeaponDataRecoil(type, equitmentID, i) == -1) break;
        }
        max_level[2] = i - 1;
        current_level[2] = ConstInstance.getStoreItemDataRecoil(type, index);

        i = 1;
        for (; i < 2; i++)
        {
            if (LevelData.getWeaponDataReload(type, equitmentID, i) == -1) break;
        }
        max_level[3] = i - 1;
        current_level[3] = ConstInstance.getStoreItemDataReload(type, index);

        i = 1;
        for (; i < 2; i++)
        {
            if (LevelData.getWeaponDataLoad(type, equitmentID, i) == -1) break;
        }
        max_level[4] = i - 1;
        current_level[4] = ConstInstance.getStoreItemDataLoad(type, index);

        // Sinper gets a maximum of 1 only when LevelData returns 0 for it, while grenade gets 1
        // only when its value is positive.
        max_level[5] = (LevelData.getWeaponDataSinper(type, equitmentID) != 0) ? 0 : 1;
        current_level[5] = ConstInstance.getStoreItemDataSinper(type, index);

        max_level[6] = (LevelData.getWeaponDataGrenade(type, equitmentID) <= 0) ? 0 : 1;
        current_level[6] = ConstInstance.getStoreItemDataGrenade(type, index);
    }

    public virtual void setTabs(int type, int index, int equitmentID, bool init)
    {
        // The call below writes entries 0 to 6 of this array, so those entries end up holding the
        // values computed in checkWeaponUpgradeValue.
        max_level = ConstInstance.getWeaponUpgradeMaxValue(type, index, equitmentID);
        
        checkWeaponUpgradeValue(type, index, equitmentID);

        if (init)
        {
            // On init the first tab with max_level > 0 becomes selected; if none qualifies
            // tabIndex stays -1 and no tab is clicked below.
            tabIndex = -1;

            int size = 0;
            for (int i = 0; i < max_level.Length; i++)
            {
                Tabs[i].SetActive(max_level[i] > 0);
                if (tabIndex == -1 && max_level[i] > 0)
                {
                    tabIndex = i;
                }
                if (max_level[i] > 0) size++;
            }
            // Centers the table by shifting it left by half the width of the visible tabs plus
            // padding on both sides of each. TabWidth 100, three tabs and padding.x 5 give -(300 +
            // 30) / 2 = -165.
            float target_x = -((TabWidth * size + size * 2 * uiTable.padding.x) / 2);
            UnityEngine.Vector3 target_position = uiTable.transform.localPosition;
            target_position.x = target_x;
            uiTable.transform.localPosition = target_position;
            uiTable.repositionNow = true;
        }
        // Sound is turned off around this programmatic selection, so only user clicks play the
        // select sound. Without init, the previously selected tab is selected again, which
        // refreshes its star with the new levels.
        isCanPlaySound = false;
        if (tabIndex != -1)
        {
            OnClick(Tabs[tabIndex]);
            upgradeInfo.OnClickItem(Tabs[tabIndex]);
        }
        isCanPlaySound = true;
    }

    public virtual void initTabs()
    {
        if (Tabs.Length > 0)
        {
            for (int i = 0; i < Tabs.Length; i++)
            {
                TabSprite.Add(Tabs[i].GetComponentsInChildren(typeof(UISprite)));
            }
        }


        // TabWidth becomes the widest x scale among the first tab's sprites, so Tabs needs at
        // least one entry. It only grows, since the comparison starts from its current value.
        foreach (UISprite sprite in (UnityEngine.Component[])TabSprite[0])
        {
            TabWidth = (int)UnityEngine.Mathf.Max(TabWidth, sprite.cachedTransform.localScale.x);
        }
    }

    public virtual void updateTab()
    {
        // Call only after a tab has been selected, since a tabIndex of -1 cannot index Tabs.
        OnClick(Tabs[tabIndex]);
    }

    public virtual int getTabIndex()
    {
        return tabIndex;
    }

    public virtual int getItemIndex()
    {
        return itemIndex;
    }

    /// <summary>
    /// The parameter hides the component's own gameObject, so comparisons use the clicked tab.
    /// Inactive tabs are skipped, so a hidden tab never becomes selected, and clicking one turns
    /// every active tab to the normal colour.
    /// </summary>
    public virtual void OnClick(UnityEngine.GameObject gameObject)
    {
        if (isCanPlaySound)
        {
            ConstInstance.PlaySound(SoundAssets.UpgradeSelect);
        }
        if (UnityEngine.Debug.isDebugBuild) UnityEngine.Debug.Log("UpgradeTabHandler OnClick");
        for (int i = 0; i < Tabs.Length; i++)
        {
            if (Tabs[i].activeInHierarchy)
            {
                if (gameObject == Tabs[i])
                {
                    setTabSprite(i, true);
                    tabIndex = i;
                }
                else
                {
                    setTabSprite(i, false);
                }
            }
        }
    }

    public virtual void setTabSprite(int index, bool onFocus)
    {
        foreach (UISprite sprite in (UnityEngine.Component[])TabSprite[index])
        {
            sprite.color = !onFocus ? OnNormalColor : OnFocusColor;
            // Only the child named upgrade_star changes. It is hidden at level 0 and otherwise
            // shows the sprite for current_level, which has to lie between 0 and 3 to index
            // upgradeStarSprite.
            if (sprite.name == "upgrade_star")
            {
                sprite.gameObject.SetActive(current_level[index] != 0);
                sprite.spriteName = upgradeStarSprite[current_level[index]];
            }
        }
    }

    public virtual void Main()
    {
    }
}
