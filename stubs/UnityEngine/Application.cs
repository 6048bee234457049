// Stand-in for UnityEngine.Application (scene loading through EngineLoop, quit, URLs, paths), own code.
namespace UnityEngine
{
	public enum SystemLanguage
	{
		English = 10,
	}

	public static class Application
	{
		public static bool isPlaying { get { return true; } }

		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }

		public static string persistentDataPath { get { return EngineLoop.DataFolder; } }

		public static string loadedLevelName { get { return EngineLoop.SceneName; } }

		public static void LoadLevel(string name) { EngineLoop.RequestLoad(name, false, null); }

		public static void LoadLevelAdditive(string name) { EngineLoop.RequestLoad(name, true, null); }

		/// <summary>The load happens at the end of the next frame; the operation is done then.</summary>
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			EngineLoop.RequestLoad(name, false, op);
			return op;
		}

		public static void OpenURL(string url) { EngineLoop.Output.WriteLine("open URL: " + url); }

		public static void Quit() { EngineLoop.QuitRequested = true; }
	}
}
