/*
 * Same one-bit-per-flag scheme but without RUNNING_ATTACK, so AWAKE sits at bit 2, value 4.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum EnemyAI_Type_Shield
{
	LIFT = 1 << 0,
	MOVING = 1 << 1,
	AWAKE = 1 << 2,
}
