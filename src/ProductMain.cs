/*
 * Runs the in-app store screen: each product object is a tab in a ButtonGroupHandler, and choosing
 * a tab sets buttonIndex, which drives the buy button, the price display and the description
 * sprite. Tab positions map to store items through iapIndexList; tabs 5 and 6 have no store item
 * and instead trade coins for cash after a confirm popup. Real purchases run as coroutines on
 * IAPData.instance, with the loading icon shown and the buttons locked until they finish. Update
 * handles popup touches and back input, and steps the restore sequence one stage per frame.
 */
using UnityEngine;
using System.Collections;

using Paladin;
using Paladin.Util;

[System.Serializable]
public class ProductMain : MonoBehaviour {

    public ButtonGroupHandler buttonGroupHandler;
    public UICamera uiCamera_Main;
    public UICamera uiCamera_PopUp;
    public UITable  uiTable;

    public UIButton backButton;
    public UIButton buyButton;
    public UIButton restoreButton;

    public string   backlevelName;
    public GameObject loadingIcon;
    private float   waitToContinue = 60f;
    [HideInInspector]
    public float    waitToContinueCnt = 0f;

    public GameObject[] productObject;
    /// <summary>
    /// Filled in Start from productObject, index for index, so a tab position also indexes its
    /// ProductData.
    /// </summary>
    private ProductData[] productScript;

    public UILabel cashText;
    public UILabel coinText;

    private int     currentCash;
    private int     currentCoin;

    private int     savePurchaseIdx = 0;

    private bool    isTimeUp = true;

    /// <summary>
    /// Overwritten in Start by ConstInstance.iapDefaultIdx, then by each tab choice.
    /// </summary>
    public int      buttonIndex = 7;
    /// <summary>
    /// Maps a tab position to a store item index; the -1 entries at positions 5 and 6 mark
    /// coin-for-cash trades that never reach the store.
    /// </summary>
    private int[]   iapIndexList = new int[]{IAPData.Item_Idx_RemoveAds,  IAPData.Item_Idx_Gold1,
                                             IAPData.Item_Idx_Gold2,      IAPData.Item_Idx_Gold3,
                                             IAPData.Item_Idx_Gold4,      -1, -1,
                                             IAPData.Item_Idx_VIP,        IAPData.Item_Idx_FreeAmmo,
                                             IAPData.Item_Idx_UnlockAllStages
								   	       };
    /// <summary>
    /// Per tab: entry 0 is the suffix of the info sprite name; tabs 5 and 6 also hold the coin cost
    /// and the cash amount, written with thousands separators.
    /// </summary>
    private string[][]  IAPStoreItemData = new string[][]
        					               {new string[] { "00" }, new string[] { "01" }, new string[] { "02" }, new string[] { "03" }, new string[] { "04" }, 
        					                new string[] { "05", "100" , "100,000" }, new string[] { "06", "500" , "600,000" }, new string[] { "07" }, new string[] { "08" }, new string[] { "09" }
                                           };

    public UISprite ItemMessage;
    private string  item_icon = "iap_icon_";
    private string  item_info = "iap_info_";

    public UISprite ItemPriceSprite;
    public UILabel  ItemPriceText;
    public UISprite ItemStatus;

    public GameObject purchaseConfirmPage;
    public UILabel    gui_purchaseConfirm_Coin;
    public UILabel    gui_purchaseConfirm_Cash;
    public UISprite   gui_purchaseConfirm_bg;
    private bool      isPurchaseConfirm;

    #region "Inertial Scroll"
    private bool isDraging;
    /// <summary>
    /// -1 means no finger is being tracked.
    /// </summary>
    private int  lastFingerId = -1;
    /// <summary>
    /// Screen-space rectangle of the popup background, built in setPurchaseConfirm.
    /// </summary>
    private Rect dragSection;
    #endregion

    private bool waitRestore;
    /// <summary>
    /// Current stage of doAndroid_IAB_Restore: 0 start init, 1 wait for the billing check, 2 wait
    /// for the restore.
    /// </summary>
    private int  restoreStatus;

    public void Awake () {
        if (Debug.isDebugBuild) {
            Debug.Log("ConstInstance.beforeSceneName : " + ConstInstance.beforeSceneName);
        }
 
        // Keeps the text before the first underscore as the back scene, so "A_B" gives "A".
        if (ConstInstance.beforeSceneName != string.Empty) {
            string[] currentLevelSection = ConstInstance.beforeSceneName.Split("_"[0]);
            if (currentLevelSection.Length > 0) {
                backlevelName = currentLevelSection[0];
            }
            else {
                backlevelName = ConstInstance.beforeSceneName;
            }
        }
        else {
            if (Debug.isDebugBuild) {
                Debug.LogError("beforeSceneName is Empty!");
            }
        }

        purchaseConfirmPage.SetActive(false);
    }

