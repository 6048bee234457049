using System;
using UnityEngine;

/// <summary>
/// The gun shop's item list: a TabHandler whose tab t shows one GunShopItem tile per
/// ConstInstance.StoreItemData[t] entry (tab index = item kind: 0 primary, 1 pistol, 2 throwable,
/// 3 character). Clicking a tile selects it: the focus moves there, GunShopMainInfo shows it and
/// CharacterControl puts it on the preview character. The training scene uses the same list (with
/// names instead of prices) to pick the weapons to try; TrainingMain, on the same object after this
/// component, reads the choice and isDoubleClick.
/// </summary>
[Serializable]
public class GunShopItemHandler : TabHandler
{
	/// <summary>Tile prefab with GunShopItem, UIButtonMessage (function "OnClickItem") and
	/// UIDragCamera.</summary>
	public GameObject itemPrefab;
	/// <summary>Parent of the tiles; this object when not set.</summary>
	public GameObject itemRoot;
	public UIAtlas itemAtlas;
	/// <summary>The focus frame that moves onto the selected tile.</summary>
	public UISprite itemFocus;
	public UIDraggableCamera viewCamera;
	/// <summary>Spacing of the tiles; 0 takes the tile's own width.</summary>
	public float item_width = 0;
	/// <summary>Tiles show the item name instead of the price (the training weapon choice).</summary>
	public bool isShowItemName = false;
	public GunShopMainInfo gunShopMainInfo;
	public CharacterControl characterCtlScript;
	/// <summary>Two clicks on one tile within this many seconds make a double click.</summary>
	public float doubleClickTime = 0.5f;

	private GunShopItem[][] items;
	private int[] currentItemIndex;
	private GameObject lastClickItem;
	private float lastClickTime = -10f;
	private bool doubleClick;

	public override void Start()
	{
		createItems();
		// TabHandler.Start clicks the first tab (or the tab tried from the shop), which shows it.
		base.Start();
	}

	/// <summary>
	/// Builds every tab's tiles, hidden, and picks each tab's selected item: the tried weapon
	/// when coming from (or playing) a try in training, otherwise the equipped one.
	/// </summary>
	public virtual void createItems()
	{
		int kinds = ConstInstance.StoreItemData.Length;
		currentItemIndex = new int[kinds];
		int tabCount = Mathf.Min((Tabs != null) ? Tabs.Length : 0, kinds);
		items = new GunShopItem[tabCount][];
		Transform root = (itemRoot != null) ? itemRoot.transform : transform;
		bool isTry = ConstInstance.openTrainingfromStore || ConstInstance.getIsTrainigMiniGameMode();
		for (int t = 0; t < kinds; t++)
		{
			int count = ConstInstance.StoreItemData[t].Length;
			int selected = (t < 2 && isTry) ? ConstInstance.GunShopTryItemIndex[t] : ConstInstance.playerInfo.EquipmentIndex[t];
			currentItemIndex[t] = (selected >= 0 && selected < count) ? selected : 0;
		}
		for (int t = 0; t < tabCount; t++)
		{
			int count = ConstInstance.StoreItemData[t].Length;
			items[t] = new GunShopItem[count];
			float x = 0;
			for (int i = 0; i < count; i++)
			{
				GameObject go = Instantiate(itemPrefab) as GameObject;
				go.name = "Item_" + t + "_" + string.Format("{0:00}", i);
				go.transform.parent = root;
				go.transform.localScale = Vector3.one;
				GunShopItem item = go.GetComponent<GunShopItem>();
				item.setItemType(t);
				item.setItemIndex(i);
				item.setItemSprite(itemAtlas);
				item.setGunShopIndex(i);
				if (itemFocus != null)
				{
					item.setFocus(itemFocus);
				}
				if (viewCamera != null && go.GetComponent<UIDragCamera>() != null)
				{
					item.setViewCamera(viewCamera);
				}
				if (go.GetComponent<UIButtonMessage>() != null)
				{
					item.setButtonMessageTarget(gameObject);
				}
				items[t][i] = item;
				refreshItem(t, i);
				go.transform.localPosition = new Vector3(x, 0, 0);
				float width = (item_width > 0) ? item_width : item.getItemWidth();
				x += (width > 0) ? width : 1;
				go.SetActive(false);
			}
		}
	}

