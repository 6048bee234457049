using System;

/// <summary>
/// Named numbers shared by the game code.
/// </summary>
[System.Serializable]
public class CONST_NAME_INT
{
	/// <summary>
	/// Weapon slot (InputControl weapon mode, PlayerInfo.weaponKills index): slot 2 is the
	/// throwable.
	/// </summary>
	[System.Serializable]
	public enum WEAPON_MODE
	{
		GRENADE_0 = 2,
	}
}
