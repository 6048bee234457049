// Stand-in for UnityEngine.SystemInfo (a plain placeholder device), own code.
namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string deviceModel { get { return "StandIn Device"; } }

		public static string operatingSystem { get { return "Android OS (stand-in)"; } }
	}
}
