/*
 * Runs a boss helicopter in one of two modes chosen from its remaining HP. Mode 0 flies in, waits
 * facing the target and fires timed bursts. Then goNext either picks a new fly-around path or,
 * after ATTACK_LOOP_COUNT loops, flies out. Mode 1 follows one long fly-around path that Update
 * advances, and it fires only between start_Attack and stop_Attack calls. When either path ends,
 * resetAIMode runs: it picks the mode again, repositions the helicopter and restarts at
 * STATUS_INIT, so the boss keeps cycling until it dies.
 */
using System;
using UnityEngine;

using Boo.Lang.Runtime;

using UnityScript.Lang;
[Serializable]
public class AI_HELICOPTER_BOSS : AI_HELICOPTER_BASE
{
	/// <summary>
	/// Indices into temp_data; this one has no initializer, so it is 0.
	/// </summary>
	[NonSerialized]
	private static int ITEM_ID_FORWARD_SPEED;
	private float originalHP;
	private bool isGoRight;
	private int currentAIMode;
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
	public AI_HELICOPTER_BOSS()
	{
		isGoRight = true;
		currentAIMode = 0;
	}

	public override void Start()
	{
		base.Start();
		if (thisTransform.position.y < 0)
		{
			Vector3 position = thisTransform.position;
			position.y = 1;
			thisTransform.position = position;
		}
		resetAIMode();
	}

	public override void resetPosition()
	{
		randomRange = new Vector3(UnityEngine.Random.Range(-curWayPoint.randomRange, curWayPoint.randomRange), UnityEngine.Random.Range(-curWayPoint.randomRangeY, curWayPoint.randomRangeY), 0f);
		if (Debug.isDebugBuild)
		{
			Debug.Log("randomRange = " + randomRange);
		}
		Vector3 value;
		// Keeps the helicopter on its current side by mirroring the waypoint x: a waypoint x of -8
		// with a current x of 3 gives x = 8 plus the random offset.
		if (thisTransform.position.x > 0)
		{
			value = new Vector3(Mathf.Abs(curWayPoint.transform.position.x), curWayPoint.transform.position.y, curWayPoint.transform.position.z);
			this.thisTransform.position = value + this.randomRange;
		}
		else
		{
			value = new Vector3(0f - Mathf.Abs(curWayPoint.transform.position.x), curWayPoint.transform.position.y, curWayPoint.transform.position.z);
			this.thisTransform.position = value + this.randomRange;
		}
	}

	public override void resetAIMode()
	{
		originalHP = hpScript.getOriginalHP();
		float hP = hpScript.getHP();
		if (Debug.isDebugBuild)
		{
			Debug.Log("resetAIMode() currentHP/originalHP = " + hP / originalHP);
		}
		// A ratio of 0.6 or more gives mode 0 and one below 0.3 gives mode 1. In between it is 0
		// or 1 at random, since integer Random.Range excludes 2; for example 45 of 100 HP gives
		// 0.45, the random case.
		if ((double)(hP / originalHP) >= 0.6)
		{
			currentAIMode = 0;
		}
		else if ((double)(hP / originalHP) >= 0.3)
		{
			currentAIMode = UnityEngine.Random.Range(0, 2);
		}
		else
		{
			currentAIMode = 1;
		}
		if (Debug.isDebugBuild)
		{
			Debug.Log("resetAIMode() currentAIMode = " + currentAIMode);
		}
		setAIData(currentAIMode);
		resetALL();
		attack_loop_count = 0;
		resetPosition();
		ai_status = STATUS_INIT;
	}

	public override void start_Attack()
	{
		// In mode 1 attacks are started from outside: each call restarts the action timers and
		// enters WAIT_ATTACK unless the helicopter is dying.
		if (currentAIMode == 1)
		{
			if (ai_status != STATUS_DIE)
			{
				base.start_Attack();
				resetActionData();
				ai_status = STATUS_WAIT_ATTACK;
			}
		}
		else
		{
			base.start_Attack();
		}
	}

	public override void stop_Attack()
	{
		if (currentAIMode == 1)
		{
			if (ai_status != STATUS_DIE)
			{
				resetActionData();
				ai_status = STATUS_IDLE;
			}
		}
	}

