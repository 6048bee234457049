/*
 * Drives a hostage who rides a lift up beside a kidnapper and, once freed, rides back down and
 * leaves the scene. do_FORWARD climbs with GetUpMove; on arrival the hostage idles in HELP, or
 * goes straight to THANKS through setKidnapperDead if the kidnapper has already died. THANKS waves
 * until the animation ends, setWithdrawStatus sends the hostage back to waypoint 0 with
 * GetDownMove, and do_RUNAWAY destroys it. The paired AI_KIDNAPPER_LIFT calls saveKidnappedPos,
 * setWithdraw and setKidnapperDead, and this class calls that kidnapper's setHostageDead.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AI_HOSTAGE_KIDNAPPED : AI_HOSTAGE_BASE
{
	[NonSerialized]
	public static int ITEM_ID_LIFT_SPEED;

	/// <summary>
	/// Lerp factor for the x/z slide, grown by Time.deltaTime each frame and shared by GetUpMove
	/// and GetDownMove. A value of 0 makes the next call snapshot savePos, and each finished move
	/// sets it back to 0.
	/// </summary>
	private new float moveCnt;

	private Vector3 savePos;

	private bool isKidnapperAlive;

	private AI_KIDNAPPER_LIFT kidnapperAI;

	/// <summary>
	/// Spot recorded when the kidnapper grabs the hostage. Vector3.zero stands for "not recorded",
	/// so setKidnappedPos leaves the transform alone in that case.
	/// </summary>
	private Vector3 kidnappedPos;

	public AI_HOSTAGE_KIDNAPPED()
	{
		isKidnapperAlive = true;
		kidnappedPos = Vector3.zero;
	}

	static AI_HOSTAGE_KIDNAPPED()
	{
	}

	public override void Start()
	{
		base.Start();
		savePos = base.transform.position;
		// The hostage is moved only by writing transform.position, so any CharacterController on
		// it is removed.
		CharacterController component = gameObject.GetComponent(typeof(CharacterController)) as CharacterController;
		if ((bool)(UnityEngine.Object)component)
		{
			UnityEngine.Object.Destroy(component);
		}
		aiAnimation.setMoveAction(AIAnimation_Hostage.ANIMATION_LIFT_MOVE_KIDNAPPED);
		aiAnimation.setIdleAction(AIAnimation_Hostage.ANIMATION_IDLE_KIDNAPPED);
		aiAnimation.setDeadAction(AIAnimation_Hostage.ANIMATION_DEAD_KIDNAPPED);
		aiAnimation.setFlashedAction(AIAnimation_Hostage.ANIMATION_FLASHED_KIDNAPPED);
		aiAnimation.setFlashResumeAction(AIAnimation_Hostage.ANIMATION_FLASH_RESUME_KIDNAPPED);
	}

	public override void start_Attack()
	{
	}

	public override void stop_Attack()
	{
	}

	public override void do_INIT()
	{
		PickNextWaypoint(false);
		aiAnimation.Play(aiAnimation.getState(AIAnimation_Hostage.ANIMATION_LIFT_MOVE_KIDNAPPED));
		ai_status = AI_HOSTAGE_BASE.STATUS_FORWARD;
		// Shifts the current position and the target by the same x -0.4 and z +0.5, so the climb
		// path keeps its shape: (2, 0, 3) becomes (1.6, 0, 3.5).
		float x = base.transform.position.x - 0.4f;
		Vector3 position = base.transform.position;
		position.x = x;
		base.transform.position = position;
		float z = base.transform.position.z + 0.5f;
		Vector3 position2 = base.transform.position;
		position2.z = z;
		base.transform.position = position2;
		target_waypointPosition.x = target_waypointPosition.x - 0.4f;
		target_waypointPosition.z = target_waypointPosition.z + 0.5f;
	}

	public override void do_FORWARD()
	{
		// HELP is set before setKidnapperDead is called, so that method's status range check
		// passes and it moves straight on to THANKS.
		if (GetUpMove(temp_data[ITEM_ID_LIFT_SPEED]))
		{
			ai_status = AI_HOSTAGE_BASE.STATUS_HELP;
			if (isKidnapperAlive)
			{
				aiAnimation.Play(aiAnimation.getState(AIAnimation_Hostage.ANIMATION_IDLE_KIDNAPPED));
				aiAnimation.fixDirection(true);
			}
			else
			{
				setKidnapperDead();
			}
		}
	}

	public override void do_HELP()
	{
	}

	public override void do_THANKS()
	{
		RotateTowards(target.position);
		// Withdrawal starts only after the wave animation has finished.
		if (!aiAnimation.isPlaying())
		{
			setWithdrawStatus();
		}
	}

	public override void do_WITHDRAW()
	{
		if (GetDownMove(temp_data[ITEM_ID_LIFT_SPEED]))
		{
			ai_status = AI_HOSTAGE_BASE.STATUS_RUNAWAY;
		}
	}

	public override void do_RUNAWAY()
	{
		// Runs once, since the object is destroyed at the end; the save counter rises only if the
		// kidnapper is dead.
		AI_Base.gameControl.eraseNpc(gameObject);
		if (!isKidnapperAlive)
		{
			AI_Base.gameControl.updateHostageSave();
		}
		if ((bool)(UnityEngine.Object)hpScript.deadObject)
		{
			UnityEngine.Object.Destroy(hpScript.deadObject);
		}
		UnityEngine.Object.Destroy(gameObject);
	}

	public override void do_DEAD()
	{
		if ((bool)(UnityEngine.Object)kidnapperAI)
		{
			kidnapperAI.setHostageDead();
		}
		base.do_DEAD();
	}

	public override bool GetUpMove(float speed)
	{
		// Raises y by speed * deltaTime, clamped at the target height, while x and z lerp from
		// savePos. At speed 2 and deltaTime 0.05, a 3-unit climb takes 30 frames while x/z arrive
		// after 20, because Mathf.Lerp clamps the factor at 1. Arrival snaps the whole position to
		// the target and returns true.
		if (base.transform.position.y < target_waypointPosition.y)
		{
			Vector3 position = base.transform.position;
			position.y = position.y + speed * Time.deltaTime;
			base.transform.position = position;
			if (base.transform.position.y >= target_waypointPosition.y)
			{
				Vector3 position2 = base.transform.position;
				position2.y = target_waypointPosition.y;
				base.transform.position = position2;
			}
		}
		if (moveCnt == 0f)
		{
			savePos = base.transform.position;
		}
		Vector3 position3 = base.transform.position;
		position3.x = Mathf.Lerp(savePos.x, target_waypointPosition.x, moveCnt);
		base.transform.position = position3;
		Vector3 position4 = base.transform.position;
		position4.z = Mathf.Lerp(savePos.z, target_waypointPosition.z, moveCnt);
		base.transform.position = position4;
		moveCnt += Time.deltaTime;
		if (base.transform.position.y >= target_waypointPosition.y)
		{
			moveCnt = 0f;
			base.transform.position = target_waypointPosition;
			return true;
		}
		return false;
	}

	public override bool GetDownMove(float speed)
	{
		// Mirrors GetUpMove: lowers y, clamped at the target height, with the same x/z lerp and
		// the same moveCnt reset on arrival.
		if (base.transform.position.y > target_waypointPosition.y)
		{
			Vector3 position = base.transform.position;
			position.y = position.y - speed * Time.deltaTime;
			base.transform.position = position;
			if (base.transform.position.y <= target_waypointPosition.y)
			{
				Vector3 position2 = base.transform.position;
				position2.y = target_waypointPosition.y;
				base.transform.position = position2;
			}
		}
		if (moveCnt == 0f)
		{
			savePos = base.transform.position;
		}
		Vector3 position3 = base.transform.position;
		position3.x = Mathf.Lerp(savePos.x, target_waypointPosition.x, moveCnt);
		base.transform.position = position3;
		Vector3 position4 = base.transform.position;
		position4.z = Mathf.Lerp(savePos.z, target_waypointPosition.z, moveCnt);
		base.transform.position = position4;
		moveCnt += Time.deltaTime;
		if (base.transform.position.y <= target_waypointPosition.y)
		{
			moveCnt = 0f;
			base.transform.position = target_waypointPosition;
			return true;
		}
		return false;
	}

	public override void setKidnapper(AI_KIDNAPPER_LIFT _kidnapperAI)
	{
		kidnapperAI = _kidnapperAI;
		aiAnimation.setAnimatorCullingModeAlways();
	}

	public override void saveKidnappedPos()
	{
		kidnappedPos = base.transform.position;
	}

	public override void setKidnappedPos()
	{
		if (kidnappedPos != Vector3.zero)
		{
			base.transform.position = kidnappedPos;
		}
	}

	public override void setKidnapperDead()
	{
		isKidnapperAlive = false;
		// Only a hostage whose status runs from HELP up to just before WITHDRAW reacts now.
		// Earlier, just the flag changes, and do_FORWARD applies it on arrival.
		if (ai_status >= AI_HOSTAGE_BASE.STATUS_HELP && ai_status < AI_HOSTAGE_BASE.STATUS_WITHDRAW)
		{
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.LogWarning(base.name + "->setKidnapperDead");
			}
			setKidnappedPos();
			aiAnimation.Play(aiAnimation.getState(AIAnimation_Hostage.ANIMATION_WAVE_KIDNAPPED));
			ai_status = AI_HOSTAGE_BASE.STATUS_THANKS;
		}
	}

	public override void setWithdraw()
	{
		setKidnappedPos();
		setWithdrawStatus();
	}

	public override void setWithdrawStatus()
	{
		aiAnimation.fixDirection(false);
		curWayPoint = Find(enemyWayPointID, 0);
		setWaypoint(false, false);
		aiAnimation.Play(aiAnimation.getState(AIAnimation_Hostage.ANIMATION_LIFT_MOVE_KIDNAPPED));
		ai_status = AI_HOSTAGE_BASE.STATUS_WITHDRAW;
	}
}
