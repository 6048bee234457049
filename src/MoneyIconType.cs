/*
 * Two money icon values: Cash is 0 and the default, and Coin is 1.
 */
using System;

[System.Serializable]
public enum MoneyIconType
{
	Cash,
	Coin,
}
