/*
 * Slides an object, by default its own, toward negative world x at moveDistance units per second
 * when the selected level's first data value is 6 or 3; in every other level it stays still.
 */
using System;
using UnityEngine;

[Serializable]
public class GameObjectMove : MonoBehaviour
{
	public GameObject moveTarget;

	public float moveDistance = 0.5f;

	private Transform target_transform;

	public virtual void Start()
	{
		if (moveTarget == null)
		{
			moveTarget = gameObject;
		}
		target_transform = moveTarget.transform;
		// The level data is looked up from the currently selected main and sub level indices.
		int[] levelData = LevelData.getLevelData((int)ConstInstance.mainLevelSelectIndex, (int)ConstInstance.subLevelSelectIndex);
		int num = levelData[0];
		if (num == 6 || num == 3)
		{
			moveDistance = 1f;
		}
		else
		{
			moveDistance = 0;
		}
		// Start already applies one frame's step before the first Update.
		target_transform.position -= Vector3.right * moveDistance * Time.deltaTime;
	}

	public virtual void Update()
	{
		if (moveDistance == 0)
		{
			target_transform.position -= Vector3.zero;
		}
		else
		{
			target_transform.position -= Vector3.right * moveDistance * Time.deltaTime;
		}
	}

	public virtual void Main()
	{
	}
}
