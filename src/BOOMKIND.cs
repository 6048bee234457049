/*
 * Three kinds, Normal, Flash and BigBomb, numbered 0 to 2; Max is 3, their count.
 */
using System;
[System.Serializable]
public enum BOOMKIND
{
	Normal,
	Flash,
	BigBomb,
	Max,
}
