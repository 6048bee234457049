/*
 * Drives the gun shop from a fresh save folder by feeding HostRun text commands and searching the
 * text it prints. Each "show" prints the current screen after a "scene: " marker, so splitting the
 * output on that marker puts the first shown screen at index 1. "prefs" prints the saved values,
 * and a run on a folder used before starts from what the last run saved. The in-process class sets
 * GoogleIAB.TestNextPurchaseSucceeds before each run that buys, then uses RunHere; its xUnit
 * collection keeps it from running in parallel with other tests in that collection.
 */
using Xunit;

namespace Tests
{
	/// <summary>Jobs 7, 8, 9 and 16: the gun shop, its upgrades and supplies, and what it saves.</summary>
	public class ShopTests
	{
		/// <summary>
		/// Several commands in one string, one per line, as Run also accepts them. The waits let
		/// each scene finish loading before the next click. It is internal so the in-process tests
		/// can reach the shop the same way.
		/// </summary>
		internal const string Open = "touch 100 100\nrelease\nwait 2\nclick MenuRoot/MainPanel/Play\nwait 2\nclick LevelSelectRoot/Main/Store\nwait 2";
		const string Shop = "ShopRoot/ShopPanel/";
		const string Items = "ShopRoot/ShopPanel/Tabs/Items/";
		const string Up = "ShopRoot/UpgradePanel/";

		[Fact]
		public void ShopShowsItems_BuysWithCash_Equips_Tries_AndGoesBack()
		{
			// Screens in order: 1 is the shop as it opens, 2 after buying Item_2_01, 3 after
			// equipping Item_2_00 again, 4 the level select after Back, and 5 after trying
			// Item_0_01 with Button2.
			string output = HostRun.Run(HostRun.NewSaveFolder(), Open, "show",
				"click " + Shop + "Tabs/TabThrowable", "click " + Items + "Item_2_01", "click " + Shop + "Info/Button1", "show",
				"click " + Items + "Item_2_00", "click " + Shop + "Info/Button1", "show",
				"click " + Shop + "Back", "wait 2", "show",
				"click LevelSelectRoot/Main/Store", "wait 2", "click " + Items + "Item_0_01", "click " + Shop + "Info/Button2", "wait 2", "show");
			string[] screens = output.Split("scene: ");
			Assert.StartsWith("GunShop", screens[1]);
			Assert.Contains("label " + Shop + "Info/Name: Rifle A", screens[1]);
			Assert.Contains("label " + Shop + "Info/Property0/Value: 30", screens[1]);
			Assert.Contains("sprite " + Shop + "Info/Property1/Icon: property_accuracy", screens[1]);
			Assert.Contains("label " + Items + "Item_0_01/Price: 3000", screens[1]);
			// Cash on a fresh save is 2000, and every later cash check in this file is measured
			// from it.
			Assert.Contains("label " + Shop + "Cash: 2000", screens[1]);
			// Bought for 800 cash: owned and worn in place of the grenade.
			Assert.Contains("label " + Shop + "Cash: 1200", screens[2]);
			Assert.Contains(Items + "Item_2_01/Equipped", screens[2]);
			Assert.DoesNotContain(Items + "Item_2_00/Equipped", screens[2]);
			// Equip the grenade again: free, and the flashbang is only owned now.
			Assert.Contains(Items + "Item_2_00/Equipped", screens[3]);
			Assert.DoesNotContain(Items + "Item_2_01/Equipped", screens[3]);
			Assert.Contains("label " + Shop + "Cash: 1200", screens[3]);
			Assert.StartsWith("GameLevelSelect", screens[4]);
			// Try an unowned gun: the training range loads.
			Assert.Contains("Stage_Range_Static_001", screens[4] + screens[5]);
		}

