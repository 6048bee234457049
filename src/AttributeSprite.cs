/*
 * Eight attribute values numbered 0 through 7, from DAMAGE to SKILL, in declaration order.
 */
using System;

[System.Serializable]
public enum AttributeSprite
{
	DAMAGE,
	ACCURACY,
	FIRERATE,
	CLIP,
	RELOAD,
	STABLE,
	HP,
	SKILL,
}
