using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Jobs 12-14: mission 1-1 played from the level select. Enemies stand at four spots; the touch
	/// pad maps a touch (x, y) to the aim ((x - 10) * 2.1, (y - 10) * 2.1), so the touches below aim
	/// at the spots' heads and bodies.
	/// </summary>
	public class MissionTests
	{
		static readonly string[] Start =
		{
			"touch 100 100", "release", "wait 2", "click MenuRoot/MainPanel/Play", "wait 2",
			"click LevelSelectRoot/Tabs/Play", "wait 3", "touch 240 160", "release"
		};
		static readonly string[] SpotX = { "106.6", "194.58", "282.56", "370.54" };
		const string Head = "188.78", Body = "138.2";
		const string Hud = "label GameUI/Game/", Result = "GameUI/Result/Panel/";

		/// <summary>The start, then the given commands.</summary>
		static string Play(params string[] commands)
		{
			List<string> all = new List<string>(Start);
			all.AddRange(commands);
			return HostRun.Run(HostRun.NewSaveFolder(), all.ToArray());
		}

		/// <summary>Aims at each spot in turn (head or body) and fires for the given frames.</summary>
		static string[] Sweep(string y, int frames)
		{
			return Sweep(SpotX, y, frames);
		}

		static string[] Sweep(string[] xs, string y, int frames)
		{
			List<string> c = new List<string>();
			foreach (string x in xs)
			{
				c.AddRange(new[] { "touch " + x + " " + y, "release", "press GameUI/Game/WeaponFire" });
				if (frames > 0) c.Add("frames " + frames);
				c.Add("lift GameUI/Game/WeaponFire");
			}
			return c.ToArray();
		}

		/// <summary>Waits for each of the two waves and shoots every spot's head twice.</summary>
		static string[] WinMission()
		{
			List<string> c = new List<string> { "wait 5" };
			c.AddRange(Sweep(Head, 4));
			c.Add("wait 6");
			c.AddRange(Sweep(Head, 4));
			c.Add("wait 3");
			c.AddRange(Sweep(Head, 4));
			c.Add("wait 8");
			return c.ToArray();
		}

		static string[] Concat(params string[][] parts)
		{
			List<string> all = new List<string>();
			foreach (string[] p in parts) all.AddRange(p);
			return all.ToArray();
		}

		static string Value(string screen, string path)
		{
			Match m = Regex.Match(screen, "label " + Regex.Escape(path) + ": (.*)");
			return m.Success ? m.Groups[1].Value : null;
		}

		[Fact]
		public void Job12_ShootingBothWavesWinsTheMission_StandingStillLosesIt()
		{
			string won = Play(Concat(new[] { "show" }, WinMission(), new[] { "show" }));
			string[] screens = won.Split("scene: ");
			Assert.Contains(Hud + "AmmoA: 30/90", screens[1]);
			Assert.Contains(Hud + "Stats/Wave: W:1", screens[1]);
			string result = screens[2];
			Assert.Equal("5", Value(result, Result + "Kills/Value"));
			Assert.Contains("button " + Result + "Next [Next]\n", result);
			Assert.Contains("result_star_light", result);

			string lost = Play("wait 60", "show");
			Assert.Equal("0", Value(lost, Result + "Kills/Value"));
			Assert.Equal("100", Value(lost, Result + "Hurt/Value"));
			Assert.Contains("Next [Next] color RGBA(0.500, 0.500, 0.500, 1.000) (disabled)", lost);
			Assert.DoesNotContain("result_star_light", lost);
		}

		[Fact]
		public void Job12_HeadShotsDoDoubleDamage_ReloadFillsTheClipFromTheAmmo_AShotHostageCostsTheRescue()
		{
			// One body shot at each spot kills nobody; one head shot more kills all three of the
			// first wave (a 100 HP rifleman too, which two body shots would not).
			string output = Play(Concat(new[] { "wait 5" }, Sweep(Body, 0), new[] { "show" }, Sweep(Head, 0),
				new[] { "wait 1", "show", "press GameUI/Game/WeaponReload", "lift GameUI/Game/WeaponReload", "wait 3", "show" }));
			string[] screens = output.Split("scene: ");
			Assert.Equal("En:3", Value(screens[1], "GameUI/Game/Stats/Enemies"));
			Assert.Equal("", Value(screens[1], "GameUI/Game/Stats/HeadShots"));
			Assert.Equal("En:0", Value(screens[2], "GameUI/Game/Stats/Enemies"));
			Assert.Equal("HS:3", Value(screens[2], "GameUI/Game/Stats/HeadShots"));
			string[] before = Value(screens[2], "GameUI/Game/AmmoA").Split('/');
			string[] after = Value(screens[3], "GameUI/Game/AmmoA").Split('/');
			int used = 30 - int.Parse(before[0]);
			Assert.True(used > 0);
			Assert.Equal("30", after[0]);
			Assert.Equal(int.Parse(before[1]) - used, int.Parse(after[1]));

			// Mission 1-4 (hostage rescue; 1-1 to 1-3 cleared): a hostage walks out from its spot;
			// firing across its way kills it, which costs its penalty and, one loss being allowed
			// none, fails the mission.
			string save = HostRun.NewSaveFolder();
			System.IO.File.WriteAllText(System.IO.Path.Combine(save, "prefs.txt"),
				"string CampaignLevelData = 1,0,0|1,1,300;1,1,300;1,1,300;1,0,0|0,0,0;0,0,0\n");
			output = HostRun.Run(save, "touch 100 100", "release", "wait 2", "click MenuRoot/MainPanel/Play", "wait 2",
				"click LevelSelectRoot/SubLevels/SubLevel_1_3", "click LevelSelectRoot/Tabs/Play", "wait 3", "show",
				"touch 240 160", "release", "wait 2", "show",
				"touch 18.63 " + Body, "release", "press GameUI/Game/WeaponFire", "wait 5", "lift GameUI/Game/WeaponFire", "show",
				"touch 458.51 " + Body, "release", "press GameUI/Game/WeaponFire", "wait 5", "lift GameUI/Game/WeaponFire", "wait 8", "show");
			screens = output.Split("scene: ");
			Assert.Contains("Success: [-]Rescue 2 hostages.", screens[1]);
			Assert.Contains(Hud + "Mode/Hostage: 0/1", screens[2]);
			Assert.Contains(Hud + "Mode/Hostage2: 00/02", screens[2]);
			Assert.Contains(Hud + "HitScore(Clone): -200", screens[3]);
			Assert.Contains(Hud + "HitMoney(Clone): -50", screens[3]);
			Assert.Equal("1", Value(screens[4], Result + "Casualties/Value"));
			Assert.Equal("-200", Value(screens[4], Result + "Casualties/Score"));
			Assert.Contains("Next [Next] color RGBA(0.500, 0.500, 0.500, 1.000) (disabled)", screens[4]);
		}

		/// <summary>
		/// A mission played from the level select, the given CampaignLevelData (and MainLevelData)
		/// saved first; main 2's sub levels are on the third tab.
		/// </summary>
		static string PlayLevel(string levels, int main, int sub, params string[] commands)
		{
			string save = HostRun.NewSaveFolder();
			System.IO.File.WriteAllText(System.IO.Path.Combine(save, "prefs.txt"),
				"string MainLevelData = 1,1," + (main > 1 ? 1 : 0) + "\nstring CampaignLevelData = " + levels + "\n");
			List<string> all = new List<string> { "touch 100 100", "release", "wait 2", "click MenuRoot/MainPanel/Play", "wait 2" };
			if (main > 1) all.Add("click LevelSelectRoot/Tabs/List/Level_" + (main + 1));
			all.AddRange(new[] { "click LevelSelectRoot/SubLevels/SubLevel_" + main + "_" + sub, "click LevelSelectRoot/Tabs/Play", "wait 3", "touch 240 160", "release" });
			all.AddRange(commands);
			return HostRun.Run(save, all.ToArray());
		}

		[Fact]
		public void Job12_AWalkingEnemyComesInWalksToItsSpotFiresFromThereAndDiesWhenShot()
		{
			// Mission 1-5 (1-1 to 1-4 cleared): the first wave is one rifleman who walks in from
			// the side along his path to a spot. Coming in he is at no spot (a sweep of their heads
			// hits nothing) and does not fire; standing at his spot he fires; a head shot there
			// kills him.
			string output = PlayLevel("1,0,0|1,1,300;1,1,300;1,1,300;1,1,300;1,0,0;0,0,0|0,0,0", 1, 4,
				Concat(new[] { "wait 3", "show" }, Sweep(Head, 4), new[] { "show", "wait 5", "show" }, Sweep(Head, 12), new[] { "show" }));
			string[] screens = output.Split("scene: ");
			Assert.Equal("En:1", Value(screens[1], "GameUI/Game/Stats/Enemies"));
			Assert.Equal("W:1", Value(screens[1], "GameUI/Game/Stats/Wave"));
			Assert.Equal("100", Value(screens[2], "GameUI/Game/HP/Value"));
			Assert.Equal("", Value(screens[2], "GameUI/Game/Stats/Hits"));
			Assert.StartsWith("TS:", Value(screens[2], "GameUI/Game/Stats/Shots"));
			Assert.True(int.Parse(Value(screens[3], "GameUI/Game/HP/Value")) < 100);
			Assert.Equal("En:1", Value(screens[3], "GameUI/Game/Stats/Enemies"));
			Assert.Equal("En:0", Value(screens[4], "GameUI/Game/Stats/Enemies"));
			Assert.Equal("HS:1", Value(screens[4], "GameUI/Game/Stats/HeadShots"));
		}

		[Fact]
		public void Job12_AKidnapperShotFreesHisHostage_AShotThroughToTheHostageCosts_AShotVipFailsTheEscort()
		{
			// Mission 2-3: a kidnapper rises on one of three roof lifts holding a hostage beside him;
			// two shield bearers stand at the spots (4 NPCs). A head shot kills the kidnapper and
			// the hostage goes free: two NPCs fewer for one kill.
			string levels = "1,0,0|1,1,300;1,1,300;1,1,300;1,1,300;1,1,300;1,1,300|1,1,300;1,1,300;1,1,300;1,1,300;1,1,300;1,0,0";
			string[] lifts = { "163.16", "238.57", "313.98" };
			string output = PlayLevel(levels, 2, 2, Concat(new[] { "wait 4", "show" }, Sweep(lifts, "283.04", 6), new[] { "wait 4", "show" }));
			string[] screens = output.Split("scene: ");
			Assert.Equal("En:4", Value(screens[1], "GameUI/Game/Stats/Enemies"));
			Assert.Equal("En:2", Value(screens[2], "GameUI/Game/Stats/Enemies"));
			Assert.Equal("HS:1", Value(screens[2], "GameUI/Game/Stats/HeadShots"));

			// Shots at the hostage's body go through the kidnapper's and kill her: her penalty.
			string[] hostages = { "158.48", "231.29", "304.10" };
			output = PlayLevel(levels, 2, 2, Concat(new[] { "wait 4" }, Sweep(hostages, "242.47", 4), new[] { "show" }));
			Assert.Contains(Hud + "HitScore(Clone): -300", output);
			Assert.Contains(Hud + "HitMoney(Clone): -100", output);

			// Mission 2-6 (escort): head shots at the VIP, who waits at his start, kill him; the
			// escort fails with his HP at 0.
			output = PlayLevel(levels, 2, 5, "wait 2.5", "touch 403.54 208.57", "release", "press GameUI/Game/WeaponFire",
				"frames 30", "lift GameUI/Game/WeaponFire", "wait 8", "show");
			Assert.Equal("0", Value(output, Result + "Kills/Value"));
			Assert.Contains("sprite " + Result + "Kills/Caption: result_font_vip hp", output);
			Assert.Contains("Next [Next] color RGBA(0.500, 0.500, 0.500, 1.000) (disabled)", output);
		}

		[Fact]
		public void Job13_PauseStopsTheFight_OptionsAndResumeReturn_ExitEndsToLevelSelect()
		{
			string output = Play("wait 5", "click GameUI/Game/PauseButton", "show", "wait 10", "show",
				"click GameUI/Pause/PausePanel/Option", "show", "click GameUI/OptionPanel/Back",
				"click GameUI/Pause/PausePanel/Resume", "wait 5", "show", "home", "show", "click GameUI/Pause/PausePanel/Resume",
				"key Escape", "wait 3", "show", "click GameUI/Pause/PausePanel/Resume", "wait 2", "show",
				"click GameUI/Game/PauseButton", "click GameUI/Pause/PausePanel/Exit", "wait 8", "show",
				"click " + Result + "LevelSelect", "wait 3", "show");
			string[] screens = output.Split("scene: ");
			Assert.Contains("button GameUI/Pause/PausePanel/Resume", screens[1]);
			string hp = Value(screens[1], "GameUI/Game/HP/Value");
			Assert.Equal(hp, Value(screens[2], "GameUI/Game/HP/Value"));
			Assert.Contains("button GameUI/OptionPanel/Accept", screens[3]);
			Assert.DoesNotContain("button GameUI/Pause/PausePanel/Resume", screens[3]);
			Assert.DoesNotContain("button GameUI/Pause/PausePanel/Resume", screens[4]);
			Assert.True(int.Parse(Value(screens[4], "GameUI/Game/HP/Value")) < int.Parse(hp));
			// Sent to the background mid-mission, the game comes back paused.
			Assert.Contains("button GameUI/Pause/PausePanel/Resume", screens[5]);
			Assert.Contains("clicked GameUI/Pause/PausePanel/Resume", screens[5]);
			// The back key during play opens the pause page and nothing else; Resume plays on.
			Assert.StartsWith("Stage_Dust_Static_001", screens[6]);
			Assert.Contains("button GameUI/Pause/PausePanel/Resume", screens[6]);
			Assert.DoesNotContain(Result, screens[6]);
			Assert.DoesNotContain("button GameUI/Pause/PausePanel/Resume", screens[7]);
			Assert.Contains("button " + Result + "Retry", screens[8]);
			Assert.StartsWith("GameLevelSelect", screens[9]);
		}

		[Fact]
		public void Job14_TheWinPaysAndSavesItsRewardAndOpensTheNextLevel_ResultButtonsLeadOn()
		{
			string output = Play(Concat(WinMission(), new[] { "show", "prefs", "click " + Result + "BuyAmmo", "show",
				"key Escape", "click " + Result + "Next", "wait 3", "show" }));
			string[] screens = output.Split("scene: ");
			string result = screens[1];
			int total = int.Parse(Value(result, Result + "Cash/Total"));
			Assert.Equal(int.Parse(Value(result, Result + "Cash/Value")) + int.Parse(Value(result, Result + "Cash/Bonus")), total);
			Assert.True(int.Parse(Value(result, Result + "Score/Score")) > 0);
			Assert.Contains("int Cash = " + (2000 + total), output);
			// The store shows the cash with the reward; its back key returns to the result.
			Assert.Contains("label GameUI/Store/Panel/Cash: " + (2000 + total) + "\n", screens[2]);
			// Mission 1-1 keeps its star and score; 1-2 is open.
			Assert.Matches("CampaignLevelData = 1,0,0\\|1,1,\\d+;1,0,0", output);
			Assert.StartsWith("Stage_Jungle_Static_001", screens[3]);
			Assert.Contains("Mission 1-2", screens[3]);

			string retry = Play("wait 60", "click " + Result + "Retry", "wait 3", "show");
			Assert.Contains("Stage_Dust_Static_001\nlabel GameUI/MissionTips/Panel/Stage: [FFCC00]Mission 1-1[-]", retry);
			string store = Play("wait 60", "click " + Result + "Store", "wait 3", "show");
			Assert.Contains("scene: GunShop", store);
			// The lost mission keeps its unspent rounds; the store refills them for cash.
			string ammo = Play("wait 60", "click " + Result + "BuyAmmo", "show", "click GameUI/Store/Panel/Supply1/BuyAmmo", "show",
				"key Escape", "key Escape", "wait 3", "show");
			screens = ammo.Split("scene: ");
			Assert.Contains("label GameUI/Store/Panel/Supply1/Ammo: 120/240", screens[1]);
			Assert.Contains("label GameUI/Store/Panel/Cash: 2000", screens[1]);
			Assert.Contains("label GameUI/Store/Panel/Supply1/Ammo: 240/240", screens[2]);
			Assert.Contains("label GameUI/Store/Panel/Cash: 1760", screens[2]);
			// The back key: from the store to the result, from the result to the level select.
			Assert.StartsWith("GameLevelSelect", screens[3]);
		}
	}
}
