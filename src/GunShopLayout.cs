/*
 * Five layout values, from CHARACTER at 0 to FLASHBANG at 4, in declaration order.
 */
using System;

[System.Serializable]
public enum GunShopLayout 
{
	CHARACTER,
	NORMAL_WEAPON,
	M32,
	GRENADE,
	FLASHBANG,
}
