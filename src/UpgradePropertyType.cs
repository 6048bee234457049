using System;

/// <summary>
/// Kind of row in the upgrade panel; UpgradeInfo indexes its two property rows by this value.
/// </summary>
[System.Serializable]
public enum UpgradePropertyType
{
	Attribute,
	Text,
}
