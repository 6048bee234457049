/*
 * Drives a gunner riding on a motorcycle. It idles with look-at on, and start_Attack begins the
 * cycle only after setMotorcycle has linked a motorcycle that reports isReachTurnPoint. The cycle
 * runs WAIT_ATTACK, then ATTACK. Timings and counts come from temp_data at the ITEM_ID_* indexes,
 * and each attack step is a float row of AI_Attack_Action. On death the motorcycle is told.
 */
using System;

[Serializable]
public class AI_MOTOR_GUNNER : AI_ENEMY_BASE
{
	[NonSerialized]
	public static int ITEM_ID_ATTACK_WAIT_TIME;
	private bool isAnimatorLookAt;
	private AI_MOTORCYCLE motorcycleAI;
	private bool isWithdrawing;

	[NonSerialized]
	public static int ITEM_ID_ATTACK_PERIOD = 1;

	[NonSerialized]
	public static int ITEM_ID_ATTACK_COUNT = 2;

	[NonSerialized]
	public static int ITEM_ID_ATTACK_LOOP_COUNT = 3;

	public override void  Start()
	{
		base.Start();
		isAttackableRight = false;
		isAttackableLeft = false;
		// A spawn below ground (y < 0) is raised to y = 1; any height of 0 or more is kept.
		if (!(transform.position.y >= 0))
		{
			UnityEngine.Vector3 pos = transform.position;
			pos.y = 1;
			transform.position = pos;
		}
	}

	public override void  start_Attack()
	{
		// The Unity bool cast is false for a missing or destroyed motorcycle, so nothing starts
		// until one is linked; after setWITHDRAW this call does nothing.
		if (!isWithdrawing && (bool)motorcycleAI && motorcycleAI.isReachTurnPoint)
		{
			resetActionData();
			aiAnimation.Play(aiAnimation.getState(AIAnimation_Motorcycle.ANIMATION_WAIT_ATTACK));
			ai_status = AI_ENEMY_BASE.STATUS_WAIT_ATTACK;
		}
	}

	public override void  stop_Attack()
	{
		resetActionData();
		ai_status = AI_ENEMY_BASE.STATUS_IDLE;
	}

	public override void  do_INIT()
	{
		aiAnimation.Play(aiAnimation.getState(AIAnimation_Motorcycle.ANIMATION_IDLE));
		isLookTarget = false;
		isContinuedLook = false;
		checkTarget();
		aiAnimation.SetLookAtTarget(true);
		isAnimatorLookAt = true;
		ai_status = AI_ENEMY_BASE.STATUS_IDLE;
	}

	public override void  do_WAIT_ATTACK()
	{
		// After ATTACK_WAIT_TIME seconds of summed deltaTime the state becomes ATTACK; until then
		// look-at is turned back on once if it was off.
		if (!(action_totaltime < temp_data[ITEM_ID_ATTACK_WAIT_TIME]))
		{
			resetActionData();
			ai_status = AI_ENEMY_BASE.STATUS_ATTACK;
		}
		else
		{
			action_totaltime += UnityEngine.Time.deltaTime;
			if (!isAnimatorLookAt)
			{
				checkTarget();
				isAnimatorLookAt = true;
				aiAnimation.SetLookAtTarget(true);
			}
		}
	}

	public override void  do_ATTACK()
	{
		// Rows are read as floats: [0] animation, [1] fire time, [2] value for applyStageHitPoint,
		// [3] chance of applyDamage, and [4] row length, where 0 or less means wait for the
		// animation to end. A burst ends after ATTACK_PERIOD seconds and adds to attackCount, and
		// after ATTACK_COUNT bursts goNext is called.
		if (!(attackCount >= temp_data[ITEM_ID_ATTACK_COUNT]))
		{
			if (!(action_totaltime < temp_data[ITEM_ID_ATTACK_PERIOD]))
			{
				attackHandler = false;
				resetActionData();
				attackCount++;
			}
			else
			{
				action_time += UnityEngine.Time.deltaTime;
				action_totaltime += UnityEngine.Time.deltaTime;
				if (action_index < AI_Attack_Action.length)
				{
					switch (action_status)
					{
						case 0:
						{
							tempArray = (UnityScript.Lang.Array)Boo.Lang.Runtime.RuntimeServices.Coerce(AI_Attack_Action[action_index], typeof(UnityScript.Lang.Array));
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
						{
							if (temp_attack_action[0] == AIAnimation_Motorcycle.ANIMATION_ATTACK && !attackHandler && !(action_time < temp_attack_action[1]))
							{
								attackHandler = true;
								aiAnimation.fireLight();
								// With [3] = 0.3, a roll of 0.25 calls applyDamage with hpScript's
								// weapon damage. A roll of 0.5, or any roll when [3] <= 0, goes to
								// applyStageHitPoint.
								if (!(temp_attack_action[3] <= 0) && !(UnityEngine.Random.Range(0f, 1f) >= temp_attack_action[3]))
								{
									applyDamage((float)hpScript.getWeaponDamage());
								}
								else
								{
									applyStageHitPoint((int)temp_attack_action[2]);
								}
							}
							else if ((temp_attack_action[4] <= 0) ? !aiAnimation.isPlaying() : !(action_time < temp_attack_action[4]))
							{
								action_index++;
								action_status = 0;
								action_time = 0;
								attackHandler = false;
							}
							break;
						}
					}
				}
			}
		}
		else
		{
			goNext();
		}
	}

	public override void  setRunaway()
	{
		ai_status = AI_ENEMY_BASE.STATUS_RUNAWAY;
		canRemoved = true;
	}

	public override void  setMotorcycle(AI_MOTORCYCLE _motorcycleAI)
	{
		motorcycleAI = _motorcycleAI;
	}

	public override void  do_DEAD()
	{
		if ((bool)motorcycleAI)
		{
			motorcycleAI.setGunnerDead();
		}
		base.do_DEAD();
	}

	public override void  setWITHDRAW()
	{
		ai_status = AI_ENEMY_BASE.STATUS_IDLE;
		isWithdrawing = true;
	}

	public override void  goNext()
	{
		// With ATTACK_LOOP_COUNT = 3, the first two calls go back to WAIT_ATTACK with a new
		// bullet, and the third leaves the status unchanged.
		if (!((attack_loop_count += 1) >= temp_data[ITEM_ID_ATTACK_LOOP_COUNT]))
		{
			aiAnimation.Play(aiAnimation.getState(AIAnimation_Motorcycle.ANIMATION_WAIT_ATTACK));
			ai_status = AI_ENEMY_BASE.STATUS_WAIT_ATTACK;
			resetALL();
			aiAnimation.addBullet();
		}
	}
}
