/*
 * Drives an enemy that fights while moving, with timings, counts and speeds read from the
 * per-enemy float table temp_data at the ITEM_ID slots. Once the status reaches forward, Update
 * advances the enemy every frame and switches to runaway when doMove reports true. The attack
 * cycle runs select target (which rolls whether to aim at a hostage), then wait, then attack. The
 * attack phase plays the scripted AI_Attack_Action entries once per shot and, after
 * ITEM_ID_ATTACK_COUNT shots, reloads and returns to target selection.
 */
using System;
using UnityEngine;

[Serializable]
public class AI_ENEMY_RUN_ATTACK : AI_ENEMY_BASE
{
	/// <summary>
	/// Never assigned, so it is 0; with the fields below it names slots 0 through 7 of temp_data.
	/// </summary>
	[NonSerialized]
	public static int ITEM_ID_FORWARD_SPEED_LEFT;

	/// <summary>
	/// Records whether the animator look-at is on, so do_WAIT_ATTACK turns it back on only once
	/// after do_ATTACK's reload has switched it off.
	/// </summary>
	private bool isAnimatorLookAt;

	/// <summary>
	/// Once set, base.Update is skipped for good, while the movement step in Update still runs.
	/// </summary>
	private bool isWithdrawing;

	[NonSerialized]
	public static int ITEM_ID_FORWARD_SPEED_RIGHT = 1;

	[NonSerialized]
	public static int ITEM_ID_FORWARD_SPEED = 2;

	[NonSerialized]
	public static int ITEM_ID_ATTACK_WAIT_TIME = 3;

	[NonSerialized]
	public static int ITEM_ID_ATTACK_PERIOD = 4;

	[NonSerialized]
	public static int ITEM_ID_ATTACK_COUNT = 5;

	[NonSerialized]
	public static int ITEM_ID_ATTACK_LOOP_COUNT = 6;

	[NonSerialized]
	public static int ITEM_ID_ATTACK_HOSTAGE = 7;

	public override void Start()
	{
		base.Start();
		isAttackableRight = false;
		isAttackableLeft = false;
		// A spawn below y = 0 is lifted to y = 1. The negated comparison also catches a NaN
		// height.
		if (!(base.transform.position.y >= 0f))
		{
			int num = 1;
			Vector3 position = base.transform.position;
			position.y = num;
			base.transform.position = position;
		}
	}

	public override void Update()
	{
		if (ai_status >= AI_ENEMY_BASE.STATUS_FORWARD)
		{
			// A dynamic enemy adds aiAnimation.getDirection() to slot 0, so a direction of 0 reads
			// the left speed and 1 the right speed. A static enemy always uses slot 2.
			currentSpeedIdx = ((!isDynamic) ? ITEM_ID_FORWARD_SPEED : (ITEM_ID_FORWARD_SPEED_LEFT + aiAnimation.getDirection()));
			if (doMove(temp_data[currentSpeedIdx], false))
			{
				ai_status = STATUS_RUNAWAY;
			}
		}
		if (!isWithdrawing)
		{
			base.Update();
		}
	}

	public override void start_Attack()
	{
		base.start_Attack();
		resetActionData();
		ai_status = AI_ENEMY_BASE.STATUS_SELECT_TARGET;
	}

	public override void stop_Attack()
	{
		resetActionData();
		ai_status = AI_ENEMY_BASE.STATUS_IDLE;
	}

	public override void do_INIT()
	{
		aiAnimation.setMoveAction(AIAnimation_Enemy.ANIMATION_SIDE_MOVE);
		if (isReverse)
		{
			curWayPoint = Find(enemyWayPointID, 0);
		}
		else
		{
			curWayPoint = FindEnd(enemyWayPointID);
		}
		setWaypoint(false);
		isLookTarget = false;
		isContinuedLook = false;
		checkTarget();
		aiAnimation.SetLookAtTarget(true);
		isAnimatorLookAt = true;
		ai_status = STATUS_FORWARD;
	}

	public override void do_FORWARD()
	{
		if (!isInitDirection)
		{
			isInitDirection = true;
		}
	}

	public override void do_SELECT_TARGET()
	{
		// Rolls an integer from 0 to 99 against a capped percentage. For example, temp_data[7] =
		// 20 with a weight of 1.5 gives 30, a 30% chance, and any product of 100 or more always
		// targets the hostage.
		attackHostage = (UnityEngine.Random.Range(0, 100) < Mathf.Min(100f, temp_data[ITEM_ID_ATTACK_HOSTAGE] * waveAttackHostageWeight));
		if (attackHostage && UnityEngine.Debug.isDebugBuild)
		{
			Debug.LogWarning("do_SELECT_TARGET attackHostage!!!");
		}
		base.do_SELECT_TARGET();
	}

