using System;

/// <summary>
/// NPC AI types that GameControl places as groups (a motorcycle with its riders, a kidnapper with
/// a hostage) or by themselves. They share the AI_TYPE numbers with PLAY_AI_TYPE and follow it.
/// </summary>
[System.Serializable]
public enum SPECIAL_AI_TYPE
{
	HOSTAGE = 3,
	KIDNAPPER = 4,
	MOTORCYCLE = 5,
	HELICOPTER_BOSS = 6,
}