    public void Start () {
        buyButton.isEnabled = true;
        updateCash();
        updateCoin();

        // Objects left empty in productObject get no ProductData, so later lookups at that index
        // fail.
        productScript = new ProductData[productObject.Length];
        for (int i = 0; i < productObject.Length; i++) {
            if (productObject[i]) {
                productScript[i] = (ProductData) productObject[i].GetComponent<ProductData>();

            }
        }

        // Marks owned items using fixed tab positions: 0, 9, 8 and 7 match iapIndexList's
        // RemoveAds, UnlockAllStages, FreeAmmo and VIP entries.
        if (IAPData.instance.hasBuyIap()) {
            setBuyIcon(0);
        }
        if (IAPData.instance.getItemStatus(IAPData.Item_Idx_UnlockAllStages) || ConstInstance.GetIsPassAllStages()) {
            setBuyIcon(9);
        }
        if (IAPData.instance.getItemStatus(IAPData.Item_Idx_FreeAmmo) || ConstInstance.playerInfo.freeBullet) {
            setBuyIcon(8);
        }
        if (IAPData.instance.getItemStatus(IAPData.Item_Idx_VIP) || ConstInstance.playerInfo.vipPack) {
            setBuyIcon(7);
        }

        if (ConstInstance.useAwardOfferWall) {
            // In offer-wall mode only the tabs whose iapIndexList entry is -1 stay visible; this
            // indexes iapIndexList by tab, so productObject may hold at most its ten entries.
            for (int i = 0; i < productObject.Length; i++) {
                if (productObject[i]) {
                    productObject[i].SetActive(iapIndexList[i] == -1);
                }
            }
            // Reposition rearranges the rows; restoring the saved position keeps the table from
            // moving on screen.
            Vector3 tablepos = uiTable.transform.position;
            uiTable.Reposition();
            uiTable.transform.position = tablepos;
        }

        restoreButton.gameObject.SetActive(ConstInstance.useAndroidIAB || ConstInstance.useTStoreIAP || ConstInstance.useLGIAP || ConstInstance.useKTIAP);

        if (ConstInstance.iapDefaultIdx == 8) {
            ConstInstance.beforeSceneName = "GameLevelSelect";
            backlevelName = ConstInstance.beforeSceneName;
        }

        // The tabs must exist before setTabIndex, and productScript must be filled before the
        // lookup that follows.
        buttonGroupHandler.createTab(productObject.Length, productObject);

        buttonIndex = ConstInstance.iapDefaultIdx;
        buttonGroupHandler.setTabIndex(buttonIndex);
        productScript[buttonIndex].OnClick(false);
        OnButtonChoose(buttonIndex);
    }

    public void Reset () {
        lastFingerId = -1;
        isDraging    = false;
    }

    #region Update
    public void Update () {
 
        // While the popup is open, a touch that begins outside dragSection and then ends or
        // cancels closes the popup. Returning early keeps the back check from running on the same
        // frame. dragSection is the popup's background, set when the popup opens.
        if (isPurchaseConfirm) {
            int fingerCount = Input.touchCount;
            if (fingerCount == 0) {
                Reset();
            }
            else {
                Touch touch = Input.GetTouch(0);

                //got a new finger to track, check if the finger is dragging
                if((lastFingerId == -1) && (!dragSection.Contains(touch.position))){
                    if(touch.phase == TouchPhase.Began){
                        lastFingerId = touch.fingerId;
                        isDraging = true;
                    }
                }

                if (isDraging) {
                    if ((touch.phase == TouchPhase.Ended) || (touch.phase == TouchPhase.Canceled)) {
                        StartCoroutine(setPurchaseConfirm(false));
                    }                  
                    return;
                }
            }

            if (Utility.onBack_check()) {
                StartCoroutine(setPurchaseConfirm(false));
            }
        }
        else if (waitRestore == true) {
            // Called once per frame until a stage clears waitRestore.
            doAndroid_IAB_Restore();
        }
        else if (Utility.onBack_check()) {
            OnButtonBack();
        }
    }
    #endregion

    #region OnButton Events
    #region "Common"