	public override void do_WAIT_ATTACK()
	{
		// The wait is timed in seconds through deltaTime, and resetActionData clears the clock so
		// the attack period starts from zero.
		if (action_totaltime >= temp_data[ITEM_ID_ATTACK_WAIT_TIME])
		{
			resetActionData();
			ai_status = AI_ENEMY_BASE.STATUS_ATTACK;
		}
		else
		{
			action_totaltime += Time.deltaTime;
			if (!isAnimatorLookAt)
			{
				checkTarget();
				isAnimatorLookAt = true;
				aiAnimation.SetLookAtTarget(true);
			}
		}
	}

	public override void do_ATTACK()
	{
		// attackCount counts finished shots; when the quota is met, the loop counter rises and a
		// reload follows only while loops remain.
		if (attackCount >= temp_data[ITEM_ID_ATTACK_COUNT])
		{
			int num = attack_loop_count + 1;
			attack_loop_count = num;
			if (num < temp_data[ITEM_ID_ATTACK_LOOP_COUNT])
			{
				aiAnimation.Play(aiAnimation.getState(AIAnimation_Enemy.ANIMATION_RELOAD));
				ai_status = STATUS_RELOAD;
				aiAnimation.SetLookAtTarget(false);
				isAnimatorLookAt = false;
				// resetALL zeroes attackCount, so the next select-target pass starts a fresh burst
				// of shots.
				resetALL();
				aiAnimation.addBullet();
			}
		}
		else
		{
			// Each shot lasts ITEM_ID_ATTACK_PERIOD seconds in total, counted on action_totaltime.
			// When it runs out, the shot is counted and the action script restarts at entry 0.
			if (action_totaltime >= temp_data[ITEM_ID_ATTACK_PERIOD])
			{
				attackHandler = false;
				resetActionData();
				attackCount++;
				return;
			}
			action_time += Time.deltaTime;
			action_totaltime += Time.deltaTime;
			// When every scripted action has run, the rest of the period is simply waited out.
			if (action_index >= AI_Attack_Action.length)
			{
				return;
			}
			int num2 = action_status;
			switch (num2)
			{
			case 0:
			{
				// Each entry is a float array: [0] animation id, [1] trigger time, [2] stage hit
				// value (5 means eject a shell on load), [3] hit chance, [4] fixed duration or 0
				// to wait for the animation.
				object actionData = AI_Attack_Action[action_index];
				if (!(actionData is UnityScript.Lang.Array))
				{
					actionData = Boo.Lang.Runtime.RuntimeServices.Coerce(actionData, typeof(UnityScript.Lang.Array));
				}
				tempArray = (UnityScript.Lang.Array)actionData;
				temp_attack_action = (float[])tempArray.ToBuiltin(typeof(float));
				aiAnimation.Play(aiAnimation.getState((int)temp_attack_action[0]));
				last_action = (int)temp_attack_action[0];
				action_status++;
				checkTarget();
				aiAnimation.setTarget(target);
				aiAnimation.addBullet();
				aiAnimation.readyFire();
				break;
			}
			case 1:
				// attackHandler makes the fire or shell event happen once per action, at the first
				// frame action_time reaches the entry's trigger time.
				if (!(temp_attack_action[0] == (float)AIAnimation_Enemy.ANIMATION_ATTACK) || attackHandler || !(action_time >= temp_attack_action[1]))
				{
					if (!(temp_attack_action[0] == (float)AIAnimation_Enemy.ANIMATION_LOAD) || attackHandler || !(action_time >= temp_attack_action[1]))
					{
						// The action advances when its fixed duration [4] has elapsed, or, if [4]
						// is not positive, once the animation stops playing.
						if (!((!(temp_attack_action[4] > 0f)) ? (!aiAnimation.isPlaying()) : (action_time >= temp_attack_action[4])))
						{
							return;
						}
						action_index++;
						action_status = 0;
						action_time = 0f;
						attackHandler = false;
					}
					else if (temp_attack_action[2] == 5f)
					{
						attackHandler = true;
						aiAnimation.outShell();
					}
				}
				else
				{
					attackHandler = true;
					aiAnimation.fireLight();
					// With chance [3] the hit deals weapon damage; a [3] of 0, or a failed roll,
					// applies stage hit point value [2] instead. For example, [3] = 0.25 means a
					// roll under 0.25 damages.
					if (temp_attack_action[3] > 0f && !(UnityEngine.Random.Range(0f, 1f) >= temp_attack_action[3]))
					{
						applyDamage((float)hpScript.getWeaponDamage());
					}
					else
					{
						applyStageHitPoint((int)temp_attack_action[2]);
					}
				}
				break;
			}
		}
	}

	public override void do_RELOAD()
	{
		// Waits for the reload animation to finish; SELECT_TARGET then rolls the hostage chance
		// again.
		if (!aiAnimation.isPlaying())
		{
			ai_status = STATUS_SELECT_TARGET;
		}
	}

	public override void setWITHDRAW()
	{
		isWithdrawing = true;
		ai_status = STATUS_IDLE;
	}
}
