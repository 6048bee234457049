/*
 * Bit flags, one bit each, so values can be OR-ed together; for example LIFT | AWAKE gives 1 + 8 =
 * 9.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum EnemyAI_Type
{
	LIFT = 1 << 0,
	MOVING = 1 << 1,
	RUNNING_ATTACK = 1 << 2,
	AWAKE = 1 << 3,
}
