/*
 * Plays the logo, the main menu, options, help and achievements from fresh save folders through
 * HostRun text commands. Screens are found by splitting the output on "scene: ", and refused
 * clicks are found by their "not clickable" messages in the whole output. Two tests run twice on
 * one folder to prove that choices are saved. The achievement test writes prefs.txt itself, in the
 * same "type name = value" form that "prefs" prints, to start from chosen records.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Tests
{
	/// <summary>Jobs 1-5: the start, the main menu, options, help and achievements, as a player runs them.</summary>
	public class StartTests
	{
		[Fact]
		public void LogoShowsVersionThenTouchOpensTheMenuWhichTakesClicksAfterLoading()
		{
			// Screens: 1 is the logo, 2 the menu two waits after the touch, and 3 the help page.
			string output = HostRun.Run(HostRun.NewSaveFolder(),
				"show", "touch 100 100", "release", "wait 2", "show", "click MenuRoot/MainPanel/Help", "show");
			string[] screens = output.Split("scene: ");
			Assert.Contains("label UI Root/Logo/Version: v1.0.0(1)", screens[1]);
			Assert.StartsWith("MainMenu", screens[2]);
			Assert.Contains("button MenuRoot/MainPanel/Play", screens[2]);
			Assert.DoesNotContain("Loading...", screens[2]);
			Assert.Contains("clicked MenuRoot/MainPanel/Help", output);
			Assert.Contains("button MenuRoot/HelpPanel/Back", screens[3]);
			Assert.DoesNotContain("MenuRoot/MainPanel/Play", screens[3]);

			// A click on each frame from the touch on (a click runs a frame): none gets in while the
			// menu shows it is loading (its Start locks the clicks); the first after that opens the
			// options page.
			List<string> clicks = new List<string> { "touch 10 10", "release" };
			// 80 frames must be more than the menu's loading time. If no click got in, IndexOf
			// would return -1 and Substring would throw.
			for (int i = 0; i < 80; i++) clicks.AddRange(new[] { "show", "click MenuRoot/MainPanel/Option" });
			output = HostRun.Run(HostRun.NewSaveFolder(), clicks.ToArray());
			// Everything printed before the first accepted click.
			string before = output.Substring(0, output.IndexOf("clicked MenuRoot/MainPanel/Option"));
			Assert.Contains("Loading...", before);
			// The last screen shown before that click no longer shows loading, so the click was
			// taken only once loading had ended.
			Assert.DoesNotContain("Loading...", before.Substring(before.LastIndexOf("scene: ")));
			Assert.Contains("button MenuRoot/OptionPanel/Accept", output);
		}

		const string Menu = "touch 100 100\nrelease\nwait 2";

		[Fact]
		public void MainMenuButtonsOpenLinksAndPagesGoToTheServiceLoadTheNextSceneAndQuit()
		{
			// Only the prefix of the mail link is checked. The back key on the options page is
			// checked by the Play button coming back.
			string output = HostRun.Run(HostRun.NewSaveFolder(), Menu, "log on",
				"click MenuRoot/MainPanel/Facebook", "click MenuRoot/MainPanel/Mail", "click MenuRoot/MainPanel/Challenge",
				"click MenuRoot/MainPanel/Option", "key escape", "show", "click MenuRoot/MainPanel/Play", "wait 2", "show");
			Assert.Contains("open URL: http://m.facebook.com/", output);
			Assert.Contains("open URL: mailto:support@", output);
			Assert.Contains("PlayGameServices.showLeaderboards: not signed in", output);
			// The back key closes the options page and the menu comes back; it does not quit.
			Assert.Contains("button MenuRoot/MainPanel/Play", output);
			Assert.Contains("scene: GameLevelSelect", output);
			// The leading newline matches only a line that starts with quit.
			Assert.DoesNotContain("\nquit", output);

			// After Quit the run ends: the later "show" prints no scene, and "quit" is the last
			// line.
			string quit = HostRun.Run(HostRun.NewSaveFolder(), Menu, "click MenuRoot/MainPanel/Quit", "wait 1", "show");
			Assert.EndsWith("quit\n", quit);
			Assert.DoesNotContain("scene:", quit);
		}

		[Fact]
		public void OptionsAcceptSavesForTheNextStartWhileCancelRestores()
		{
			string save = HostRun.NewSaveFolder();
			// Accept saves the first set of choices. The later changes to sound and level are
			// cancelled before prefs prints, so the saved line must still be the accepted one.
			string first = HostRun.Run(save, Menu, "click MenuRoot/MainPanel/Option",
				"click MenuRoot/OptionPanel/Control/Mode/Relative", "slide MenuRoot/OptionPanel/Control/Sensitivity 0.8",
				"click MenuRoot/OptionPanel/Control/AntiShake/High", "show", "click MenuRoot/OptionPanel/Tabs/TabEffect",
				"click MenuRoot/OptionPanel/Effect/Level/Low", "slide MenuRoot/OptionPanel/Effect/Sound 0.3",
				"slide MenuRoot/OptionPanel/Effect/Music 0.4", "click MenuRoot/OptionPanel/Tabs/TabProfile",
				"click MenuRoot/OptionPanel/Profile/Country/Country2", "click MenuRoot/OptionPanel/Profile/CloudSave/Switch/On",
				"click MenuRoot/OptionPanel/Accept", "click MenuRoot/MainPanel/Option", "click MenuRoot/OptionPanel/Tabs/TabEffect",
				"slide MenuRoot/OptionPanel/Effect/Sound 0.9", "click MenuRoot/OptionPanel/Effect/Level/High",
				"click MenuRoot/OptionPanel/Cancel", "prefs");
			Assert.Contains("sprite MenuRoot/OptionPanel/Control/AntiShakeLabel: option_font_enhance accuracy", first);
			// The closing newline pins the whole value, not just its start.
			Assert.Contains("string GameSetting = 0,50,30,2,0,40,80,3,2,1\n", first);

			// A fresh run on the same folder reads back the accepted settings.
			string second = HostRun.Run(save, Menu, "click MenuRoot/MainPanel/Option", "show",
				"click MenuRoot/OptionPanel/Tabs/TabEffect", "show");
			// The newline right after the bracket means the line ends there, so a suffix such as a
			// colour or "(disabled)" would fail the match.
			Assert.Contains("button MenuRoot/OptionPanel/Control/Mode/Relative [Relative]\n", second);
			Assert.Contains("slider MenuRoot/OptionPanel/Control/Sensitivity: 0.80", second);
			Assert.Contains("button MenuRoot/OptionPanel/Control/AntiShake/High [High]\n", second);
			Assert.Contains("button MenuRoot/OptionPanel/Effect/Level/Low [Low]\n", second);
			Assert.Contains("slider MenuRoot/OptionPanel/Effect/Sound: 0.30", second);
			Assert.Contains("slider MenuRoot/OptionPanel/Effect/Music: 0.40", second);
		}

		[Fact]
		public void HelpTabsSwitchPagesMailPrintsItsAddressAndBackReturns()
		{
			string output = HostRun.Run(HostRun.NewSaveFolder(), Menu, "click MenuRoot/MainPanel/Help", "show",
				"click MenuRoot/HelpPanel/Tabs/TabItems", "show", "click MenuRoot/HelpPanel/Mail",
				"click MenuRoot/HelpPanel/Back", "show");
			// Screens: 1 is the control page, 2 the items tab, and 3 the menu after Back. The mail
			// link is printed after screen 2's show, so it falls in that screen's text.
			string[] screens = output.Split("scene: ");
			Assert.Contains("label MenuRoot/HelpPanel/Control/Text", screens[1]);
			Assert.Contains("button MenuRoot/HelpPanel/Tabs/TabItems [tab_items_on]", screens[2]);
			Assert.Contains("label MenuRoot/HelpPanel/Items/Text", screens[2]);
			Assert.DoesNotContain("HelpPanel/Control/Text", screens[2]);
			Assert.Contains("open URL: mailto:support@", screens[2]);
			Assert.Contains("button MenuRoot/MainPanel/Play", screens[3]);
			Assert.DoesNotContain("HelpPanel", screens[3]);
		}

		[Fact]
		public void AchievementAwardsArePaidOnceEachTierAndKept()
		{
			string save = HostRun.NewSaveFolder();
			// Seeds the records before the first start. A tier can pay only once its record
			// reaches that tier's goal.
			File.WriteAllText(Path.Combine(save, "prefs.txt"), "string Record = 15,0,0,500\n");
			string a = "click MenuRoot/AchievementPanel/Table/Achievement0";
			// Rows 00 and 03 are clicked more times than they have tiers to pay. The extra clicks
			// must be refused, not paid twice.
			string first = HostRun.Run(save, Menu, "click MenuRoot/MainPanel/GameCenter", "log on",
				a + "0/Receive", a + "0/Receive", a + "1/Receive", a + "3/Receive", a + "3/Receive", a + "3/Receive", a + "3/Receive",
				"click MenuRoot/AchievementPanel/Leaderboards", "click MenuRoot/AchievementPanel/Achievements", "wait 1",
				"show", "click MenuRoot/AchievementPanel/Back", "show");
			// Headshots 15: tier 1 (10) is paid once, tier 2 (50) not yet; primary kills 0: nothing.
			Assert.Equal(1, first.Split("clicked MenuRoot/AchievementPanel/Table/Achievement00/Receive").Length - 1);
			Assert.Contains("not clickable: MenuRoot/AchievementPanel/Table/Achievement01/Receive", first);
			Assert.Contains("label MenuRoot/AchievementPanel/Table/Achievement00/Value: 15/50", first);
			// Throwable kills 500: all three tiers paid, then the row is completed.
			Assert.Contains("not clickable: MenuRoot/AchievementPanel/Table/Achievement03/Receive", first);
			Assert.Contains("label MenuRoot/AchievementPanel/Table/Achievement03/Complete: Completed", first);
			Assert.Contains("label MenuRoot/AchievementPanel/Coin: 1860", first);
			Assert.Contains("PlayGameServices.showLeaderboards: not signed in", first);
			Assert.Contains("PlayGameServices.showAchievements: not signed in", first);
			// The tiers that the records reach (headshots 10; throwable kills 5, 25, 100) are
			// reported to the service, which answers each as failed: nobody is signed in.
			Assert.Equal(4, first.Split("PlayGameServices.unlockAchievement(").Length - 1);
			Assert.Equal(4, first.Split("MyGPGSEventListener.unlockAchievementFailedEvent(").Length - 1);
			Assert.Contains("button MenuRoot/MainPanel/Play", first.Substring(first.LastIndexOf("scene: ")));

			// Only the save carries over: the coin total, the next headshot tier's name and the
			// completed row must all come back.
			string second = HostRun.Run(save, Menu, "click MenuRoot/MainPanel/GameCenter", "show");
			Assert.Contains("label MenuRoot/AchievementPanel/Coin: 1860", second);
			Assert.Contains("label MenuRoot/AchievementPanel/Table/Achievement00/Name: Sharpshooter 2", second);
			Assert.Contains("label MenuRoot/AchievementPanel/Table/Achievement03/Complete: Completed", second);
		}
	}
}
