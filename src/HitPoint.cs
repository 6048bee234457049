/*
 * Serializable pair of a transform and an EFFECTKIND value, editable in the Inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class HitPoint
{
	public Transform dummy;
	public EFFECTKIND effectKind;
}
