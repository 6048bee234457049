/*
 * Twelve modes, numbered from Campaign at 0 to Bottle at 11 in declaration order.
 */
using System;

[System.Serializable]
public enum GameMode
{
	Campaign,
	Survival,
	Hostage,
	VIP,
	Boss,
	Hunting,
	Assault,
	Training,
	FixTarget,
	MovingTarget,
	Barrel,
	Bottle,
}
