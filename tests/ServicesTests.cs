using Xunit;

namespace Tests
{
	/// <summary>Job 17: game services, push and analytics reach their stand-ins; sign-in fails plainly.</summary>
	public class ServicesTests
	{
		const string Menu = "touch 100 100\nrelease\nwait 2";

		[Fact]
		public void SignInAndCloudLoadFailThroughTheListenerWhilePushAndAnalyticsAreJoined()
		{
			string save = HostRun.NewSaveFolder();
			string first = HostRun.Run(save, "log on", Menu, "click MenuRoot/MainPanel/GameCenter",
				"click MenuRoot/AchievementPanel/Achievements", "wait 1", "click MenuRoot/AchievementPanel/Back",
				"click MenuRoot/MainPanel/Option", "click MenuRoot/OptionPanel/Tabs/TabProfile",
				"click MenuRoot/OptionPanel/Profile/CloudSave/Switch/On", "click MenuRoot/OptionPanel/Accept");
			Assert.Contains("GCMFacade.registerGCM", first);
			Assert.Contains("FlurryAndroid.logEvent: BuildInfo", first);
			Assert.Contains("MyGPGSEventListener.licenseCheckFailedEvent", first);
			Assert.Contains("MyGPGSEventListener.authenticationFailedEvent: not signed in", first);
			Assert.Contains("clicked MenuRoot/OptionPanel/Accept", first);

			// Cloud save on: the next start asks for the cloud data, which fails, and the menu goes on.
			string second = HostRun.Run(save, "log on", Menu, "click MenuRoot/MainPanel/Help");
			Assert.Contains("MyGPGSEventListener.loadCloudDataForKeyFailedEvent: not signed in", second);
			Assert.Contains("clicked MenuRoot/MainPanel/Help", second);
			Assert.DoesNotContain("Exception", first + second);
		}
	}
}
