using System;

/// <summary>
/// Named entries of ConstInstance's interface sound list (ConstInstance.PlaySound). The upgrade
/// tabs use the plain button click.
/// </summary>
[System.Serializable]
public enum SoundAssets
{
	UpgradeSelect = 0,
}
