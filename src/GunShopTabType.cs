/*
 * Four tab values, from CHARACTER at 0 to EQUIPMENT at 3, in declaration order.
 */
using System;

[System.Serializable]
public enum GunShopTabType
{
	CHARACTER,
	PRIMARYGUN,
	SECONDARYGUN,
	EQUIPMENT,
}
