/*
 * Five button values numbered 0 to 4, BUY through SELECT, in declaration order.
 */
using System;

[System.Serializable]
public enum ButtonSprite
{
	BUY,
	TRY,
	EQUIP,
	UPGRADE,
	SELECT,
}