    /// <summary>
    /// With the popup open, back closes it instead of leaving the screen.
    /// </summary>
    public void OnButtonBack (GameObject gameObject) {
        if (Debug.isDebugBuild) {
            Debug.Log("ProductMain OnButtonBack");
        }

        if (isPurchaseConfirm) {
            StartCoroutine(setPurchaseConfirm(false));
            return;
        }

        OnButtonBack();
    }

    public void OnButtonBack () {
        ConstInstance.PlaySound(0);
        // The main menu loads at once under the name GetSceneVersion returns; any other back scene
        // goes through the fade loader.
        if (backlevelName == "MainMenu") {
            Application.LoadLevel(LevelLoadFade.GetSceneVersion(backlevelName));
        }
        else {
            ConstInstance.instance.levelLoadFade.FadeAndLoadLevel(backlevelName);
        }
    }

    public void OnButtonChoose (GameObject gameObject) {
        ProductData buyItem = (ProductData) gameObject.GetComponent<ProductData>();
        if (Debug.isDebugBuild) {
            Debug.Log("ProductMain OnButtonChoose=" + buyItem.itemIndex + "," + buyItem.isHave);
        }

        // Keeps the tab highlight in step with a click that arrives straight from a product
        // object.
        buttonGroupHandler.setTabIndex(buyItem.itemIndex);

        OnButtonChoose(buyItem.itemIndex, buyItem.isHave);
    }

    public void OnButtonChoose (int idx) {
        OnButtonChoose(idx, productScript[idx].isHave);
    }

    public void OnButtonChoose (int idx, bool hasBuy) {
        buttonIndex = idx;
        // Tab 0 never shows a buy button, and an owned item hides it too.
        buyButton.gameObject.SetActive (buttonIndex != 0 && !hasBuy);
        buyButton.isEnabled = true;
        ItemStatus.gameObject.SetActive (hasBuy);

        if (buttonIndex == 0) {
            ItemPriceSprite.gameObject.SetActive(false);
            ItemPriceText.gameObject.SetActive (false);
        }
        else if (buttonIndex == 5 || buttonIndex == 6) {
            // Coin trades are priced from IAPStoreItemData: tab 6 needs 500 coins, so the button
            // is enabled only with 500 or more.
            int needCoin = int.Parse (IAPStoreItemData[buttonIndex][1], System.Globalization.NumberStyles.AllowThousands);
            buyButton.isEnabled = (ConstInstance.getPlayerCoin() >= needCoin);

            ItemPriceSprite.gameObject.SetActive(true);
            // For coin trades the price table entry is used as a sprite name, while other tabs
            // show it as text.
            ItemPriceSprite.spriteName = LevelData.IAP_Item_PRICE[(int)ConstInstance.buildLocal][buttonIndex];
            ItemPriceText.gameObject.SetActive (false);
        }
        else {
            ItemPriceSprite.gameObject.SetActive(false);
            ItemPriceText.gameObject.SetActive (!hasBuy);
            ItemPriceText.text = LevelData.IAP_Item_PRICE[(int)ConstInstance.buildLocal][buttonIndex];
        }

        // Tab 3, for example, shows the sprite "iap_info_03".
        ItemMessage.spriteName = item_info + IAPStoreItemData[buttonIndex][0];
    }

    public void OnButtonPurchase (GameObject gameObject) {   
        if (Debug.isDebugBuild) {
            Debug.Log("ProductMain OnButtonPurchase buttonIndex=" + buttonIndex);
        }

        // Coin trades first ask for confirmation; store items go straight to OnButtonBuy.
        if (buttonIndex == 5
        ||  buttonIndex == 6) {
            StartCoroutine(setPurchaseConfirm(true));
        }
        else {
            OnButtonBuy();
        }
    }

    public void OnButtonPurchaseConfirmOK (GameObject gameObject) {
        OnButtonBuy();
        StartCoroutine(setPurchaseConfirm(false));
    }

    public void OnButtonPurchaseConfirmCancel (GameObject gameObject) {
        StartCoroutine(setPurchaseConfirm(false));
    }

    public void OnButtonRestore (GameObject gameObject) {
        if (Debug.isDebugBuild) {
            Debug.Log("ProductMain OnButtonRestore");
        }

        // Update sees the flag and runs the restore sequence from stage 0.
        waitRestore = true;
        restoreStatus = 0;
    }
    #endregion

