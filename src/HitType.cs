/*
 * Two hit types, WOOD at 0 and PAPER at 1; Max is 2, their count.
 */
using System;

[System.Serializable]
public enum HitType
{
	WOOD,
	PAPER,
	Max,
}
