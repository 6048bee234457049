/*
 * Six sounds, from Button at 0 to Armor at 5; Max is 6, their count.
 */
using System;

[System.Serializable]
public enum OTHER_SOUND_LIST
{
	Button,
	Back,
	BuyBullet,
	Error,
	Buy,
	Armor,
	Max,
}
