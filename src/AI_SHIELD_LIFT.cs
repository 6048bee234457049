/*
 * Moves a shield enemy on a lift. It rises to its waypoint in FORWARD, then cycles IDLE,
 * WAIT_ATTACK and ATTACK while facing the target. After ATTACK_LOOP_COUNT rounds it lowers in
 * WITHDRAW and becomes RUNAWAY. GetUpMove and GetDownMove write transform.position directly and
 * share moveCnt and savePos for the horizontal glide.
 */
using System;

[Serializable]
public class AI_SHIELD_LIFT : AI_ENEMY_BASE
{
	[NonSerialized]
	public static int ITEM_ID_LIFT_SPEED;
	private float moveCnt;
	private UnityEngine.Vector3 savePos;

	[NonSerialized]
	public static int ITEM_ID_IDLE_WAIT_TIME = 1;

	[NonSerialized]
	public static int ITEM_ID_ATTACK_WAIT_TIME = 2;

	[NonSerialized]
	public static int ITEM_ID_ATTACK_PERIOD = 3;

	[NonSerialized]
	public static int ITEM_ID_ATTACK_COUNT = 4;

	[NonSerialized]
	public static int ITEM_ID_ATTACK_LOOP_COUNT = 5;

	public override void  Start()
	{
		base.Start();
		savePos = transform.position;
		// Any CharacterController is destroyed here, because the lift places the transform itself.
		UnityEngine.CharacterController tempCharacterControll = (UnityEngine.CharacterController)gameObject.GetComponent(typeof(UnityEngine.CharacterController));
		if ((bool)tempCharacterControll)
		{
			UnityEngine.Object.Destroy(tempCharacterControll);
		}
	}

	public override void  Update()
	{
		base.Update();
	}

	public override void  do_INIT()
	{
		aiAnimation.setMoveAction(AIAnimation_Shield.ANIMATION_LIFT_MOVE);
		PickNextWaypoint(false);
		aiAnimation.SetSpeed(2f);
		ai_status = AI_ENEMY_BASE.STATUS_FORWARD;
	}

	public override void  do_FORWARD()
	{
		// When GetUpMove reports arrival, animation speed drops to zero, fixDirection(true) is set
		// and IDLE starts with cleared timers.
		if (GetUpMove(temp_data[ITEM_ID_LIFT_SPEED]))
		{
			aiAnimation.SetSpeed((float)0);
			aiAnimation.fixDirection(true);
			ai_status = AI_ENEMY_BASE.STATUS_IDLE;
			resetActionData();
		}
		if (!isInitDirection)
		{
			isInitDirection = true;
		}
	}

