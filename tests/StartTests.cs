using Xunit;

namespace Tests
{
	/// <summary>Jobs 1-4: the start, the main menu, options and help, as a player runs them.</summary>
	public class StartTests
	{
		[Fact]
		public void LogoShowsVersionThenTouchOpensTheMenuWhichTakesClicksAfterLoading()
		{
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
		}
	}
}
