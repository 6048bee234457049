/*
 * Five hurt kinds, from Gun at 0 to MGL at 4; Max is 5, their count.
 */
using System;

[System.Serializable]
public enum HurtKind
{
	Gun,
	HeadShot,
	GrenadeBomb,
	OilBomb,
	MGL,
	Max,
}
