/*
 * Two directions: Right is 0 and the default, and Left is 1.
 */
using System;

[System.Serializable]
public enum MoveDirection
{
	Right,
	Left,
}
