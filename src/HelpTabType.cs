/*
 * Three help tab values: CONTROL is 0, ITEMS is 1 and CREDITS is 2.
 */
using System;

[System.Serializable]
public enum HelpTabType
{
	CONTROL,
	ITEMS,
	CREDITS,
}
