using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the bullet marks (decals) in the scene: at most MaxMarks live, the oldest goes when a new
/// one comes, and each new mark is pushed a little further off the surface than the live ones so
/// overlapping marks do not flicker.
/// </summary>
public class BulletMarkManager
{
	public static int MaxMarks = 30;
	public static float PushStep = 0.0005f;

	private static List<GameObject> marks = new List<GameObject>();

	/// <summary>
	/// Registers a mark and returns the extra push distance for it.
	/// </summary>
	public static float Add(GameObject mark)
	{
		marks.RemoveAll(delegate (GameObject go) { return go == null; });
		while (marks.Count >= MaxMarks)
		{
			GameObject oldest = marks[0];
			marks.RemoveAt(0);
			UnityEngine.Object.Destroy(oldest);
		}
		marks.Add(mark);
		return marks.Count * PushStep;
	}
}