	public override void Update()
	{
		// Short-circuiting runs doMove only in mode 1 and only at FORWARD or later but not DIE, so
		// the path keeps advancing through WAIT_ATTACK and ATTACK.
		if (currentAIMode == 1 && ai_status >= STATUS_FORWARD && ai_status != STATUS_DIE && doMove())
		{
			resetAIMode();
		}
		base.Update();
	}

	public override void do_INIT()
	{
		if (currentAIMode == 0)
		{
			setPathData(PathType.MOVE_IN, AnimationClipArray[0][(thisTransform.position.x > 0) ? 0 : 1][0], temp_data[ITEM_ID_FORWARD_SPEED]);
			isAttackableRight = false;
			isAttackableLeft = false;
			isContinuedLook = false;
		}
		else
		{
			isGoRight = thisTransform.position.x > 0;
			setPathData(PathType.MOVE_AROUND, AnimationClipArray[3][isGoRight ? 0 : 1][0], temp_data[ITEM_ID_FORWARD_SPEED]);
			isAttackableRight = false;
			isAttackableLeft = false;
			isContinuedLook = true;
		}
		ai_status = STATUS_FORWARD;
	}

	public override void do_FORWARD()
	{
		if (currentAIMode == 0 && doMove())
		{
			resetActionData();
			ai_status = STATUS_WAIT_ATTACK;
		}
	}

	public override void do_WAIT_ATTACK()
	{
		if (currentAIMode == 0)
		{
			SmoothLookAt(target.position);
		}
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
		if (currentAIMode == 0)
		{
			SmoothLookAt(target.position);
		}
		// Fires ATTACK_COUNT bursts of ATTACK_PERIOD seconds each, stepping through
		// AI_Attack_Action entries. Each entry is a float array: [0] picks fireLightL (0),
		// fireLightR (1) or fireLight, [1] is the fire time and [4] the time to advance. For
		// example, {0, 0.2, …, 0.5} fires left at 0.2 s and advances at 0.5 s.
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
		else if (currentAIMode == 0)
		{
			goNext();
		}
		else
		{
			// Mode 1 repeats wait and attack until ATTACK_LOOP_COUNT is reached, then returns
			// every frame without firing until the path check in Update calls resetAIMode.
			attack_loop_count++;
			if (attack_loop_count >= temp_data[ITEM_ID_ATTACK_LOOP_COUNT])
			{
				return;
			}
			ai_status = STATUS_WAIT_ATTACK;
			resetALL();
		}
	}

	public override void do_WITHDRAW()
	{
		if (doMove())
		{
			resetAIMode();
		}
	}

	public override void do_DEAD()
	{
		if (currentAIMode == 0)
		{
			// && binds before ||, so a helicopter on MOVE_OUT is removed in any status and one on
			// MOVE_IN only while FORWARD.
			if (ai_status == STATUS_FORWARD && pathTypeIndex == PathType.MOVE_IN || pathTypeIndex == PathType.MOVE_OUT)
			{
				do_Destroy();
				return;
			}
			// With Die_X = (2, -2), x = 3 gives crash clip 1, x = -5 gives clip 0, and x between
			// them gives either at random.
			int index = (thisTransform.position.x > Die_X.x) ? 1 : ((thisTransform.position.x >= Die_X.y) ? UnityEngine.Random.Range(0, 2) : 0);
			setPathData(PathType.DIE, AnimationClipArray[4][index][0], temp_data[ITEM_ID_CRASH_SPEED]);
			ai_status = STATUS_DIE;
		}
		else if (!(isGoRight && thisTransform.position.x > 0f) && !(!isGoRight && thisTransform.position.x < 0f))
		{
			// In mode 1 the helicopter is removed once it is off its starting side or at x = 0;
			// otherwise it crashes with clip 1 for a right start and clip 0 for a left start.
			do_Destroy();
		}
		else
		{
			setPathData(PathType.DIE, AnimationClipArray[4][isGoRight ? 1 : 0][0], temp_data[ITEM_ID_CRASH_SPEED]);
			ai_status = STATUS_DIE;
		}
	}

	public override void goNext()
	{
		// Counts loops since resetAIMode. With a limit of 3 the third call flies out; earlier
		// calls pick a random fly-around clip for the flyPathAreaIndex left by checkPathArea.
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
	[Serializable]
	public enum Helicopter_Boss_Mode
	{
		MOVING,
		ATTACK
	}
}
