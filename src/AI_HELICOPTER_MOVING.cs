/*
 * Drives a helicopter through one scripted cycle. It flies in on a path chosen by its side, waits
 * while facing the target and fires timed bursts. It then takes random fly-around paths between
 * further attack rounds until ATTACK_LOOP_COUNT is reached, and then flies out. temp_data supplies
 * speeds, timings and counts through the ITEM_ID_ indices, and finishing the fly-out leaves the
 * helicopter in STATUS_RUNAWAY.
 */
using System;
using UnityEngine;

using Boo.Lang.Runtime;

using UnityScript.Lang;
[Serializable]
public class AI_HELICOPTER_MOVING : AI_HELICOPTER_BASE
{
	[NonSerialized]
	private static int ITEM_ID_FORWARD_SPEED;
	[NonSerialized]
	private static int ITEM_ID_ATTACK_WAIT_TIME = 1;
	[NonSerialized]
	private static int ITEM_ID_ATTACK_PERIOD = 2;
	[NonSerialized]
	private static int ITEM_ID_ATTACK_COUNT = 3;
	[NonSerialized]
	private static int ITEM_ID_ATTACK_LOOP_COUNT = 4;
	[NonSerialized]
	private static int ITEM_ID_CRASH_SPEED = 5;

	public override void Start()
	{
		base.Start();
		if (thisTransform.position.y < 0)
		{
			Vector3 position = thisTransform.position;
			position.y = 1;
			thisTransform.position = position;
		}
	}

	public override void Update()
	{
		base.Update();
	}

	public override void do_INIT()
	{
		setPathData(PathType.MOVE_IN, AnimationClipArray[0][(thisTransform.position.x > 0) ? 0 : 1][0], temp_data[ITEM_ID_FORWARD_SPEED]);
		ai_status = STATUS_FORWARD;
	}

	public override void do_FORWARD()
	{
		if (doMove())
		{
			aiAnimation.fixDirection(true);
			resetActionData();
			ai_status = STATUS_WAIT_ATTACK;
		}
	}

	public override void do_WAIT_ATTACK()
	{
		SmoothLookAt(target.position);
		if (action_totaltime >= temp_data[ITEM_ID_ATTACK_WAIT_TIME])
		{
			resetActionData();
			ai_status = STATUS_ATTACK;
		}
		else
		{
			action_totaltime += Time.deltaTime;
		}
	}

	public override void do_ATTACK()
	{
		SmoothLookAt(target.position);
		// Runs the same burst logic as the boss: ATTACK_COUNT bursts of ATTACK_PERIOD seconds,
		// stepping through AI_Attack_Action entries. Here the helicopter always turns toward the
		// target.
		if (attackCount < temp_data[ITEM_ID_ATTACK_COUNT])
		{
			if (action_totaltime >= temp_data[ITEM_ID_ATTACK_PERIOD])
			{
				attackHandler = false;
				resetActionData();
				attackCount++;
				return;
			}
			action_time += Time.deltaTime;
			action_totaltime += Time.deltaTime;
			if (action_index < AI_Attack_Action.length)
			{
				switch (action_status)
				{
				case 0:
					tempArray = (UnityScript.Lang.Array)RuntimeServices.Coerce(AI_Attack_Action[action_index], typeof(UnityScript.Lang.Array));
					temp_attack_action = (float[])tempArray.ToBuiltin(typeof(float));
					action_status++;
					aiAnimation.readyFire();
					break;
				case 1:
					// Each entry fires once, when action_time reaches entry[1], on the side given
					// by entry[0] (0 left, 1 right, any other value fireLight), and it advances at
					// entry[4]. For example, {1, 0.3, …, 0.8} fires right at 0.3 s and moves on at
					// 0.8 s.
					if (!attackHandler && !(action_time < temp_attack_action[1]))
					{
						attackHandler = true;
						if (checkAttackable())
						{
							if (temp_attack_action[0] == 0f)
							{
								aiAnimation.fireLightL();
							}
							else if (temp_attack_action[0] == 1f)
							{
								aiAnimation.fireLightR();
							}
							else
							{
								aiAnimation.fireLight();
							}
						}
					}
					else if (!(action_time < temp_attack_action[4]))
					{
						action_index++;
						action_status = 0;
						action_time = 0f;
						attackHandler = false;
						aiAnimation.addBullet();
					}
					break;
				}
			}
		}
		else
		{
			goNext();
		}
	}

	public override void do_WITHDRAW()
	{
		// Unlike the boss, reaching the end of the fly-out does not restart the cycle.
		if (doMove())
		{
			ai_status = STATUS_RUNAWAY;
		}
	}

	public override void setWITHDRAW()
	{
		// Presetting the counter to the limit makes the increment in goNext exceed it (a limit of
		// 3 becomes 4), so the helicopter flies out at once.
		attack_loop_count = (int)temp_data[ITEM_ID_ATTACK_LOOP_COUNT];
		goNext();
	}

	public override void goNext()
	{
		attack_loop_count++;
		if (attack_loop_count >= temp_data[ITEM_ID_ATTACK_LOOP_COUNT])
		{
			setPathData(PathType.MOVE_OUT, AnimationClipArray[2][thisTransform.position.x > 0 ? 0 : 1][0], temp_data[ITEM_ID_FORWARD_SPEED]);
			ai_status = STATUS_WITHDRAW;
			return;
		}
		checkPathArea();
		int num = UnityEngine.Random.Range(0, Extensions.get_length(AnimationClipArray[1][(int)flyPathAreaIndex]));
		setPathData(PathType.MOVE_AROUND, AnimationClipArray[1][(int)flyPathAreaIndex][num], temp_data[ITEM_ID_FORWARD_SPEED]);
		resetALL();
		ai_status = STATUS_FORWARD;
	}

	public override void do_DEAD()
	{
		// && binds before ||, so a helicopter on MOVE_OUT is removed in any status and one on
		// MOVE_IN only while FORWARD.
		if (ai_status == STATUS_FORWARD && pathTypeIndex == PathType.MOVE_IN || pathTypeIndex == PathType.MOVE_OUT)
		{
			do_Destroy();
			return;
		}
		// With Die_X = (2, -2), x = 3 picks crash clip 1, x = 0 picks either, and x = -5 picks
		// clip 0.
		int index = (thisTransform.position.x > Die_X.x) ? 1 : ((thisTransform.position.x >= Die_X.y) ? UnityEngine.Random.Range(0, 2) : 0);
		setPathData(PathType.DIE, AnimationClipArray[4][index][0], temp_data[ITEM_ID_CRASH_SPEED]);
		ai_status = STATUS_DIE;
	}
}
