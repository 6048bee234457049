/*
 * Drives a civilian NPC through a status machine, running one status step per Update; subclasses
 * supply the INIT, FORWARD, ACTION and WITHDRAW behaviour. A flash interrupts the machine:
 * setFlashTime raises isFlashed, and on the next Update the NPC switches to WITHDRAW toward the
 * next waypoint and plays the flashed animation. RUNAWAY removes the NPC from the game controller
 * and destroys it along with any dead object.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class AI_CIVILIAN_BASE : AI_Base
{
	protected static int STATUS_INIT = 0;

	protected static int STATUS_FORWARD = 1;

	protected static int STATUS_ACTION = 2;

	protected static int STATUS_WITHDRAW = 3;

	protected static int STATUS_RUNAWAY = 4;

	protected int ai_status = STATUS_INIT;

	protected int action_index;

	protected int action_status;

	protected float action_time;

	protected float action_totaltime;

	protected int attack_loop_count;

	protected int attackCount;

	protected bool attackHandler;

	protected float attackTime = 0.5f;

	public bool testFlashOn;

	public override void Start()
	{
		base.Start();
		// The AI_Data list is converted once into a float array, and subclasses read their numbers
		// from it by item index.
		temp_data = (float[])AI_Data.ToBuiltin(typeof(float));
		// The NPC starts on its current waypoint, so curWayPoint has to be set by the time this
		// line runs.
		transform.position = curWayPoint.transform.position;
	}

	public override void Update()
	{
		base.Update();
		// Flash handling runs before the status step, so a switch to WITHDRAW takes effect in the
		// same frame.
		if (isFlashed)
		{
			updateFlashStatus();
		}
		// testFlashOn is a one-shot toggle: it fires one flash and then clears itself.
		if (testFlashOn)
		{
			setFlashTime(0);
			testFlashOn = false;
		}
		int num = ai_status;
		if (num == STATUS_INIT)
		{
			do_INIT();
		}
		else if (num == STATUS_FORWARD)
		{
			do_FORWARD();
		}
		else if (num == STATUS_ACTION)
		{
			do_ACTION();
		}
		else if (num == STATUS_WITHDRAW)
		{
			do_WITHDRAW();
		}
		else if (num == STATUS_RUNAWAY)
		{
			do_RUNAWAY();
		}
	}

	public override void do_INIT()
	{
	}

	public override void do_FORWARD()
	{
	}

	public virtual void do_ACTION()
	{
	}

	public override void do_WITHDRAW()
	{
	}

	public override void do_RUNAWAY()
	{
		gameControl.eraseNpc(gameObject);
		if ((bool)hpScript.deadObject)
		{
			UnityEngine.Object.Destroy(hpScript.deadObject);
		}
		UnityEngine.Object.Destroy(gameObject);
	}

	public override void do_FLASH()
	{
	}

	public override void setFlashTime(float time)
	{
		isFlashed = true;
	}

	public override void updateFlashStatus()
	{
		isFlashed = false;
		// Only a flash outside a withdrawal picks a new waypoint; a flash during withdrawal just
		// replays the flashed animation.
		if (ai_status != STATUS_WITHDRAW)
		{
			ai_status = STATUS_WITHDRAW;
			curWayPoint = FindNext(enemyWayPointID, enemyWayPointStepID, isReverse);
			setWaypoint(false);
		}
		aiAnimation.Play(aiAnimation.getState(aiAnimation.getFlashedAction()), 1f, false);
	}

	public override void do_DEAD()
	{
		// The civilian kill is reported before the base death handling runs.
		gameControl.updateCivilianKill();
		base.do_DEAD();
	}
}
