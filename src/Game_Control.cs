/*
 * Relative is 0, so it is the default of an unset field; Touch is 1.
 */
using System;
[System.Serializable]
public enum Game_Control
{
	Relative,
	Touch,
}
