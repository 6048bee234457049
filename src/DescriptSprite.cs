/*
 * Holds a single member, FLASHBANG, which takes the value 0 and is the default.
 */
using System;

[System.Serializable]
public enum DescriptSprite
{
	FLASHBANG,
}
