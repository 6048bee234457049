using System;
using UnityEngine;

/// <summary>
/// One target range of the training scene (fixed boards, moving targets, barrels or bottles; the
/// level data's RangeTarget kind picks it). TrainingGameControl queues a wave's targets and hands
/// each to setDummyObj when its show time comes; the range places it on a free spot (allDummy) and
/// counts it until it is hit or lost (subObjNumber). Once every spot is taken, or when the wave's
/// targets are all gone (the control calls setCanInitState), the wave's clock runs and the control
/// sets up the next wave (setRangeData, gameStart).
/// </summary>
[Serializable]
public class RangeTarget : MonoBehaviour
{
	/// <summary>The spots where a target shows up.</summary>
	public GameObject[] allDummy;
	/// <summary>
	/// Moving targets start at a spot and walk off it, so a spot never stays taken; a target
	/// that has a MoveTargetAI takes the spot's direction from moveDirection (same index) when
	/// given.
	/// </summary>
	public bool isMoveTarget;
	public MoveDirection[] moveDirection;
	/// <summary>Placed targets are parented to their spot (moving targets are not).</summary>
	public bool parentToDummy = true;

	private GameObject[] dummyObj;
	private int objNumber;
	private bool isStart;
	private bool isInitState;
	private bool isPause;
	private int nextMoveDummy;

	public virtual void Awake()
	{
		setRangeData();
	}

	/// <summary>
	/// Readies the range for a new wave, not started: the spots whose targets are gone or dead
	/// are free; a live target left from a wave that ran out of time keeps its spot and still
	/// counts, as the control's count of targets left does.
	/// </summary>
	public virtual void setRangeData()
	{
		GameObject[] old = dummyObj;
		dummyObj = new GameObject[(allDummy != null) ? allDummy.Length : 0];
		objNumber = 0;
		for (int i = 0; old != null && i < old.Length && i < dummyObj.Length; i++)
		{
			if (!isMoveTarget && inPlay(old[i]))
			{
				dummyObj[i] = old[i];
				objNumber++;
			}
		}
		nextMoveDummy = 0;
		isStart = false;
		isInitState = false;
	}

	/// <summary>Starts taking the wave's targets.</summary>
	public virtual void gameStart()
	{
		isStart = true;
		isInitState = false;
	}

	/// <summary>True while the wave runs and targets may be placed.</summary>
	public virtual bool canAddObjet()
	{
		return isStart && !isInitState && !isPause;
	}

	/// <summary>True once no more targets can come: the wave's clock runs and the next one may be set up.</summary>
	public virtual bool canInitObject()
	{
		return isInitState && !isPause;
	}

	/// <summary>The wave's targets are all gone: the range waits for the next wave.</summary>
	public virtual void setCanInitState()
	{
		isInitState = true;
		isStart = false;
	}

	/// <summary>
	/// Places a target on a free spot and counts it. False when every spot is taken, so the
	/// control keeps the target queued.
	/// </summary>
	public virtual bool setDummyObj(GameObject go)
	{
		if (go == null || allDummy == null || allDummy.Length == 0)
		{
			return false;
		}
		int idx = -1;
		if (isMoveTarget)
		{
			idx = nextMoveDummy;
			nextMoveDummy = (nextMoveDummy + 1) % allDummy.Length;
		}
		else
		{
			for (int i = 0; i < allDummy.Length; i++)
			{
				// A spot is free again once its target died (hit), was destroyed or hidden.
				if (!inPlay(dummyObj[i]))
				{
					idx = i;
					break;
				}
			}
		}
		if (idx < 0)
		{
			return false;
		}
		Transform spot = allDummy[idx].transform;
		go.transform.position = spot.position;
		go.transform.rotation = spot.rotation;
		if (parentToDummy && !isMoveTarget)
		{
			go.transform.parent = spot;
		}
		if (isMoveTarget && moveDirection != null && idx < moveDirection.Length)
		{
			MoveTargetAI moveTarget = go.GetComponent<MoveTargetAI>();
			if (moveTarget != null)
			{
				moveTarget.moveDirection = moveDirection[idx];
			}
		}
		dummyObj[idx] = go;
		objNumber++;
		// A full range takes no more targets: the wave's clock runs from here (canInitObject),
		// and the control ends the wave when its time is up, even with targets left.
		if (!isMoveTarget && System.Array.TrueForAll(dummyObj, d => d == go || inPlay(d)))
		{
			isInitState = true;
		}
		return true;
	}

	/// <summary>
	/// A placed target still in play: there, shown and alive. A shot target plays its death for a
	/// while before ModelHP destroys it; it is out of play from the shot on.
	/// </summary>
	private static bool inPlay(GameObject go)
	{
		if (go == null || !go.activeSelf)
		{
			return false;
		}
		ModelHP hp = go.GetComponent<ModelHP>();
		return hp == null || hp.hp > 0f;
	}

	/// <summary>One placed target was hit or got away.</summary>
	public virtual void subObjNumber()
	{
		if (objNumber > 0)
		{
			objNumber--;
		}
	}

	/// <summary>Targets placed and still in play.</summary>
	public virtual int getObjNumber()
	{
		return objNumber;
	}

	public virtual void Pause()
	{
		isPause = true;
	}

	public virtual void Resume()
	{
		isPause = false;
	}
}
