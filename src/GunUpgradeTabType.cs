/*
 * Seven upgrade tab values, from DAMAGE at 0 to GRENADE at 6, in declaration order.
 */
using System;

[System.Serializable]
public enum GunUpgradeTabType
{
	DAMAGE,
	MAGAZINE,
	MUFFLER,
	RELOAD,
	LOAD,
	SCOPE,
	GRENADE,
}
