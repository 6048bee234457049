using System;

/// <summary>
/// Start zones beside the view as bit flags (a waypoint's flags_enabled_StarterArea may hold
/// several). NPCs that walk into an outside zone run away.
/// </summary>
[System.Serializable]
public enum StarterArea
{
	Inside_Left = 1 << 0,
	Inside_Right = 1 << 1,
	Outside_Left = 1 << 2,
	Outside_Right = 1 << 3,
}
