/*
 * Right is 0 and therefore the default; Left is 1 and TwoHand is 2.
 */
using System;

[System.Serializable]
public enum HandKind
{
	Right,
	Left,
	TwoHand
}
