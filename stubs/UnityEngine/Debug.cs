// Stand-in for UnityEngine.Debug, own code. Prints to EngineLoop.Output only when EngineLoop.LogEnabled;
// isDebugBuild is false, as in a released build.
namespace UnityEngine
{
	public static class Debug
	{
		public static bool isDebugBuild { get { return false; } }

		public static void Log(object message) { Write("", message); }
		public static void Log(object message, Object context) { Write("", message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogWarning(object message, Object context) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }
		public static void LogError(object message, Object context) { Write("Error: ", message); }

		static void Write(string kind, object message)
		{
			if (!EngineLoop.LogEnabled) return;
			EngineLoop.Output.WriteLine(kind + (message == null ? "Null" : message.ToString()));
		}
	}
}
