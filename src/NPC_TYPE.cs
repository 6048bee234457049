using System;

/// <summary>
/// Waypoint NPC kinds as bit flags: a level NPC's point kind and a waypoint's flags_NpcType are
/// matched bit by bit in EnemyWayPoint. Every value is a single bit, so that filterNpcType only
/// returns real kinds. NULL marks an NPC that takes no waypoint.
/// </summary>
[System.Serializable]
public enum NPC_TYPE
{
	ENEMY = 1 << 0,
	LASER_SHIELD = 1 << 1,
	NULL = 1 << 2,
}
