using System;
using UnityEngine;

/// <summary>
/// A training target waiting to be shown: TrainingGameControl adds deltaTime to timecnt and shows
/// go once timecnt passes timeUp and the range takes it.
/// </summary>
[Serializable]
public class TShowObject
{
	public GameObject go;
	public float timecnt;
	public float timeUp;

	public TShowObject(GameObject _go, float _timeUp)
	{
		go = _go;
		timeUp = _timeUp;
		timecnt = 0;
	}
}
