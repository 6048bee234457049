using System;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The gun shop (GunShop): item tabs and tiles, the selected item's panel with its supply
	/// (ammo) row, the upgrade panel, and the preview character and weapon; plus the builders of
	/// the characters ("Prefab/npc/") and weapons ("prefab/weapons/") that the preview loads.
	/// </summary>
	public static partial class Scenes
	{
		static partial void RegisterGunShop()
		{
			EngineLoop.RegisterScene("GunShop", GunShop);
			EngineLoop.RegisterPrefab("GunShop/ItemTile", ShopItemTile);
			// The preview's characters and weapons (WeaponModel, CharacterModel below) are registered
			// with what play needs besides by RegisterPlayerPrefabs (Scenes.Prefabs.cs).
		}

		static void GunShop()
		{
			Transform root;
			UIRoot("ShopRoot", out root);
			GunShopMain main = Obj("GunShopMain", root).AddComponent<GunShopMain>();
			GameObject m = main.gameObject;

			// The preview: the character (with the selected weapon) and the weapon on the upgrade page.
			main.characterCtlScript = Obj("Character").AddComponent<CharacterControl>();
			main.weaponCtlScript = Obj("WeaponPreview").AddComponent<WeaponCtl>();

			// ---- the shop page ----
			GameObject shop = Obj("ShopPanel", root);
			main.gunShopPanel = shop;
			GameObject infoObj = Obj("Info", shop.transform);
			GunShopMainInfo info = infoObj.AddComponent<GunShopMainInfo>();
			main.gunShopMainInfo = info;
			info.gunShopMain = main;
			info.cashText = Label(shop.transform, "Cash", "0");
			info.coinText = Label(shop.transform, "Coin", "0");
			Button(shop.transform, "AddCash", m, "OnClickAddCash");
			Button(shop.transform, "AddCoin", m, "OnClickAddCoin");
			Button(shop.transform, "Back", m, "openLevelSelect");

			GameObject tabRow = Obj("Tabs", shop.transform);
			GunShopItemHandler items = tabRow.AddComponent<GunShopItemHandler>();
			string[] tabs = { "Primary", "Pistol", "Throwable", "Character" };
			items.Tabs = new GameObject[tabs.Length];
			items.TabFocusSpriteName = new string[tabs.Length];
			items.TabNormalSpriteName = new string[tabs.Length];
			for (int i = 0; i < tabs.Length; i++)
			{
				items.Tabs[i] = Button(tabRow.transform, "Tab" + tabs[i], tabRow, "OnClick");
				items.TabFocusSpriteName[i] = "tab_" + tabs[i].ToLowerInvariant() + "_on";
				items.TabNormalSpriteName[i] = "tab_" + tabs[i].ToLowerInvariant() + "_off";
			}
			items.itemRoot = Obj("Items", tabRow.transform);
			items.itemPrefab = (GameObject)Resources.Load("GunShop/ItemTile");
			items.itemFocus = Sprite(tabRow.transform, "Focus", "item_focus");
			items.itemAtlas = Obj("ItemAtlas", tabRow.transform).AddComponent<UIAtlas>();
			items.gunShopMainInfo = info;
			items.characterCtlScript = main.characterCtlScript;
			info.gunShopItemHandler = items;

			info.PropertyName = Label(infoObj.transform, "Name");
			info.properties = new GunShopProperty[8];
			for (int i = 0; i < 8; i++) info.properties[i] = ShopProperty(infoObj.transform, "Property" + i, i);
			info.moneyIcon = Sprite(infoObj.transform, "PriceIcon");
			info.moneyText = Label(infoObj.transform, "Price");
			info.buttons = new UIButton[]
			{
				TweenButton(infoObj.transform, "Button1", infoObj, "OnClickButton1"),
				TweenButton(infoObj.transform, "Button2", infoObj, "OnClickButton2"),
			};

			GameObject supply = Obj("Supply", infoObj.transform);
			GunShopSubInfo sub = supply.AddComponent<GunShopSubInfo>();
			sub.AmmoSprite = Sprite(supply.transform, "AmmoIcon");
			sub.AmmoText = Label(supply.transform, "Ammo");
			sub.BuyButton = Button(supply.transform, "BuyAmmo", infoObj, "OnClickBuyAmmo").GetComponent<UIButton>();
			sub.BuyText = Label(sub.BuyButton.transform, "Price");
			info.gunShopSubInfo = sub;

			// ---- the upgrade page (opened by the second button of an owned weapon) ----
			GameObject up = Obj("UpgradePanel", root);
			main.gunUpgradePanel = up;
			UpgradeInfo upgrade = up.AddComponent<UpgradeInfo>();
			main.upgradeInfo = upgrade;
			upgrade.gunShopMain = main;
			upgrade.weaponCtlScript = main.weaponCtlScript;
			upgrade.PropertyName = Label(up.transform, "Name");
			upgrade.cashText = Label(up.transform, "Cash", "0");
			upgrade.coinText = Label(up.transform, "Coin", "0");
			upgrade.properties = new UpgradeProperty[]
			{
				UpgradeRow(up.transform, "Attribute", UpgradePropertyType.Attribute),
				UpgradeRow(up.transform, "Description", UpgradePropertyType.Text),
			};
			GameObject cost = Obj("Cost", up.transform);
			Sprite(cost.transform, "Icon", "icon_cash_s");
			upgrade.moneyText = Label(cost.transform, "Price");
			upgrade.maxLevelText = Label(up.transform, "MaxLevel", "Max level").gameObject;
			upgrade.upgradeButton = TweenButton(up.transform, "Upgrade", up, "OnClickUpgrade");
			Button(up.transform, "Back", m, "returnGunShop");

			GameObject upTabs = Obj("Tabs", up.transform);
			UpgradeTabHandler upTab = upTabs.AddComponent<UpgradeTabHandler>();
			upTab.upgradeInfo = upgrade;
			upTab.uiTable = Obj("Table", upTabs.transform).AddComponent<UITable>();
			string[] icons = { "damage", "clip", "muffler", "reload", "firerate", "scope", "grenade" };
			upTab.Tabs = new GameObject[icons.Length];
			for (int i = 0; i < icons.Length; i++)
			{
				// UpgradeInfo.OnClickItem picks the attribute by the tab's name, Button1 to Button7.
				GameObject tab = Button(upTab.uiTable.transform, "Button" + (i + 1), upTabs, "OnClick");
				Message(tab, up, "OnClickItem");
				Sprite(tab.transform, "Icon", "upgrade_" + icons[i]);
				Sprite(tab.transform, "upgrade_star", "upgrade_star_0");
				upTab.Tabs[i] = tab;
			}
			upgrade.upgradeTabHandler = upTab;
			up.SetActive(false);
		}

		/// <summary>A button whose tween target (the sprite the scripts rename) is set.</summary>
		static UIButton TweenButton(Transform parent, string name, GameObject target, string function)
		{
			UIButton button = Button(parent, name, target, function).GetComponent<UIButton>();
			button.tweenTarget = button.gameObject;
			return button;
		}

		/// <summary>
		/// A row of the item panel: rows 0-5 show an attribute with its bars, row 6 a skill, row 7
		/// a description picture.
		/// </summary>
		static GunShopProperty ShopProperty(Transform parent, string name, int row)
		{
			GunShopProperty p = Obj(name, parent).AddComponent<GunShopProperty>();
			if (row < 6)
			{
				p.propertyName = Sprite(p.transform, "Icon");
				p.value = Label(p.transform, "Value");
				p.progressbar_bg = Sprite(p.transform, "Bar", "bar_bg");
				p.progressbar_bg.transform.localScale = new Vector3(300, 20, 1);
				p.progressbar_plus = Sprite(p.transform, "BarPlus", "bar_plus");
				p.progressbar_base = Sprite(p.transform, "BarBase", "bar_base");
			}
			else if (row == 6)
			{
				p.skillIcon = Sprite(p.transform, "SkillIcon");
				p.description = Sprite(p.transform, "Description");
			}
			else
			{
				p.description = Sprite(p.transform, "Description");
			}
			return p;
		}

		static UpgradeProperty UpgradeRow(Transform parent, string name, UpgradePropertyType type)
		{
			UpgradeProperty p = Obj(name, parent).AddComponent<UpgradeProperty>();
			p.propertyType = type;
			p.propertyName = Sprite(p.transform, "Icon");
			if (type == UpgradePropertyType.Attribute)
			{
				p.value = Label(p.transform, "Value");
				p.progressbar_bg = Sprite(p.transform, "Bar", "bar_bg");
				p.progressbar_bg.transform.localScale = new Vector3(300, 20, 1);
				p.progressbar_plus2 = Sprite(p.transform, "BarNext", "bar_plus2");
				p.progressbar_plus = Sprite(p.transform, "BarPlus", "bar_plus");
				p.progressbar_base = Sprite(p.transform, "BarBase", "bar_base");
			}
			return p;
		}

		/// <summary>The shop tile that GunShopItemHandler clones for every item.</summary>
		static GameObject ShopItemTile()
		{
			GameObject go = Obj("Item");
			go.AddComponent<BoxCollider>();
			GunShopItem item = go.AddComponent<GunShopItem>();
			go.AddComponent<UIButtonMessage>().functionName = "OnClickItem";
			go.AddComponent<UIDragCamera>();
			item.itemBackground = Sprite(go.transform, "Background", "board_weapon");
			item.itemBackground.transform.localScale = new Vector3(120, 120, 1);
			item.itemSprite = Sprite(go.transform, "Picture");
			item.statusIcon = Sprite(go.transform, "Equipped", "icon_equipped");
			item.moneyIcon = Sprite(go.transform, "MoneyIcon");
			item.moneyText = Label(go.transform, "Price");
			return go;
		}

		/// <summary>A shop weapon: the model script with no modules or colliders to strip.</summary>
		static GameObject WeaponModel(string name)
		{
			GameObject go = Obj(name);
			ModelWeapon weapon = go.AddComponent<ModelWeapon>();
			weapon.allCollider = new Collider[0];
			weapon.goModScope = new GameObject[0];
			weapon.goModMuffier = new GameObject[0];
			weapon.goModGrenade = new GameObject[0];
			weapon.goModMagazine = new GameObject[0];
			return go;
		}

		/// <summary>
		/// A character for the preview: animator, body (hit collider, head, hand dummies) and
		/// the animator script; no model parts.
		/// </summary>
		static GameObject CharacterModel(string name)
		{
			GameObject go = Obj(name);
			go.AddComponent<Animator>();
			ModelBodyAnimator body = go.AddComponent<ModelBodyAnimator>();
			body.modelObj = new MyModels[0];
			body.hitCollider = Obj("Hit", go.transform).AddComponent<BoxCollider>();
			body.headObj = Obj("Head", go.transform);
			body.headObj.AddComponent<SphereCollider>();
			body.rHandObj = new MyHandWeapon();
			body.rHandObj.weaponObj.dummy = Obj("RightHand", go.transform).transform;
			body.lHandObj = new MyHandWeapon();
			body.lHandObj.weaponObj.dummy = Obj("LeftHand", go.transform).transform;
			body.weaponsDataLv = new int[0];
			go.AddComponent<ModelAnimator>().myAnimationList = new MyAnimatorListSet[0];
			return go;
		}
	}
}