    #region "IAP"
    public void OnButtonBuy () {
        // A store item starts a real purchase; the -1 tabs fall through to the coin trade.
        if (iapIndexList[buttonIndex] != -1) {
            StartCoroutine(doIAPPurchase(iapIndexList[buttonIndex]));
        }
        else {
            switch (buttonIndex) {
                case 5:
                case 6: {
                        // AllowThousands lets "600,000" parse to 600000; tab 6 thus costs 500
                        // coins and gives 600000 cash.
                        int needCoin = int.Parse (IAPStoreItemData[buttonIndex][1], System.Globalization.NumberStyles.AllowThousands);
                        int haveCash = int.Parse (IAPStoreItemData[buttonIndex][2], System.Globalization.NumberStyles.AllowThousands);

                        // This adds the listed amount to the cash. After the trade, the button is
                        // re-checked against the remaining coins.
                        ConstInstance.setPlayerCash(haveCash);
                        ConstInstance.updatePlayerCoin(-needCoin);
                        updateCash();
                        updateCoin();
                        buyButton.isEnabled = (ConstInstance.getPlayerCoin() >= needCoin);
                    }
                    break;
            }
;        }
    }

    public IEnumerator doIAPPurchase (int idx) {
        if (idx == -1) {
            if (Debug.isDebugBuild) {
                Debug.Log("doIAPPurchase - idx = -1");
            }
            yield break;
        }

        // Records the item, shows the loading icon and locks both buttons so no second purchase or
        // exit starts while the store call runs.
        ConstInstance.PlaySound(0);
        savePurchaseIdx = idx;
        loadingIcon.SetActive(true);
        backButton.isEnabled = false;
        buyButton.isEnabled  = false;
        yield return StartCoroutine(IAPData.instance.doItemPurchase(idx));

        if (Debug.isDebugBuild) {
            Debug.Log("doIAPPurchase() isPurchaseSucceeded: " + IAPData.instance.isPurchaseSucceeded());
        }
        if (IAPData.instance.isPurchaseSucceeded()) {
            // Consumable items are consumed whether the purchase succeeded or not.
            if (IAPData.instance.isConsumable(idx)) {
                yield return StartCoroutine(IAPData.instance.doItemConsumeProduct(idx));
            }
            // On success, SetPurchaseWork hides the loading icon and re-enables back; the buy
            // button depends on the item type.
            SetPurchaseWork(idx);
        }
        else {
            if (IAPData.instance.isConsumable(idx)) {
                yield return StartCoroutine(IAPData.instance.doItemConsumeProduct(idx));
            }
            // On failure both buttons come back and the loading icon hides, so the user can retry.
            loadingIcon.SetActive(false);
            backButton.isEnabled  = true;
            buyButton.isEnabled   = true;
        }
    }
    #endregion

    #region "Cash"
    public void updateCash () {
        // The label must already hold an integer, since int.Parse throws otherwise.
        int prevCash = int.Parse(cashText.text);
        currentCash = ConstInstance.getPlayerCash();

        cashText.text = string.Empty + currentCash;
        // A zero balance turns the label red.
        cashText.color = (currentCash != 0) ? Color.white : Color.red;
    }
    #endregion "Cash"

    #region "Coin"
    public void updateCoin () {
        // Same rules as updateCash, for the coin label.
        int prevCoin = int.Parse(coinText.text);
        currentCoin = ConstInstance.getPlayerCoin();

        coinText.text = string.Empty + currentCoin;
        coinText.color = (currentCoin != 0) ? Color.white : Color.red;
    }
    #endregion "Coin"
    #endregion "OnButton Events"

    private void setBuyIcon (int index) {
        // The index is a tab position, not a store item index.
        productScript[index].showHaveProduct();
    }

    private void SetPurchaseWork (int idx) {
        IAPData.instance.PurchaseWork(idx);

        // Gold packs can be bought again, so the buy button returns; one-time items mark their tab
        // as owned and keep it disabled.
        if (idx == IAPData.Item_Idx_Gold1
        ||  idx == IAPData.Item_Idx_Gold2
        ||  idx == IAPData.Item_Idx_Gold3
        ||  idx == IAPData.Item_Idx_Gold4) {
            updateCoin();
            buyButton.isEnabled = true;
        }
        else if (idx == IAPData.Item_Idx_UnlockAllStages) {
            setBuyIcon(9);
            buyButton.isEnabled = false;
        }
        else if (idx == IAPData.Item_Idx_FreeAmmo) {
            setBuyIcon(8);
            buyButton.isEnabled = false;
        }
        else if (idx == IAPData.Item_Idx_VIP) {
            setBuyIcon(7);
            buyButton.isEnabled = false;
        }

        // Every successful purchase marks tab 0 as owned, the same tab Start marks when hasBuyIap
        // returns true.
        setBuyIcon(0);

        waitToContinueCnt = 0f;
        backButton.isEnabled = true;
        loadingIcon.SetActive(false);
    }

