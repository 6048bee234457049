/*
 * Four item states: Buy is 0, Own is 1, Equip is 2 and Lock is 3; Buy is the default.
 */
using System;

[System.Serializable]
public enum ItemStatus
{
	Buy,
	Own,
	Equip,
	Lock,
}
