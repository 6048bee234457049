// Stands in for the game's copy of the PlayerPrefsX helper (extra PlayerPrefs functions), of which
// src/OptionHandler.cs (debug page) calls only the two record deletions. The whole saved record is
// kept in UnityEngine.PlayerPrefs, one record per install.
using UnityEngine;

public static class PlayerPrefsX
{
	// The current record is the one record of this install: its saved values are deleted.
	public static void deleteCurrentRecord()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
	}

	public static void deleteAllRecord()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
	}
}
