using Xunit;

namespace Tests
{
	/// <summary>Job 10: the in-app store, opened from the main menu, with billing answering unpaid.</summary>
	public class StoreTests
	{
		[Fact]
		public void StoreListsPricesAnUnpaidPurchaseAddsNothingRestoreFindsNothingBackReturns()
		{
			string output = HostRun.Run(HostRun.NewSaveFolder(),
				"touch 100 100", "release", "wait 2", "click MenuRoot/MainPanel/IAPStore", "wait 1", "show",
				"click StoreRoot/MainPanel/Products/COIN_PACK1", "click StoreRoot/MainPanel/Buy", "wait 1", "show",
				"click StoreRoot/MainPanel/Restore", "wait 2", "show", "click StoreRoot/MainPanel/Back", "wait 1", "show", "prefs");
			string[] screens = output.Split("scene: ");
			Assert.StartsWith("IAPStore", screens[1]);
			Assert.Contains("button StoreRoot/MainPanel/Products/COIN_PACK4 [iap_icon_04]", screens[1]);
			Assert.Contains("label StoreRoot/MainPanel/Price: $2.99", screens[1]);
			// Within a second the purchase has answered unpaid: no coins, buy and back usable again.
			Assert.Contains("label StoreRoot/MainPanel/Price: $0.99", screens[2]);
			Assert.Contains("label StoreRoot/MainPanel/Coin: 10\n", screens[2]);
			Assert.Contains("button StoreRoot/MainPanel/Buy [Buy]\n", screens[2]);
			Assert.Contains("button StoreRoot/MainPanel/Back [Back]\n", screens[2]);
			Assert.DoesNotContain("Loading", screens[2] + screens[3]);
			Assert.DoesNotContain("/Have", screens[2] + screens[3]);
			Assert.StartsWith("MainMenu", screens[4]);
			Assert.Contains("int Coin = 10\n", screens[4]);
			Assert.Contains("string ItemStatus = 0,0,0,0,0,0,0,0\n", screens[4]);
		}
	}

	/// <summary>
	/// Jobs 10 and 11 where a stand-in answers otherwise through a test's own call: the host runs in
	/// this process, one test at a time.
	/// </summary>
	[Collection("InProcessHost")]
	public class StoreInProcessTests
	{
		[Fact]
		public void TapjoyPointsBecomeCashOnceAndTheStoreShowsIt()
		{
			string save = HostRun.NewSaveFolder();
			TapjoyAndroid.TestGivePoints(300);
			string output = HostRun.RunHere(save,
				"touch 100 100", "release", "wait 2", "click MenuRoot/MainPanel/MoreCash", "wait 2",
				"click MenuRoot/MainPanel/IAPStore", "wait 1", "show");
			Assert.Contains("label StoreRoot/MainPanel/Cash: 2300\n", output);
			// The points were spent on the offer wall's server: asking again pays nothing more.
			output = HostRun.RunHere(save,
				"touch 100 100", "release", "wait 2", "click MenuRoot/MainPanel/MoreCash", "wait 2", "prefs");
			Assert.Contains("int Cash = 2300\n", output);
		}

		[Fact]
		public void PaidCoinPackAddsCoinsOnceAndTheCoinTradePopUpTakesTheClicks()
		{
			string save = HostRun.NewSaveFolder();
			GoogleIAB.TestNextPurchaseSucceeds = true;
			string output = HostRun.RunHere(save,
				"touch 100 100", "release", "wait 2", "click MenuRoot/MainPanel/IAPStore", "wait 1",
				"click StoreRoot/MainPanel/Products/COIN_PACK4", "click StoreRoot/MainPanel/Buy", "wait 2", "show",
				"click StoreRoot/MainPanel/Products/CASH_PACK2", "click StoreRoot/MainPanel/Buy", "show",
				"touch 480 320", "release", "click StoreRoot/MainPanel/Back", "click StoreRoot/MainPanel/Products/VIP", "click StoreRoot/PurchaseConfirm/OK", "wait 1", "show",
				"click StoreRoot/MainPanel/Restore", "wait 2", "prefs");
			string[] screens = output.Split("scene: ");
			Assert.Contains("label StoreRoot/MainPanel/Coin: 1510\n", screens[1]);
			Assert.Contains("label StoreRoot/PurchaseConfirm/Cash: 600,000\n", screens[2]);
			// While the pop-up is open the store behind it takes no clicks, and a touch on the pop-up
			// leaves it open.
			Assert.Contains("not clickable: StoreRoot/MainPanel/Back", output);
			Assert.Contains("not clickable: StoreRoot/MainPanel/Products/VIP", output);
			Assert.Contains("label StoreRoot/MainPanel/Cash: 602000\n", screens[3]);
			Assert.Contains("label StoreRoot/MainPanel/Coin: 1010\n", screens[3]);
			Assert.DoesNotContain("PurchaseConfirm", screens[3]);
			// The pack was consumed: restore grants it no second time.
			Assert.Contains("int Coin = 1010\n", screens[3]);
		}
	}
}
