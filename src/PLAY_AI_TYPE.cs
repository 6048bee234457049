using System;

/// <summary>
/// Ordinary NPC AI types: the NPC_PROFILE AI_TYPE value and the row of LevelData.NPC_AI_NAME.
/// WALK and WALK_S (shield) take their sub-type from the waypoint's AI flags, GUN_RIGHT a random
/// pair of its row. SPECIAL_AI_TYPE continues these numbers.
/// </summary>
[System.Serializable]
public enum PLAY_AI_TYPE
{
	WALK = 0,
	WALK_S = 1,
	GUN_RIGHT = 2,
}
