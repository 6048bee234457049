/*
 * Runs a shield enemy that holds an awake-idle pose until start_Attack plays its wake animation
 * and turns on target tracking. It then waits IDLE_WAIT_TIME in AWAKE, plays the
 * AI_Attack_Wait_Action rows in WAIT_ATTACK and fires the AI_Attack_Action rows in ATTACK, facing
 * the target in all three states. goNext loops back to AWAKE until ATTACK_LOOP_COUNT rounds are
 * done, then drops to IDLE.
 */
using System;

[Serializable]
public class AI_SHIELD_AWAKE : AI_ENEMY_BASE
{
	[NonSerialized]
	public static int ITEM_ID_IDLE_WAIT_TIME;
	[NonSerialized]
	public static int ITEM_ID_ATTACK_WAIT_TIME = 1;

	[NonSerialized]
	public static int ITEM_ID_ATTACK_PERIOD = 2;

	[NonSerialized]
	public static int ITEM_ID_ATTACK_COUNT = 3;

	[NonSerialized]
	public static int ITEM_ID_ATTACK_LOOP_COUNT = 4;

	public override void  Start()
	{
		base.Start();
		if (!(transform.position.y >= 0))
		{
			UnityEngine.Vector3 pos = transform.position;
			pos.y = 1;
			transform.position = pos;
		}
		aiAnimation.setIdleAction(AIAnimation_Enemy.ANIMATION_AWAKE_IDLE);
	}

	public override void  Update()
	{
		base.Update();
	}

	public override void  start_Attack()
	{
		base.start_Attack();
		aiAnimation.Play(aiAnimation.getState(AIAnimation_Enemy.ANIMATION_AWAKE));
		isLookTarget = true;
		isContinuedLook = true;
		ai_status = AI_ENEMY_BASE.STATUS_AWAKE;
	}

	public override void  stop_Attack()
	{
		isLookTarget = false;
		isContinuedLook = false;
		aiAnimation.Play(aiAnimation.getState(AIAnimation_Enemy.ANIMATION_AWAKE_IDLE));
		ai_status = AI_ENEMY_BASE.STATUS_IDLE;
		aiAnimation.addBullet();
	}

	public override void  do_INIT()
	{
		isLookTarget = false;
		isContinuedLook = false;
		aiAnimation.Play(aiAnimation.getState(AIAnimation_Enemy.ANIMATION_AWAKE_IDLE));
		ai_status = AI_ENEMY_BASE.STATUS_IDLE;
	}

	public override void  do_ENTER()
	{
	}

	public override void  do_IDLE()
	{
	}

	public override void  do_AWAKE()
	{
		// target must be set before this state runs, because its position is read on every call.
		RotateTowards(target.position);
		if (!(action_totaltime < temp_data[ITEM_ID_IDLE_WAIT_TIME]))
		{
			ai_status = AI_ENEMY_BASE.STATUS_WAIT_ATTACK;
			resetActionData();
		}
		else
		{
			action_totaltime += UnityEngine.Time.deltaTime;
		}
	}

	public override void  do_WAIT_ATTACK()
	{
		RotateTowards(target.position);
		if (!(action_totaltime < temp_data[ITEM_ID_ATTACK_WAIT_TIME]))
		{
			resetActionData();
			ai_status = AI_ENEMY_BASE.STATUS_ATTACK;
		}
		else
		{
			action_time += UnityEngine.Time.deltaTime;
			action_totaltime += UnityEngine.Time.deltaTime;
			// A wait row holds an animation id in [0]. A value of -1 skips the row, and any other
			// row ends when its animation stops playing. Once past the last row, nothing plays
			// until ATTACK_WAIT_TIME elapses.
			if (action_index < AI_Attack_Wait_Action.length)
			{
				switch (action_status)
				{
					case 0:
					{
						tempArray = (UnityScript.Lang.Array)Boo.Lang.Runtime.RuntimeServices.Coerce(AI_Attack_Wait_Action[action_index], typeof(UnityScript.Lang.Array));
						temp_wait_action = (float[])tempArray.ToBuiltin(typeof(float));
						if (temp_wait_action[0] != -1)
						{
							aiAnimation.Play(aiAnimation.getState((int)temp_wait_action[0]));
							action_status++;
						}
						else
						{
							action_index++;
							action_status = 0;
							action_time = 0;
						}
						break;
					}
				
					case 1:
					{
						if (!aiAnimation.isPlaying())
						{
							action_index++;
							action_status = 0;
							action_time = 0;
						}
						break;
					}
				}
			}
		}
	}

	public override void  do_ATTACK()
	{
		RotateTowards(target.position);
		// Row layout: [1] fire time, [2] applyStageHitPoint value, [3] chance of applyDamage, [4]
		// row length, where 0 or less waits for the animation to end. Each burst lasts
		// ATTACK_PERIOD seconds.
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
							aiAnimation.readyFire();
							break;
						}
					
						case 1:
						{
							// attackHandler lets each row fire once. The row can only advance on a
							// later call, because the else branch is skipped on the frame it
							// fires.
							if (temp_attack_action[0] == AIAnimation_Enemy.ANIMATION_ATTACK && !attackHandler && !(action_time < temp_attack_action[1]))
							{
								attackHandler = true;
								aiAnimation.fireLight();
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

	public override void  setWITHDRAW()
	{
		// Forcing the counter to its limit makes goNext's increment overshoot, so it takes the
		// return-to-idle branch. With a limit of 2 the counter becomes 3, and 3 < 2 fails.
		attack_loop_count = (int)temp_data[ITEM_ID_ATTACK_LOOP_COUNT];
		goNext();
	}

	public override void  goNext()
	{
		// With ATTACK_LOOP_COUNT = 2, the first call gives 1 and goes back to AWAKE for another
		// round; the second gives 2 and settles in IDLE with a new bullet.
		if (!((attack_loop_count += 1) < temp_data[ITEM_ID_ATTACK_LOOP_COUNT]))
		{
			aiAnimation.Play(aiAnimation.getState(AIAnimation_Enemy.ANIMATION_AWAKE_IDLE));
			ai_status = AI_ENEMY_BASE.STATUS_IDLE;
			aiAnimation.addBullet();
		}
		else
		{
			ai_status = AI_ENEMY_BASE.STATUS_AWAKE;
			aiAnimation.Play(aiAnimation.getState(AIAnimation_Shield.ANIMATION_IDLE));
			resetALL();
		}
	}
}