		[Fact]
		public void UpgradesRaiseTheValueForTheirCost_UntilTheCap_AndAreSaved()
		{
			// Screens: 1 is the damage upgrade as it opens, 2 after one damage upgrade, 3 after
			// the reload upgrade, and 4 the shop after Back. The second Upgrade click on reload
			// hits a button that is already disabled.
			string output = HostRun.Run(HostRun.NewSaveFolder(), Open,
				"click " + Shop + "Info/Button2", "show", "click " + Up + "Upgrade", "show",
				"click " + Up + "Tabs/Table/Button4", "click " + Up + "Upgrade", "show", "click " + Up + "Upgrade",
				"click " + Up + "Back", "show", "prefs");
			string[] screens = output.Split("scene: ");
			// The label holds the current value, then the next level's gain of 6 inside the
			// label's markup tags.
			Assert.Contains("label " + Up + "Attribute/Value: 30[00EF5A] +6[-]", screens[1]);
			Assert.Contains("label " + Up + "Cost/Price: 500", screens[1]);
			// 2000 - 500 = 1500. The next level's price doubles to 1000, and the first star sprite
			// lights.
			Assert.Contains("label " + Up + "Cash: 1500", screens[2]);
			Assert.Contains("label " + Up + "Attribute/Value: 36[00EF5A] +6[-]", screens[2]);
			Assert.Contains("label " + Up + "Cost/Price: 1000", screens[2]);
			Assert.Contains("sprite " + Up + "Tabs/Table/Button1/upgrade_star: upgrade_star_1", screens[2]);
			// Reload has one level: bought for 700, then the button stops.
			Assert.Contains("label " + Up + "Cash: 800", screens[3]);
			Assert.Contains("label " + Up + "MaxLevel", screens[3]);
			Assert.Contains(Up + "Upgrade [shop button_upgrade] color RGBA(0.500, 0.500, 0.500, 1.000) (disabled)", screens[3]);
			// A refused click prints its message when it happens, not in a screen, so the message
			// is searched in the whole output.
			Assert.Contains("not clickable: " + Up + "Upgrade", output);
			Assert.Contains("label " + Shop + "Info/Property0/Value: 36", screens[4]);
			Assert.Contains("label " + Shop + "Info/Property4/Value: 75", screens[4]);
			Assert.Contains("label " + Shop + "Cash: 800", screens[4]);
			Assert.Contains("int Cash = 800", output);
			// Only the start of the saved line is pinned, so fields after it may change without
			// breaking the test.
			Assert.Contains("string StoreItemData = 0,2,120,1,0,0,1,", output);
		}

		[Fact]
		public void AmmoAndGrenadesAreBoughtWithCashUpToTheirLimit()
		{
			// Screens: 1 is the primary gun, 2 after filling its ammo, and 3 after the throwable
			// tab's BuyAmmo.
			string output = HostRun.Run(HostRun.NewSaveFolder(), Open, "show",
				"click " + Shop + "Info/Supply/BuyAmmo", "show",
				"click " + Shop + "Tabs/TabThrowable", "click " + Shop + "Info/Supply/BuyAmmo", "show");
			string[] screens = output.Split("scene: ");
			Assert.Contains("label " + Shop + "Info/Supply/Ammo: 120/240", screens[1]);
			Assert.Contains("label " + Shop + "Info/Supply/BuyAmmo/Price: 240", screens[1]);
			Assert.Contains("label " + Shop + "Info/Supply/Ammo: 240/240", screens[2]);
			// 2000 - 240 = 1760. The fill goes from 120 to the cap of 240, and the button is
			// greyed out once the gun is full.
			Assert.Contains("label " + Shop + "Cash: 1760", screens[2]);
			Assert.Contains(Shop + "Info/Supply/BuyAmmo [BuyAmmo] color RGBA(0.500, 0.500, 0.500, 1.000) (disabled)", screens[2]);
			Assert.Contains("label " + Shop + "Info/Supply/Ammo: 5/5", screens[3]);
			// 1760 - 1660 = 100 for the grenades, filled to 5/5.
			Assert.Contains("label " + Shop + "Cash: 1660", screens[3]);
		}

		[Fact]
		public void PurchasesUpgradesAndSuppliesComeBackAtTheNextStart()
		{
			// The game quits in the shop: the engine's shutdown ends the shop's scene, which saves.
			string save = HostRun.NewSaveFolder();
			// This run only changes the save. Cash goes 2000 - 240 ammo - 500 damage upgrade - 800
			// flashbang = 460, which the second run must read back.
			HostRun.Run(save, Open, "click " + Shop + "Info/Supply/BuyAmmo",
				"click " + Shop + "Info/Button2", "click " + Up + "Upgrade", "click " + Up + "Back",
				"click " + Shop + "Tabs/TabThrowable", "click " + Items + "Item_2_01", "click " + Shop + "Info/Button1");
			// A second run on the same folder: nothing carries over except what the first run
			// saved.
			string output = HostRun.Run(save, Open, "show", "click " + Shop + "Tabs/TabThrowable", "show");
			string[] screens = output.Split("scene: ");
			Assert.Contains("label " + Shop + "Cash: 460", screens[1]);
			Assert.Contains("label " + Shop + "Info/Property0/Value: 36", screens[1]);
			Assert.Contains("label " + Shop + "Info/Supply/Ammo: 240/240", screens[1]);
			Assert.Contains("label " + Shop + "Info/Name: Flashbang B", screens[2]);
			Assert.Contains(Items + "Item_2_01/Equipped", screens[2]);
			// The grenade that was swapped out is still owned but no longer worn.
			Assert.Contains("sprite " + Items + "Item_2_00/Background: board_weapon_own", screens[2]);
		}

