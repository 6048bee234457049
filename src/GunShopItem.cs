/*
 * Drives one weapon cell in the gun shop: its background by ownership state, the item image, the
 * price and the focus marker. Setters must run in order. setItemType comes before setItemIndex,
 * because equitmentID is looked up with both. setItemSprite sets isLock from the item data.
 * setItemStatus, setMoney, setItemName and OnClick all check isLock afterward. moneyText shows
 * either the price or the item name, depending on whether setMoney or setItemName ran last.
 */
using System;
using UnityEngine;
[Serializable()]
public class GunShopItem : MonoBehaviour
{
	public UISprite itemBackground;
	public UISprite itemSprite;
	public UISprite statusIcon;
	public UISprite moneyIcon;
	public UILabel moneyText;
	
	private int itemType;
	private int itemIndex;
	/// <summary>
	/// Row in LevelData.ItemFullData, taken from column 0 of the store entry in setItemIndex.
	/// </summary>
	private int equitmentID;
	private int gunShopIndex;
	private bool isLock;
	private UISprite uiFocus;
	/// <summary>
	/// Indexed by the ItemStatus value. Indexes 1 and 2 share the owned board, and 3 uses the lock
	/// board.
	/// </summary>
	private String[] itemStatusName = new String[] { "board_weapon", "board_weapon_own", "board_weapon_own", "board_weapon_lock" };
	private ItemStatus itemStatus = ItemStatus.Buy;
	/// <summary>
	/// Indexed by the parsed ITEM_USE_COIN value: 0 gives the cash icon and 1 gives the coin icon.
	/// </summary>
	private String[] moneyIconName = new String[] { "icon_cash_s", "icon_coin_s" };
	private MoneyIconType moneyIconType = MoneyIconType.Cash;
	
	
	public new void Start()
	{
	}
	
	public new void setItemSprite(UIAtlas itemAtlas)
	{
		string spriteName = LevelData.ItemFullData[itemType][equitmentID][LevelData.ITEM_LARGE_TEXTURE];
		itemSprite.atlas = itemAtlas;
		itemSprite.spriteName = spriteName;
		itemSprite.MakePixelPerfect();
		// Forces the item image to local z -0.1 whatever its prefab depth was.
		float z = -0.1f;
		Vector3 pos = itemSprite.gameObject.transform.localPosition;
		{
			pos.z = z;
			itemSprite.gameObject.transform.localPosition = pos;
		}
		// An item counts as locked when its ITEM_LOCKED field is the string "0". This flag gates
		// every later display call.
		isLock = LevelData.ItemFullData[itemType][equitmentID][LevelData.ITEM_LOCKED] == "0";
	}
	
	public new bool isLocked()
	{
		return isLock;
	}

	public new void setItemStatus(ItemStatus _itemStatus)
	{
		if (!isLock) {
			itemStatus = _itemStatus;
			itemBackground.spriteName = itemStatusName[(int)itemStatus];
			// The status icon is shown only for Equip. A locked item keeps its background and
			// stored status unchanged.
			statusIcon.gameObject.SetActive((itemStatus == ItemStatus.Equip) ? true : false);
		} else {
			statusIcon.gameObject.SetActive (false);
		}
	}
	
	public new int getItemStatus()
	{
		return (int)(itemStatus);
	}

	public new void setMoney()
	{
		if (!isLock) {
			// The price and icon appear only for items still to buy. The price text turns red when
			// the player's cash or coins, whichever the item uses, is below the cost. For example,
			// a cost of 500 against 300 coins shows red.
			int useCoin = int.Parse(LevelData.ItemFullData[itemType][equitmentID][LevelData.ITEM_USE_COIN]);
			string cost = LevelData.ItemFullData[itemType][equitmentID][LevelData.ITEM_COST];
			moneyIconType = (MoneyIconType)(useCoin);
			moneyIcon.gameObject.SetActive(itemStatus == ItemStatus.Buy ? true : false);
			moneyText.gameObject.SetActive(itemStatus == ItemStatus.Buy ? true : false);
			if (itemStatus == ItemStatus.Buy) {
				moneyIcon.spriteName = moneyIconName [(int)moneyIconType];
				moneyText.text = cost;
				bool value;
				value = new bool();
				if (moneyIconType == MoneyIconType.Cash) {
					value = ConstInstance.getPlayerCash () >= int.Parse (moneyText.text);
				} else {
					value = ConstInstance.getPlayerCoin () >= int.Parse (moneyText.text);
				}
				moneyText.color = (!value) ? Color.red:Color.white;
			}
		} else {
			moneyIcon.gameObject.SetActive (false);
			moneyText.gameObject.SetActive (false);
		}
	}

	public new void setItemName()
	{
		if (!isLock) {
			String itemName = LevelData.ItemFullData [itemType] [equitmentID] [LevelData.ITEM_ITEM_NAME];
			// Reuses the price label to show the item name. It overwrites whatever setMoney put
			// there.
			moneyText.gameObject.SetActive(true);
			moneyText.text = itemName;
		} else {
			moneyText.gameObject.SetActive (false);
		}
	}
	
	public new int getMoneyIconType()
	{
		return (int)(moneyIconType);
	}
	
	/// <summary>
	/// The width is read from the background's local x scale, not from sprite pixel size.
	/// </summary>
	public new float getItemWidth()
	{
		return itemBackground.transform.localScale.x;
	}
	
	public new void setItemType(int type)
	{
		itemType = type;
	}
	
	public new int getItemType()
	{
		return itemType;
	}
	
	public new void setItemIndex(int index)
	{
		itemIndex = index;
		// itemType must already be set, since it selects the store table used here.
		equitmentID = ConstInstance.StoreItemData[itemType][itemIndex][0];
	}
	
	public new int getItemIndex()
	{
		return itemIndex;
	}
	
	public new int getEquitmentID()
	{
		return equitmentID;
	}
	
	public new void setGunShopIndex(int index)
	{
		gunShopIndex = index;
	}
	
	public new int getGunShopIndex()
	{
		return gunShopIndex;
	}
	
	public new void setFocus(UISprite itemFocus)
	{
		uiFocus = itemFocus;
	}
	
	public new void setViewCamera(UIDraggableCamera viewCamera)
	{
		UIDragCamera uiDragCamera = (UIDragCamera)GetComponent(typeof(UIDragCamera)) as UIDragCamera;
		uiDragCamera.draggableCamera = viewCamera;
	}
	
	public new void setButtonMessageTarget(GameObject gameObject)
	{
		UIButtonMessage uiButtonMessage = (UIButtonMessage)GetComponent(typeof(UIButtonMessage)) as UIButtonMessage;
		uiButtonMessage.target = gameObject;
	}
	
	public new void OnClick()
	{
		OnClick(true);
	}
	/// <summary>
	/// Locked items never move the focus marker; with sound on, they play sound 2 instead of 0.
	/// setFocus must have been called first, because uiFocus is dereferenced.
	/// </summary>
	public new void OnClick(bool is_play_sound)
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log("GunShopItem OnClick");
		}
		if (!isLock) {
			if (is_play_sound) {
				ConstInstance.PlaySound (0);
			}
			// Only the x of the marker's world position changes, so it slides horizontally under
			// this cell.
			float px = this.gameObject.transform.position.x;
			Vector3 pos = uiFocus.gameObject.transform.position;
			{
				pos.x = px;
				uiFocus.gameObject.transform.position = pos;
			}
		} else if (is_play_sound) {
			ConstInstance.PlaySound (2);
		}
	}
	
	public new void Main()
	{
	}
}
