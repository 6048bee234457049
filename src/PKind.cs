/*
 * Two value kinds, Bool at 0 and Float at 1, in declaration order.
 */
using System;

[System.Serializable]
public enum PKind
{
	Bool,
	Float,
}
