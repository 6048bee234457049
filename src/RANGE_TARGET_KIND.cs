using System;

/// <summary>
/// What a training-range CollisionRange zone watches: moving targets that get away, or jars that
/// leave the table.
/// </summary>
[System.Serializable]
public enum RANGE_TARGET_KIND
{
	MOVE_TARGET,
	JAR_TARGET,
}
