/*
 * Walks a hostage along its waypoints and switches it to STATUS_RUNAWAY when doMove returns true.
 * A stop_Attack call while it is not leaving makes it wave and face the target in do_THANKS. When
 * the wave animation stops, it plays Walk and resumes walking.
 */
using System;
using UnityEngine;
[Serializable]
public class AI_HOSTAGE : AI_HOSTAGE_BASE
{
	[NonSerialized]
	public static int ITEM_ID_FORWARD_SPEED;
	public AI_HOSTAGE()
	{
	}

	public override void Start()
	{
		base.Start();
	}

	public override void stop_Attack()
	{
		if (!isLeaving)
		{
			aiAnimation.Play(aiAnimation.getState(AIAnimation_Hostage.ANIMATION_WAVE));
			ai_status = STATUS_THANKS;
		}
		base.stop_Attack();
	}

	public override void do_INIT()
	{
		aiAnimation.setMoveAction(AIAnimation_Hostage.ANIMATION_WALK);
		curWayPoint = FindEnd(enemyWayPointID);
		setWaypoint(false);
		ai_status = STATUS_FORWARD;
	}

	public override void do_FORWARD()
	{
		if (doMove(temp_data[ITEM_ID_FORWARD_SPEED]))
		{
			ai_status = STATUS_RUNAWAY;
		}
	}

	public override void do_THANKS()
	{
		RotateTowards(target.position);
		if (!aiAnimation.isPlaying())
		{
			aiAnimation.Play("Walk");
			ai_status = STATUS_FORWARD;
		}
	}
}