		[Fact]
		public void ShortOfMoneyOrLockedNothingIsBought()
		{
			// Screens: 1 after picking Rifle B and then the locked Item_0_02, 2 after trying to
			// buy Pistol B, and 3 the upgrade panel after two damage upgrades.
			string output = HostRun.Run(HostRun.NewSaveFolder(), Open,
				"click " + Items + "Item_0_01", "click " + Items + "Item_0_02", "show", "click " + Shop + "Info/Button1",
				"click " + Shop + "Tabs/TabPistol", "click " + Items + "Item_1_01", "click " + Shop + "Info/Button1", "show",
				"click " + Shop + "Tabs/TabPrimary", "click " + Items + "Item_0_00", "click " + Shop + "Info/Button2",
				"click " + Up + "Upgrade", "click " + Up + "Upgrade", "show",
				"click " + Up + "Upgrade", "click " + Up + "Back", "prefs");
			string[] screens = output.Split("scene: ");
			// A locked gun is not taken: the one chosen before stays selected.
			Assert.Contains("label " + Shop + "Info/Name: Rifle B", screens[1]);
			// 3000 cash and 20 coin are more than the player has.
			Assert.Contains("not clickable: " + Shop + "Info/Button1", output);
			Assert.Contains("label " + Shop + "Info/Name: Pistol B", screens[2]);
			Assert.Contains(Shop + "Info/Button1 [shop button_buy] color RGBA(0.500, 0.500, 0.500, 1.000) (disabled)", screens[2]);
			Assert.Contains("label " + Shop + "Cash: 2000", screens[2]);
			Assert.Contains("label " + Shop + "Coin: 10", screens[2]);
			// The trailing newline ends the sprite name, so a Background of board_weapon_own would
			// not match.
			Assert.Contains("sprite " + Items + "Item_1_01/Background: board_weapon\n", screens[2]);
			// Damage level 3 costs 1500 with 500 left: the upgrade is refused.
			Assert.Contains("label " + Up + "Cost/Price: 1500", screens[3]);
			// 2000 - 500 - 1000 = 500 left after damage levels 1 and 2.
			Assert.Contains("label " + Up + "Cash: 500", screens[3]);
			Assert.Contains("not clickable: " + Up + "Upgrade", output);
			Assert.Contains("int Cash = 500", output);
			Assert.Contains("string StoreItemData = 0,2,120,2,", output);
		}
	}

	/// <summary>
	/// Jobs 7 and 9 where billing answers paid through a test's own call: a coin pack pays for a
	/// coin-priced gun, the free ammo pack fills every owned gun and grenade. Runs in this process,
	/// in the one in-process collection.
	/// </summary>
	[Collection("InProcessHost")]
	public class ShopInProcessTests
	{
		/// <summary>
		/// Runs in this process, because the purchase answer is set through a static field that a
		/// separate process would not see.
		/// </summary>
		[Fact]
		public void PaidFreeAmmoFillsTheShopsAmmo_PaidCoinsBuyACoinGun()
		{
			string save = HostRun.NewSaveFolder();
			GoogleIAB.TestNextPurchaseSucceeds = true;
			// AddCash leads from the shop to the store, and Back returns to the shop. Screen 1 is
			// the primary gun after the free ammo pack, and screen 2 is the throwable tab.
			string output = HostRun.RunHere(save, ShopTests.Open, "click ShopRoot/ShopPanel/AddCash", "wait 2",
				"click StoreRoot/MainPanel/Products/FREE_AMMO", "click StoreRoot/MainPanel/Buy", "wait 2",
				"click StoreRoot/MainPanel/Back", "wait 2", "show", "click ShopRoot/ShopPanel/Tabs/TabThrowable", "show");
			string[] screens = output.Split("scene: ");
			// The pack fills the primary gun from 120 to its cap without spending cash.
			Assert.Contains("label ShopRoot/ShopPanel/Info/Supply/Ammo: 240/240", screens[1]);
			Assert.Contains("label ShopRoot/ShopPanel/Info/Supply/Ammo: 5/5", screens[2]);

			// Set again before the second run, which buys once more.
			GoogleIAB.TestNextPurchaseSucceeds = true;
			output = HostRun.RunHere(save, "touch 100 100", "release", "wait 2", "click MenuRoot/MainPanel/IAPStore", "wait 1",
				"click StoreRoot/MainPanel/Products/COIN_PACK1", "click StoreRoot/MainPanel/Buy", "wait 2", "click StoreRoot/MainPanel/Back", "wait 1",
				"click MenuRoot/MainPanel/Play", "wait 2", "click LevelSelectRoot/Main/Store", "wait 2", "click ShopRoot/ShopPanel/Tabs/TabPistol",
				"click ShopRoot/ShopPanel/Tabs/Items/Item_1_01", "show", "click ShopRoot/ShopPanel/Info/Button1", "show");
			screens = output.Split("scene: ");
			// 10 coins on a fresh save + 100 from COIN_PACK1 = 110. Buying Pistol B for 20 leaves
			// 90, and the pistol is then worn.
			Assert.Contains("label ShopRoot/ShopPanel/Coin: 110", screens[1]);
			Assert.Contains("label ShopRoot/ShopPanel/Coin: 90", screens[2]);
			Assert.Contains("ShopRoot/ShopPanel/Tabs/Items/Item_1_01/Equipped", screens[2]);
		}
	}
}