	public override void  do_IDLE()
	{
		RotateTowards(target.position);
		// IDLE_WAIT_TIME seconds of facing the target pass before the wait rows begin.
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
			if (action_index < AI_Attack_Wait_Action.length)
			{
				switch (action_status)
				{
					case 0:
					{
						tempArray = (UnityScript.Lang.Array)Boo.Lang.Runtime.RuntimeServices.Coerce(AI_Attack_Wait_Action[action_index], typeof(UnityScript.Lang.Array));
						temp_wait_action = (float[])tempArray.ToBuiltin(typeof(float));
						// A -1 in [0] marks a row with no animation, and that row is skipped at
						// once.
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
		// Rows: [0] animation, [1] fire time, [2] applyStageHitPoint value, [3] chance of
		// applyDamage instead, [4] row length, where 0 or less waits for the animation. Each burst
		// lasts ATTACK_PERIOD seconds.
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
							aiAnimation.readyFire();
							last_action = (int)temp_attack_action[0];
							action_status++;
							break;
						}
					
						case 1:
						{
							if (temp_attack_action[0] == AIAnimation_Shield.ANIMATION_ATTACK && !attackHandler && !(action_time < temp_attack_action[1]))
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

	public override void  do_WITHDRAW()
	{
		// The lift lowers toward the waypoint that goNext chose. On arrival the enemy switches to
		// RUNAWAY.
		if (GetDownMove(temp_data[ITEM_ID_LIFT_SPEED]))
		{
			ai_status = AI_ENEMY_BASE.STATUS_RUNAWAY;
		}
	}

	public override void  setWITHDRAW()
	{
		// Setting the counter to the limit makes the next increment pass it, so goNext always
		// withdraws.
		attack_loop_count = (int)temp_data[ITEM_ID_ATTACK_LOOP_COUNT];
		goNext();
	}

	public override void  goNext()
	{
		// When the loops run out, direction is unfixed and the path restarts at waypoint 0 of
		// enemyWayPointID for the descent. Otherwise the enemy returns to IDLE for another round.
		if (!((attack_loop_count += 1) < temp_data[ITEM_ID_ATTACK_LOOP_COUNT]))
		{
			ai_status = AI_ENEMY_BASE.STATUS_WITHDRAW;
			aiAnimation.fixDirection(false);
			curWayPoint = Find(enemyWayPointID, 0);
			setWaypoint(false, false);
			aiAnimation.SetSpeed(2f);
		}
		else
		{
			ai_status = AI_ENEMY_BASE.STATUS_IDLE;
			aiAnimation.Play(aiAnimation.getState(AIAnimation_Shield.ANIMATION_IDLE));
			resetALL();
		}
	}

	public override bool GetUpMove(float speed)
	{
		// Height rises at speed units per second and is clamped so it never passes the waypoint
		// height.
		if (!(transform.position.y >= target_waypointPosition.y))
		{
			float newY = transform.position.y + speed * UnityEngine.Time.deltaTime;
			UnityEngine.Vector3 pos = transform.position;
			pos.y = newY;
			transform.position = pos;
			if (!(transform.position.y < target_waypointPosition.y))
			{
				pos = transform.position;
				pos.y = target_waypointPosition.y;
				transform.position = pos;
			}
		}
		// moveCnt is 0 only at the start of a move, so savePos records where the glide begins. It
		// is reset to 0 on arrival for the next move.
		if (moveCnt == 0)
		{
			savePos = transform.position;
		}
		// Mathf.Lerp clamps its factor to 0..1, so x and z reach the waypoint after one second of
		// moveCnt whatever the speed. For example, rising 4 units at speed 2 takes 2 seconds, and
		// the glide finishes halfway through.
		float newX = UnityEngine.Mathf.Lerp(savePos.x, target_waypointPosition.x, moveCnt);
		UnityEngine.Vector3 movePos = transform.position;
		movePos.x = newX;
		transform.position = movePos;
		float newZ = UnityEngine.Mathf.Lerp(savePos.z, target_waypointPosition.z, moveCnt);
		movePos = transform.position;
		movePos.z = newZ;
		transform.position = movePos;
		moveCnt += UnityEngine.Time.deltaTime;
		// Arrival is judged by height alone, then the whole position is snapped. A lift already at
		// or above the target height finishes on the first call.
		if (!(transform.position.y < target_waypointPosition.y))
		{
			moveCnt = 0;
			transform.position = target_waypointPosition;
			return true;
		}
		else
		{
			return false;
		}
	}

	public override bool GetDownMove(float speed)
	{
		// This mirrors GetUpMove: height falls at speed per second to the waypoint height, with
		// the same one-second horizontal glide.
		if (!(transform.position.y <= target_waypointPosition.y))
		{
			float newY = transform.position.y - speed * UnityEngine.Time.deltaTime;
			UnityEngine.Vector3 pos = transform.position;
			pos.y = newY;
			transform.position = pos;
			if (!(transform.position.y > target_waypointPosition.y))
			{
				pos = transform.position;
				pos.y = target_waypointPosition.y;
				transform.position = pos;
			}
		}
		if (moveCnt == 0)
		{
			savePos = transform.position;
		}
		float newX = UnityEngine.Mathf.Lerp(savePos.x, target_waypointPosition.x, moveCnt);
		UnityEngine.Vector3 movePos = transform.position;
		movePos.x = newX;
		transform.position = movePos;
		float newZ = UnityEngine.Mathf.Lerp(savePos.z, target_waypointPosition.z, moveCnt);
		movePos = transform.position;
		movePos.z = newZ;
		transform.position = movePos;
		moveCnt += UnityEngine.Time.deltaTime;
		if (!(transform.position.y > target_waypointPosition.y))
		{
			moveCnt = 0;
			transform.position = target_waypointPosition;
			return true;
		}
		else
		{
			return false;
		}
	}

	public override bool Stop()
	{
		// A stop during WAIT_ATTACK or ATTACK restarts the wait timer and returns true. Any other
		// state is left unchanged and returns false.
		if (ai_status == AI_ENEMY_BASE.STATUS_WAIT_ATTACK || ai_status == AI_ENEMY_BASE.STATUS_ATTACK)
		{
			ai_status = AI_ENEMY_BASE.STATUS_WAIT_ATTACK;
			action_totaltime = 0;
			return true;
		}
		else
		{
			return false;
		}
	}
}
