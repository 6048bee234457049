/*
 * Runs an enemy that rises to a firing height, attacks for a set number of periods, then either
 * drops to a dodge point to reload or reloads in place, and finally withdraws downward. Each do_
 * override handles one ai_status value and hands off by assigning the next one: INIT, FORWARD,
 * optional SELECT_POSTURE, SELECT_TARGET, WAIT_ATTACK, ATTACK, then goNext picks DODGE or
 * WITHDRAW, and RELOAD returns to FORWARD or SELECT_TARGET. Vertical travel goes through GetUpMove
 * and GetDownMove, which share moveCnt and savePos, so only one move can be in progress at a time.
 * Tuning values are read from temp_data at the ITEM_ID indexes.
 */
using System;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class AI_ENEMY_LIFT : AI_ENEMY_BASE
{
	/// <summary>
	/// Index into temp_data for the seconds spent in WAIT_ATTACK before ATTACK begins.
	/// </summary>
	[NonSerialized]
	public static int ITEM_ID_ATTACK_WAIT_TIME = 1;

	/// <summary>
	/// Seconds per attack period in do_ATTACK; each time action_totaltime reaches it, one period is
	/// counted.
	/// </summary>
	[NonSerialized]
	public static int ITEM_ID_ATTACK_PERIOD = 2;

	/// <summary>
	/// Number of attack periods before goNext is called.
	/// </summary>
	[NonSerialized]
	public static int ITEM_ID_ATTACK_COUNT = 3;

	/// <summary>
	/// Number of goNext calls allowed before the enemy withdraws.
	/// </summary>
	[NonSerialized]
	public static int ITEM_ID_ATTACK_LOOP_COUNT = 4;

	/// <summary>
	/// Vertical speed in units per second for GetUpMove and GetDownMove.
	/// </summary>
	[NonSerialized]
	public static int ITEM_ID_LIFT_SPEED = 0;

	/// <summary>
	/// Percent chance, scaled by waveAttackHostageWeight, that SELECT_TARGET aims at a hostage.
	/// </summary>
	[NonSerialized]
	public static int ITEM_ID_ATTACK_HOSTAGE = 5;

	/// <summary>
	/// Seconds since the current vertical move began, used directly as the Lerp factor for x and z;
	/// zero marks the first frame of a move.
	/// </summary>
	private float moveCnt;

	private Vector3 savePos;

	/// <summary>
	/// Set by goNext when the next leg goes to a dodge waypoint; decides whether DODGE descends
	/// first and whether RELOAD sends the enemy back up.
	/// </summary>
	private bool isDodge;

	/// <summary>
	/// Chosen once in do_INIT; a kneeling enemy plays the attack posture before targeting and again
	/// after each reload.
	/// </summary>
	private bool isKneel;

	public override void Start()
	{
		base.Start();
		savePos = base.transform.position;
		CharacterController characterController = base.gameObject.GetComponent(typeof(CharacterController)) as CharacterController;
		// Position is written straight to the transform in GetUpMove and GetDownMove, so the
		// CharacterController is removed rather than used.
		if ((bool)characterController)
		{
			UnityEngine.Object.Destroy(characterController);
		}
	}

	public override void Update()
	{
		base.Update();
	}

	public override void do_INIT()
	{
		aiAnimation.setMoveAction(AIAnimation_Enemy.ANIMATION_LIFT_MOVE);
		PickNextWaypoint(false);
		aiAnimation.SetSpeed(2f);
		// Kneeling needs bit 1 of the waypoint's restriction flags clear and an integer roll of
		// Random.Range(0, 2), which yields 0 or 1, to land on 1: a 50% chance.
		if ((1 & curWayPoint.flags_Restrict_Action) != 1 && UnityEngine.Random.Range(0, 2) == 1)
		{
			isKneel = true;
		}
		ai_status = AI_ENEMY_BASE.STATUS_FORWARD;
	}

	public override void do_ENTER()
	{
	}

	public override void do_FORWARD()
	{
		// GetUpMove returns true only once the waypoint height is reached; until then FORWARD
		// repeats each frame.
		if (GetUpMove(temp_data[ITEM_ID_LIFT_SPEED]))
		{
			if (isKneel)
			{
				ai_status = AI_ENEMY_BASE.STATUS_SELECT_POSTURE;
				aiAnimation.Play(aiAnimation.getState(AIAnimation_Enemy.ANIMATION_ATTACK_POSTURE));
			}
			else
			{
				ai_status = AI_ENEMY_BASE.STATUS_SELECT_TARGET;
				aiAnimation.SetSpeed(0f);
			}
			aiAnimation.fixDirection(true);
			resetActionData();
		}
		if (!isInitDirection)
		{
			isInitDirection = true;
		}
	}

	public override void do_SELECT_POSTURE()
	{
		if (!aiAnimation.isPlaying())
		{
			ai_status = AI_ENEMY_BASE.STATUS_SELECT_TARGET;
		}
	}

	public override void do_SELECT_TARGET()
	{
		// Random.Range(0, 100) gives 0 to 99, so a value of 20 with weight 1.5 gives 30 and is
		// true for rolls 0 to 29; the cap at 100 makes any larger product always true.
		attackHostage = (float)UnityEngine.Random.Range(0, 100) < Mathf.Min(100f, temp_data[ITEM_ID_ATTACK_HOSTAGE] * waveAttackHostageWeight);
		base.do_SELECT_TARGET();
	}

	public override void do_WAIT_ATTACK()
	{
		checkTarget();
		RotateTowards(target.position);
		// The time check runs before the increment, so a wait time of zero switches to ATTACK on
		// the first frame with no wait animation.
		if (!(action_totaltime < temp_data[ITEM_ID_ATTACK_WAIT_TIME]))
		{
			resetActionData();
			ai_status = AI_ENEMY_BASE.STATUS_ATTACK;
			return;
		}
		action_time += Time.deltaTime;
		action_totaltime += Time.deltaTime;
		if (action_index >= AI_Attack_Wait_Action.length)
		{
			return;
		}
		switch (action_status)
		{
		case 0:
			// Element 0 of each wait row is an animation id; -1 skips the row without playing
			// anything.
			tempArray = (Array)RuntimeServices.Coerce(AI_Attack_Wait_Action[action_index], typeof(Array));
			temp_wait_action = (float[])tempArray.ToBuiltin(typeof(float));
			if (temp_wait_action[0] != -1f)
			{
				aiAnimation.Play(aiAnimation.getState((int)temp_wait_action[0]));
				action_status++;
				break;
			}
			action_index++;
			action_status = 0;
			action_time = 0f;
			break;
		case 1:
			if (!aiAnimation.isPlaying())
			{
				action_index++;
				action_status = 0;
				action_time = 0f;
			}
			break;
		}
	}

	public override void do_ATTACK()
	{
		checkTarget();
		RotateTowards(target.position);
		// When action_totaltime reaches the period, resetActionData restarts the row list, so the
		// attack rows replay every period until attackCount reaches the count.
		if (!(attackCount >= temp_data[ITEM_ID_ATTACK_COUNT]))
		{
			if (!(action_totaltime < temp_data[ITEM_ID_ATTACK_PERIOD]))
			{
				attackHandler = false;
				resetActionData();
				attackCount++;
				return;
			}
			action_time += Time.deltaTime;
			action_totaltime += Time.deltaTime;
			if (action_index >= AI_Attack_Action.length)
			{
				return;
			}
			switch (action_status)
			{
			case 0:
				// Row layout: [0] animation id, [1] seconds into the row before the effect fires,
				// [2] stage hit point or a load code, [3] direct damage chance, [4] row length in
				// seconds, or 0 or less to wait for the animation to end.
				tempArray = (Array)RuntimeServices.Coerce(AI_Attack_Action[action_index], typeof(Array));
				temp_attack_action = (float[])tempArray.ToBuiltin(typeof(float));
				aiAnimation.Play(aiAnimation.getState((int)temp_attack_action[0]));
				checkTarget();
				aiAnimation.setTarget(target);
				aiAnimation.readyFire();
				last_action = (int)temp_attack_action[0];
				action_status++;
				break;
			case 1:
				// attackHandler lets each row fire once; after it is set this branch fails and the
				// row falls through to the length check below.
				if (temp_attack_action[0] == AIAnimation_Enemy.ANIMATION_ATTACK && !attackHandler && !(action_time < temp_attack_action[1]))
				{
					attackHandler = true;
					aiAnimation.fireLight();
					// A chance above zero takes the direct damage branch with that probability.
					if (temp_attack_action[3] > 0f && UnityEngine.Random.Range(0f, 1f) < temp_attack_action[3])
					{
						applyDamage(hpScript.getWeaponDamage());
					}
					else
					{
						// With a chance of 0 or less this branch always runs; with 0.25 it runs on
						// about three shots in four.
						applyStageHitPoint((int)temp_attack_action[2]);
					}
				}
				else if (temp_attack_action[0] == AIAnimation_Enemy.ANIMATION_LOAD && !attackHandler && !(action_time < temp_attack_action[1]))
				{
					// Only rows whose [2] holds this code eject a shell and count as handled.
					if (temp_attack_action[2] == 5f)
					{
						attackHandler = true;
						aiAnimation.outShell();
					}
				}
				else
				{
					// A positive [4] ends the row after that many seconds, otherwise it ends when
					// the animation stops; clearing attackHandler lets the next row fire.
					if ((!(temp_attack_action[4] <= 0f)) ? (!(action_time < temp_attack_action[4])) : (!aiAnimation.isPlaying()))
					{
						action_index++;
						action_status = 0;
						action_time = 0f;
						attackHandler = false;
					}
				}
				break;
			}
		}
		else
		{
			goNext();
		}
	}

	public override void do_DODGE()
	{
		if (isDodge)
		{
			// A dodging enemy first drops to the dodge waypoint; otherwise it reloads where it
			// stands.
			if (GetDownMove(temp_data[ITEM_ID_LIFT_SPEED]))
			{
				aiAnimation.fixDirection(false);
				// The next waypoint is searched with the direction opposite to isReverse.
				curWayPoint = FindNext(enemyWayPointID, enemyWayPointStepID, !isReverse);
				setWaypoint(true);
				aiAnimation.Play(aiAnimation.getState(AIAnimation_Enemy.ANIMATION_ATTACK_POSTURE));
				aiAnimation.Play(aiAnimation.getState(AIAnimation_Enemy.ANIMATION_RELOAD));
				ai_status = AI_ENEMY_BASE.STATUS_RELOAD;
				aiAnimation.addBullet();
			}
		}
		else
		{
			aiAnimation.Play(aiAnimation.getState(AIAnimation_Enemy.ANIMATION_ATTACK_POSTURE));
			aiAnimation.Play(aiAnimation.getState(AIAnimation_Enemy.ANIMATION_RELOAD));
			ai_status = AI_ENEMY_BASE.STATUS_RELOAD;
			aiAnimation.addBullet();
		}
	}

	public override void do_SUPPLY()
	{
	}

	public override void do_RELOAD()
	{
		if (!aiAnimation.isPlaying())
		{
			if (isDodge)
			{
				// Restores animation speed 2, as in do_INIT, before rising again in FORWARD.
				aiAnimation.SetSpeed(2f);
				ai_status = AI_ENEMY_BASE.STATUS_FORWARD;
			}
			else
			{
				ai_status = AI_ENEMY_BASE.STATUS_SELECT_TARGET;
				if (isKneel)
				{
					aiAnimation.Play(aiAnimation.getState(AIAnimation_Enemy.ANIMATION_ATTACK_POSTURE));
				}
				else
				{
					// A standing enemy holds its animation at speed 0, matching do_FORWARD.
					aiAnimation.SetSpeed(0f);
				}
			}
		}
	}

	public override void do_WITHDRAW()
	{
		if (GetDownMove(temp_data[ITEM_ID_LIFT_SPEED]))
		{
			ai_status = AI_ENEMY_BASE.STATUS_RUNAWAY;
		}
	}

	public override void setWITHDRAW()
	{
		// Presetting the counter to the limit makes goNext's increment pass it: with a limit of 3
		// the counter becomes 4 and the enemy withdraws.
		attack_loop_count = (int)temp_data[ITEM_ID_ATTACK_LOOP_COUNT];
		goNext();
	}

	public override void goNext()
	{
		// Pre-increment: with a loop count of 2, the first call makes it 1 and continues, the
		// second makes it 2 and withdraws.
		if (++attack_loop_count >= temp_data[ITEM_ID_ATTACK_LOOP_COUNT])
		{
			ai_status = AI_ENEMY_BASE.STATUS_WITHDRAW;
			aiAnimation.fixDirection(false);
			// Withdrawal targets step 0 of this enemy's waypoint path.
			curWayPoint = Find(enemyWayPointID, 0);
			setWaypoint(false);
			aiAnimation.SetSpeed(2f);
		}
		else
		{
			EnemyWayPoint enemyWayPoint = FindNext(enemyWayPointID, enemyWayPointStepID);
			isDodge = false;
			// A pointID of 0 or any setting other than dodge leaves isDodge false, so DODGE then
			// reloads in place.
			if (enemyWayPoint.pointID != 0 && enemyWayPoint.flag_Dodge_Setting == EnemyWayPoint.DODGE_SETTING_DODGE)
			{
				curWayPoint = enemyWayPoint;
				setWaypoint(false);
				aiAnimation.SetSpeed(2f);
				isDodge = true;
			}
			ai_status = AI_ENEMY_BASE.STATUS_DODGE;
			resetALL();
		}
	}

	public override bool GetUpMove(float speed)
	{
		// Height rises at speed units per second and is clamped so it never overshoots the target
		// y.
		if (base.transform.position.y < target_waypointPosition.y)
		{
			Vector3 position = base.transform.position;
			position.y += speed * Time.deltaTime;
			base.transform.position = position;
			if (base.transform.position.y >= target_waypointPosition.y)
			{
				position = base.transform.position;
				position.y = target_waypointPosition.y;
				base.transform.position = position;
			}
		}
		if (moveCnt == 0f)
		{
			savePos = base.transform.position;
		}
		Vector3 current = base.transform.position;
		// Lerp clamps its factor to 1, so horizontal travel finishes one second after the move
		// starts; e.g. speed 2 over a 3 unit climb takes 1.5 s, the last 0.5 s purely vertical.
		current.x = Mathf.Lerp(savePos.x, target_waypointPosition.x, moveCnt);
		base.transform.position = current;
		current = base.transform.position;
		current.z = Mathf.Lerp(savePos.z, target_waypointPosition.z, moveCnt);
		base.transform.position = current;
		moveCnt += Time.deltaTime;
		bool result;
		// Arrival snaps to the full target position and clears moveCnt so the next move records a
		// fresh savePos; an enemy already at or above the target height arrives on the first call.
		if (base.transform.position.y >= target_waypointPosition.y)
		{
			moveCnt = 0f;
			base.transform.position = target_waypointPosition;
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	public override bool GetDownMove(float speed)
	{
		if (base.transform.position.y > target_waypointPosition.y)
		{
			Vector3 position = base.transform.position;
			position.y -= speed * Time.deltaTime;
			base.transform.position = position;
			if (base.transform.position.y <= target_waypointPosition.y)
			{
				position = base.transform.position;
				position.y = target_waypointPosition.y;
				base.transform.position = position;
			}
		}
		if (moveCnt == 0f)
		{
			savePos = base.transform.position;
		}
		Vector3 current = base.transform.position;
		current.x = Mathf.Lerp(savePos.x, target_waypointPosition.x, moveCnt);
		base.transform.position = current;
		current = base.transform.position;
		current.z = Mathf.Lerp(savePos.z, target_waypointPosition.z, moveCnt);
		base.transform.position = current;
		moveCnt += Time.deltaTime;
		bool result;
		if (base.transform.position.y <= target_waypointPosition.y)
		{
			moveCnt = 0f;
			base.transform.position = target_waypointPosition;
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	public override bool Stop()
	{
		// Only during WAIT_ATTACK or ATTACK does this drop back to WAIT_ATTACK with its timer
		// cleared and return true; in any other status nothing changes.
		if (ai_status == AI_ENEMY_BASE.STATUS_WAIT_ATTACK || ai_status == AI_ENEMY_BASE.STATUS_ATTACK)
		{
			ai_status = AI_ENEMY_BASE.STATUS_WAIT_ATTACK;
			action_totaltime = 0f;
			return true;
		}
		return false;
	}
}
