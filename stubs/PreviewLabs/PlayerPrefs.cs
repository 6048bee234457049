// Stands in for PreviewLabs.PlayerPrefs (a cached PlayerPrefs replacement). src/OptionHandler.cs
// imports the namespace but calls none of its members; the game's prefs go through
// UnityEngine.PlayerPrefs.
namespace PreviewLabs
{
	public static class PlayerPrefs
	{
	}
}