	/// <summary>
	/// A tab shows its tiles and its selected item. A tile that reaches here (its message sent
	/// to OnClick) is taken as an item click.
	/// </summary>
	public override void OnClick(GameObject gameObject)
	{
		if (gameObject != null && Tabs != null && Array.IndexOf(Tabs, gameObject) < 0 && gameObject.GetComponent<GunShopItem>() != null)
		{
			OnClickItem(gameObject);
			return;
		}
		base.OnClick(gameObject);
		showTab(getTabIndex());
	}

	public virtual void showTab(int tab)
	{
		if (items == null)
		{
			return;
		}
		for (int t = 0; t < items.Length; t++)
		{
			for (int i = 0; i < items[t].Length; i++)
			{
				items[t][i].gameObject.SetActive(t == tab);
			}
		}
		if (tab >= 0 && tab < items.Length && items[tab].Length > 0)
		{
			selectItem(tab, currentItemIndex[tab]);
		}
	}

	/// <summary>
	/// A tile was clicked (its own OnClick has played the sound). Locked tiles are not taken.
	/// </summary>
	public virtual void OnClickItem(GameObject gameObject)
	{
		GunShopItem item = (gameObject != null) ? gameObject.GetComponent<GunShopItem>() : null;
		if (item == null || item.isLocked())
		{
			doubleClick = false;
			return;
		}
		float now = Time.realtimeSinceStartup;
		doubleClick = (gameObject == lastClickItem && now - lastClickTime <= doubleClickTime);
		lastClickItem = gameObject;
		lastClickTime = now;
		selectItem(item.getItemType(), item.getItemIndex());
	}

	/// <summary>
	/// Makes item idx of tab the selected one: focus, info panel and the preview character.
	/// </summary>
	public virtual void selectItem(int tab, int idx)
	{
		currentItemIndex[tab] = idx;
		GunShopItem item = items[tab][idx];
		if (itemFocus != null)
		{
			item.OnClick(false);
		}
		if (gunShopMainInfo != null)
		{
			gunShopMainInfo.setLayout(item);
		}
		// The preview waits until CharacterControl has made its character.
		if (characterCtlScript != null && characterCtlScript.characterObject != null)
		{
			int equipID = item.getEquitmentID();
			if (tab == 3)
			{
				string[] data = LevelData.getCharacterData(equipID);
				characterCtlScript.createCharacterModel(data[0], int.Parse(data[1]), int.Parse(data[2]));
			}
			else
			{
				characterCtlScript.setAnimatorControllerAndWeapon(tab, equipID, idx);
			}
		}
	}

	/// <summary>
	/// Redraws one tile after its status changed (bought, equipped, unequipped); with
	/// updateMoney its price (or name) is set again too.
	/// </summary>
	public virtual void setItemProperty(int tab, int idx, bool updateMoney)
	{
		if (items == null || tab < 0 || tab >= items.Length || idx < 0 || idx >= items[tab].Length)
		{
			return;
		}
		GunShopItem item = items[tab][idx];
		item.setItemStatus((ItemStatus)ConstInstance.StoreItemData[tab][idx][1]);
		if (updateMoney)
		{
			if (isShowItemName)
			{
				item.setItemName();
			}
			else
			{
				item.setMoney();
			}
		}
	}

	public virtual void refreshItem(int tab, int idx)
	{
		setItemProperty(tab, idx, true);
	}

	/// <summary>
	/// Cash or coin changed: every price is coloured again by what the player can afford.
	/// </summary>
	public virtual void updateMoneyStatus()
	{
		if (items == null || isShowItemName)
		{
			return;
		}
		for (int t = 0; t < items.Length; t++)
		{
			for (int i = 0; i < items[t].Length; i++)
			{
				items[t][i].setMoney();
			}
		}
	}

	/// <summary>The selected store index of every tab (kind).</summary>
	public virtual int[] getCurrentItemIndex()
	{
		return currentItemIndex;
	}

	/// <summary>The selected store index of the shown tab.</summary>
	public override int getItemIndex()
	{
		int tab = getTabIndex();
		return (currentItemIndex != null && tab >= 0 && tab < currentItemIndex.Length) ? currentItemIndex[tab] : 0;
	}

	/// <summary>The last item click was the second click on the same tile in time.</summary>
	public virtual bool isDoubleClick()
	{
		return doubleClick;
	}
}
