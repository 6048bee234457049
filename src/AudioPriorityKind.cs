/*
 * NORMAL is 0 and BOOM is set to 3, so FIRE becomes 4 and MAX 5; no member has 1 or 2.
 */
using System;

[System.Serializable]
public enum AudioPriorityKind
{
	NORMAL,
	BOOM = 3,
	FIRE,
	MAX,
}
