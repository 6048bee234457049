/*
 * Drives a helicopter that crosses once on a fly-around path chosen by its starting side, firing
 * only between start_Attack and stop_Attack calls. Movement runs in Update rather than do_FORWARD,
 * so the helicopter keeps flying while waiting and attacking, and reaching the path end switches
 * it to STATUS_RUNAWAY. setWITHDRAW idles it and stops base.Update from running.
 */
using System;
using UnityEngine;

using Boo.Lang.Runtime;

using UnityScript.Lang;
[Serializable]
public class AI_HELICOPTER_RUN_ATTACK : AI_HELICOPTER_BASE
{
	[NonSerialized]
	private static int ITEM_ID_FORWARD_SPEED;
	private bool isGoRight;
	/// <summary>
	/// Set by setWITHDRAW; once true, base.Update no longer runs.
	/// </summary>
	private bool isWithdrawing;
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
	public AI_HELICOPTER_RUN_ATTACK()
	{
		isGoRight = true;
	}

	public override void Start()
	{
		base.Start();
		resetAttackMode();
		if (thisTransform.position.y < 0)
		{
			Vector3 position = thisTransform.position;
			position.y = 1;
			thisTransform.position = position;
		}
	}

	public override void resetAttackMode()
	{
		isAttackableRight = false;
		isAttackableLeft = false;
		isContinuedLook = true;
	}

	public override void Update()
	{
		// Short-circuiting keeps doMove from running before FORWARD or during DIE. This check sits
		// outside the isWithdrawing test, so it still applies after setWITHDRAW.
		if (ai_status >= STATUS_FORWARD && ai_status != STATUS_DIE && doMove())
		{
			ai_status = STATUS_RUNAWAY;
		}
		if (!isWithdrawing)
		{
			base.Update();
		}
	}

	public override void start_Attack()
	{
		if (ai_status != STATUS_DIE)
		{
			base.start_Attack();
			resetActionData();
			ai_status = STATUS_WAIT_ATTACK;
		}
	}

	public override void stop_Attack()
	{
		if (ai_status != STATUS_DIE)
		{
			resetActionData();
			ai_status = STATUS_IDLE;
		}
	}

	public override void do_INIT()
	{
		isGoRight = thisTransform.position.x > 0;
		setPathData(PathType.MOVE_AROUND, AnimationClipArray[3][isGoRight ? 0 : 1][0], temp_data[ITEM_ID_FORWARD_SPEED]);
		ai_status = STATUS_FORWARD;
	}

	/// <summary>
	/// Left empty because Update already moves the helicopter.
	/// </summary>
	public override void do_FORWARD()
	{
	}

	public override void do_WAIT_ATTACK()
	{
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
		// While the helicopter is not attackable, this returns before the timers advance, so
		// bursts pause instead of running out.
		if (!checkAttackable())
		{
			return;
		}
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
			// Once ATTACK_LOOP_COUNT cycles are done, the handler returns every frame while still
			// in ATTACK and no longer fires.
			attack_loop_count++;
			if (attack_loop_count >= temp_data[ITEM_ID_ATTACK_LOOP_COUNT])
			{
				return;
			}
			ai_status = STATUS_WAIT_ATTACK;
			resetALL();
		}
	}

	public override void setWITHDRAW()
	{
		isWithdrawing = true;
		ai_status = STATUS_IDLE;
	}

	public override void do_DEAD()
	{
		// Removed at once when off its starting side or at x = 0; otherwise it crashes with clip 1
		// for a right start and clip 0 for a left start.
		if (!(isGoRight && thisTransform.position.x > 0f) && !(!isGoRight && thisTransform.position.x < 0f))
		{
			do_Destroy();
			return;
		}
		setPathData(PathType.DIE, AnimationClipArray[4][isGoRight ? 1 : 0][0], temp_data[ITEM_ID_CRASH_SPEED]);
		ai_status = STATUS_DIE;
	}
}
