// Stand-in for UnityEngine.Screen, own code. The host sets the size (default 960x640).
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; set; } = 960;

		public static int height { get; set; } = 640;
	}
}
