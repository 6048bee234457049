/*
 * Each test starts the host as a separate process on a new, empty save folder, so it plays as a
 * new player. It then splits the printed text on "scene: ", so element 1 is the first screen
 * printed, element 2 the second, and element 0 is whatever came before the first.
 */
using Xunit;

namespace Tests
{
	/// <summary>Job 6: level select, as a player runs it from the main menu.</summary>
	public class LevelSelectTests
	{
		/// <summary>
		/// Run joins its arguments with newlines, so this single argument with embedded newlines
		/// counts as five typed commands.
		/// </summary>
		const string Open = "touch 100 100\nrelease\nwait 2\nclick MenuRoot/MainPanel/Play\nwait 2";
		const string Root = "LevelSelectRoot/";

		[Fact]
		public void NewPlayerSeesTrainingAndMission1Open_PlayLoadsTheChosenMission_BackAndStoreLeave()
		{
			string output = HostRun.Run(HostRun.NewSaveFolder(), Open, "show", "click " + Root + "Main/Back", "wait 2", "show",
				"click MenuRoot/MainPanel/Play", "wait 2", "click " + Root + "Tabs/Play", "wait 2", "show");
			string[] screens = output.Split("scene: ");
			Assert.StartsWith("GameLevelSelect", screens[1]);
			Assert.Contains("label " + Root + "Main/TotalStar: 0", screens[1]);
			Assert.DoesNotContain("Level_1/Locked", screens[1]);
			Assert.DoesNotContain("Level_2/Locked", screens[1]);
			Assert.Contains("Level_3/Locked", screens[1]);
			Assert.Contains("label " + Root + "SubLevels/SubLevel_1_0/Text: 1-1 Campaign", screens[1]);
			Assert.DoesNotContain("SubLevel_1_0/Lock", screens[1]);
			Assert.Contains("sprite " + Root + "SubLevels/SubLevel_1_1/Lock", screens[1]);
			Assert.StartsWith("MainMenu", screens[2]);
			// This is checked against the whole output rather than one screen: the Play tab, with
			// no mission chosen, starts this stage.
			Assert.Contains("Stage_Dust_Static_001", output);

			// A second run on its own fresh folder, so the store check does not depend on the
			// first run's state.
			string store = HostRun.Run(HostRun.NewSaveFolder(), Open, "click " + Root + "Main/Store", "wait 2", "show");
			Assert.Contains("GunShop", store);
		}

		[Fact]
		public void LockedLevelsDoNotStart_AFocusedOpenOneStartsOnTap()
		{
			string output = HostRun.Run(HostRun.NewSaveFolder(), Open,
				"click " + Root + "SubLevels/SubLevel_1_1", "wait 2", "show",
				"click " + Root + "Tabs/List/Level_3", "click " + Root + "SubLevels/SubLevel_2_0", "click " + Root + "Tabs/Play", "wait 2", "show",
				"click " + Root + "Tabs/List/Level_1", "click " + Root + "SubLevels/SubLevel_0_0", "wait 2", "show");
			string[] screens = output.Split("scene: ");
			Assert.StartsWith("GameLevelSelect", screens[1]);
			Assert.DoesNotContain("SubLevel_1_0/Mask", screens[1]);
			Assert.Contains("sprite " + Root + "SubLevels/SubLevel_1_1/Mask", screens[1]);
			Assert.StartsWith("GameLevelSelect", screens[2]);
			Assert.Contains("not clickable: " + Root + "Tabs/Play", output);
			Assert.Contains("Tabs/Play [Play] color RGBA(0.500, 0.500, 0.500, 1.000) (disabled)", screens[2]);
			Assert.Contains("sprite " + Root + "Tabs/LockTip/Text: unlock_010", screens[2]);
			// The locked sub level tried earlier must never have loaded a stage; only the open one
			// clicked last does.
			Assert.DoesNotContain("Stage_Jungle_Static_00", output);
			Assert.Contains("Stage_Range_Static_001", output);
		}
	}
}
