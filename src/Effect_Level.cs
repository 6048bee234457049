using System;

[System.Serializable]
public enum Effect_Level
{
	/// <summary>
	/// No level recorded yet.
	/// </summary>
	None = -1,
	Normal = 0,
	/// <summary>
	/// Low is 2, above High, so numeric comparison does not rank quality.
	/// </summary>
	High = 1,
	Low = 2,
}