    public IEnumerator setPurchaseConfirm (bool _show) {
        // Clearing touch tracking stops a touch already in progress from closing the popup the
        // moment it opens.
        Reset();
        isPurchaseConfirm = _show;

        if (_show) {
            // Copies the coin cost and cash amount for the chosen trade tab into the popup labels.
            gui_purchaseConfirm_Coin.text = IAPStoreItemData[buttonIndex][1];
            gui_purchaseConfirm_Cash.text = IAPStoreItemData[buttonIndex][2];
        }

        purchaseConfirmPage.SetActive(_show);
        if (_show) {
            // The popup's background on screen: a touch that begins inside it keeps the popup open.
            Bounds bg = NGUIMath.CalculateAbsoluteWidgetBounds(gui_purchaseConfirm_bg.cachedTransform);
            Vector3 bgMin = uiCamera_PopUp.camera.WorldToScreenPoint(bg.min), bgMax = uiCamera_PopUp.camera.WorldToScreenPoint(bg.max);
            dragSection = new Rect(bgMin.x, bgMin.y, bgMax.x - bgMin.x, bgMax.y - bgMin.y);
        }
        // Only one camera is active at a time, so while the popup shows, touches reach only the
        // popup.
        uiCamera_Main.enabled  = !_show;
        uiCamera_PopUp.enabled = _show;

        // On close it waits one frame before zeroing waitToContinueCnt; on open it sets 0.1 at
        // once.
        if(_show == false){
            yield return null;
    	}

        waitToContinueCnt = (_show == false) ? 0f : 0.1f;
    }

    #region "Android IAB"
    /// <summary>
    /// Each call advances at most one stage, so the sequence runs across frames while Update keeps
    /// calling it.
    /// </summary>
    public void doAndroid_IAB_Restore () {
        switch (restoreStatus) {
            case 0: {
                    if (Debug.isDebugBuild) {
                        Debug.Log("doAndroid_IAB_Restore() IAPData.instance.doInit()");
                    }
                    // Starts initialization and moves straight to stage 1, which waits for the
                    // billing support check.
                    StartCoroutine(IAPData.instance.doInit());
                    if (loadingIcon) { loadingIcon.SetActive(true); }

                    restoreStatus = 1;
                }
                break;

            case 1: {
                    // Nothing changes until the check is done; without billing support the
                    // sequence ends at this stage.
                    if (IAPData.instance.isBillingSupportedCheckDone()) {
                        if (IAPData.instance.isBillingSupported()) {
                            restoreStatus = 2;
                            if (Debug.isDebugBuild) {
                                Debug.Log("doAndroid_IAB_Restore() IAPData.instance.doItemRestore");
                            }
                            StartCoroutine(IAPData.instance.doItemRestore());
                        }
                        else {
                            if (Debug.isDebugBuild) {
                                Debug.Log("doAndroid_IAB_Restore() IAPData.instance.isBillingSupported = false");
                            }
                            waitRestore = false;
                        }
                    }
                }
                break;

            case 2: {
                    // Waits for the restore to finish, then hides the loading icon and ends the
                    // sequence whatever the result.
                    if (IAPData.instance.isRestoreCheckDone()) {
                        if (IAPData.instance.isRestoreSucceeded()) {
                            if (Debug.isDebugBuild) {
                                Debug.Log("StoreKitInit() IAPData.ItemStatus[ IAPData.Item_Idx_RemoveAds ] = " + ConstInstance.itemStatus[IAPData.Item_Idx_RemoveAds]);
                            }

                            if (ConstInstance.useAdMob) {
                                // With AdMob in use, a restore result of 1 is saved when the
                                // RemoveAds status is 1 or hasBuyIap returns true.
                                if (ConstInstance.itemStatus[IAPData.Item_Idx_RemoveAds] == 1 || IAPData.instance.hasBuyIap()) {
                                    ConstInstance.saveRestoreResult(1);
                                }
                            }
                        } else {
                            if (Debug.isDebugBuild) {
                                Debug.Log("doAndroid_IAB_Restore() IAPData.instance.isPurchaseSucceeded = false");
                            }
                        }

                        if (loadingIcon) { loadingIcon.SetActive(false);}
                        waitRestore = false;
                    }
                }
                break;
        }
    }
    #endregion

    public void Main () {
    }
}
