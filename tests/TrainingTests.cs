using Xunit;

namespace Tests
{
	/// <summary>Job 15: the shooting range (training), opened from level select or from the gun shop's try.</summary>
	public class TrainingTests
	{
		const string Menu = "touch 100 100\nrelease\nwait 2\nclick MenuRoot/MainPanel/Play\nwait 2";
		const string Hud = "GameUI/Game/";

		static string Fire(string button)
		{
			return "press " + Hud + button + "\nlift " + Hud + button;
		}

		[Fact]
		public void RangeFromLevelSelect_ShotsScore_WeaponChoicePauseAndExitWork()
		{
			string output = HostRun.Run(HostRun.NewSaveFolder(), Menu,
				"click LevelSelectRoot/Tabs/List/Level_1", "click LevelSelectRoot/Tabs/Play", "wait 8", "show",
				Fire("WeaponFire"), "wait 2", "show",
				Fire("WeaponSelect"), "click WeaponSelectUI/WeaponSelect/TabPistol",
				"click WeaponSelectUI/WeaponSelect/Items/Item_1_01", "click WeaponSelectUI/WeaponSelect/Items/Item_1_01", "show",
				"key Escape", "show", "click GameUI/PauseMenu/Panel/Resume", "show",
				"click " + Hud + "Pause", "click GameUI/PauseMenu/Panel/Exit", "wait 3", "show");
			string[] screens = output.Split("scene: ");
			Assert.StartsWith("Stage_Range_Static_001", screens[1]);
			Assert.Contains("label " + Hud + "Left: En:3", screens[1]);
			Assert.Contains("label " + Hud + "Wave: W:1", screens[1]);
			Assert.Contains("label " + Hud + "BulletA: 30/240", screens[1]);
			// The shot at the aim (the screen's middle) takes the target on the middle spot.
			Assert.Contains("label " + Hud + "TotalShot: TS:1", screens[2]);
			Assert.Contains("label " + Hud + "Left: En:2", screens[2]);
			Assert.Contains("label " + Hud + "BulletA: 29/240", screens[2]);
			// A double click on the second pistol takes it in hand, with its own clip.
			Assert.Contains("label " + Hud + "BulletB: 8/80", screens[3]);
			Assert.DoesNotContain("WeaponSelectUI/WeaponSelect/Back", screens[3]);
			Assert.Contains("button GameUI/PauseMenu/Panel/Resume", screens[4]);
			Assert.DoesNotContain("button GameUI/PauseMenu/Panel", screens[5]);
			Assert.StartsWith("GameLevelSelect", screens[6]);
		}

		[Fact]
		public void TryFromGunShop_UsesTheTriedWeapon_AndExitReturnsToTheShop()
		{
			string output = HostRun.Run(HostRun.NewSaveFolder(), Menu,
				"click LevelSelectRoot/Main/Store", "wait 2", "click ShopRoot/ShopPanel/Tabs/Items/Item_0_01",
				"click ShopRoot/ShopPanel/Info/Button2", "wait 8", "show",
				"key Escape", "click GameUI/PauseMenu/Panel/Exit", "wait 3", "show");
			string[] screens = output.Split("scene: ");
			Assert.StartsWith("Stage_Range_Static_001", screens[1]);
			Assert.Contains("label " + Hud + "Left: En:3", screens[1]);
			Assert.Contains("label " + Hud + "BulletA: 35/300", screens[1]);
			Assert.StartsWith("GunShop", screens[2]);
		}

		[Fact]
		public void AWaveThatFillsTheRangeEndsWhenItsTimeIsUp_EvenWithTargetsLeft_OrWhenAllAreShot()
		{
			string fire = Fire("WeaponFire") + "\nwait 2";
			string firstWave = string.Join("\n", Menu, "click LevelSelectRoot/Tabs/List/Level_1", "click LevelSelectRoot/Tabs/Play",
				"wait 8", fire, "touch 185.8 162.4", "release", fire, "touch 291.4 162.4", "release", fire, "wait 5", "show");
			string output = HostRun.Run(HostRun.NewSaveFolder(), firstWave, "wait 22", "show");
			string[] screens = output.Split("scene: ");
			// Wave 1 (three targets on five spots) ends only when all are shot; wave 2 fills the
			// range, so its 20 seconds run and the range moves on with its five targets unshot.
			Assert.Contains("label " + Hud + "Wave: W:2", screens[1]);
			Assert.Contains("label " + Hud + "Left: En:5", screens[1]);
			Assert.Contains("label " + Hud + "Wave: W:1", screens[2]);
			Assert.DoesNotContain("Left: En:5", screens[2]);

			// The targets shot in wave 1 free their spots at once: wave 2's five all come out, and
			// shot one a spot they clear the wave well before its time is up.
			string sweep = "";
			foreach (string x in new[] { "238.57", "185.8", "291.4", "133", "344.2" })
				sweep += "touch " + x + " 162.4\nrelease\n" + Fire("WeaponFire") + "\nwait 1\n";
			output = HostRun.Run(HostRun.NewSaveFolder(), firstWave, sweep, "show");
			Assert.Contains("label " + Hud + "Wave: W:1", output.Split("scene: ")[2]);
		}
	}
}
