/*
 * Three option tab values: CONTROL is 0, EFFECT is 1 and PROFILE is 2.
 */
using System;

[System.Serializable]
public enum OptionTabType
{
	CONTROL,
	EFFECT,
	PROFILE,
}
