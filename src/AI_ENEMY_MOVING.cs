/*
 * Runs an enemy that walks a waypoint path, attacks from a waypoint, and then dodges to cover,
 * shifts to a new defensive spot, or reloads in place before attacking again. Each do_ override
 * handles one ai_status value and hands off by assigning the next; goNext reads the next
 * waypoint's flag_Dodge_Setting to choose RELOAD, DODGE or SHIFT_DEFENCE, and RELOAD branches on
 * the current waypoint's setting. Turn points are passed through without stopping, and the last
 * one passed is kept in returnPoint so withdrawal can route back from it. Speeds and timings come
 * from temp_data at the ITEM_ID indexes.
 */
using System;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class AI_ENEMY_MOVING : AI_ENEMY_BASE
{
	/// <summary>
	/// Left and right speeds are picked by adding aiAnimation.getDirection() to this index, so 0
	/// selects index 1 and 1 selects index 2.
	/// </summary>
	[NonSerialized]
	public static int ITEM_ID_FORWARD_SPEED_LEFT = 1;

	[NonSerialized]
	public static int ITEM_ID_FORWARD_SPEED_RIGHT = 2;

	/// <summary>
	/// Speed used when isDynamic is false.
	/// </summary>
	[NonSerialized]
	public static int ITEM_ID_FORWARD_SPEED = 3;

	[NonSerialized]
	public static int ITEM_ID_ATTACK_WAIT_TIME = 4;

	[NonSerialized]
	public static int ITEM_ID_ATTACK_PERIOD = 5;

	[NonSerialized]
	public static int ITEM_ID_ATTACK_COUNT = 6;

	[NonSerialized]
	public static int ITEM_ID_ATTACK_LOOP_COUNT = 7;

	/// <summary>
	/// Percent chance that do_INIT chooses the roll move.
	/// </summary>
	[NonSerialized]
	public static int ITEM_ID_FORWARD_ACTION_PROBABILITY = 0;

	[NonSerialized]
	public static int ITEM_ID_DODGE_TIME = 8;

	[NonSerialized]
	public static int ITEM_ID_ATTACK_HOSTAGE = 9;

	private bool isDodge;

	/// <summary>
	/// True once a DODGE leg has arrived and the side hide has started; cleared when RELOAD leaves
	/// cover.
	/// </summary>
	private bool isHiding;

	/// <summary>
	/// Keeps do_FORWARD from repeating setPosture; cleared when goNext sends the enemy to a new
	/// dodge or shift spot.
	/// </summary>
	private bool isPostureSet;

	/// <summary>
	/// flag_Dodge_Setting of the last waypoint reached or chosen, passed to FindNext as a filter
	/// unless it is a turn point.
	/// </summary>
	private int movingStauts;

	/// <summary>
	/// Step id of the last turn point passed, 0 until one is reached; a positive value is passed to
	/// doMove and feeds FindReturnPointID on withdrawal.
	/// </summary>
	private int returnPoint;

	public override void Start()
	{
		base.Start();
		int num;
		// An enemy placed below y 0 is lifted to y 1.
		if (!(base.transform.position.y >= 0f))
		{
			num = 1;
			Vector3 position = base.transform.position;
			position.y = (float)num;
			base.transform.position = position;
		}
	}

	public override void Update()
	{
		base.Update();
	}

	public override void do_INIT()
	{
		// Random.Range(0, 100) gives 0 to 99, so a probability of 25 picks the roll move for rolls
		// 0 to 24: a 25% chance.
		aiAnimation.setMoveAction((!((float)UnityEngine.Random.Range(0, 100) >= temp_data[ITEM_ID_FORWARD_ACTION_PROBABILITY])) ? AIAnimation_Enemy.ANIMATION_ROLL_MOVE : AIAnimation_Enemy.ANIMATION_MOVE);
		curWayPoint = FindNext(enemyWayPointID, enemyWayPointStepID, isReverse);
		// The flag passed to setWaypoint is false only for turn points.
		setWaypoint(curWayPoint.flag_Dodge_Setting != EnemyWayPoint.DODGE_SETTING_TURN_POINT);
		if (curWayPoint.flag_Dodge_Setting == EnemyWayPoint.DODGE_SETTING_TURN_POINT)
		{
			returnPoint = enemyWayPointStepID;
		}
		ai_status = AI_ENEMY_BASE.STATUS_FORWARD;
	}

	public override void do_ENTER()
	{
	}

	public override void do_FORWARD()
	{
		if (!isInitDirection)
		{
			isInitDirection = true;
		}
		currentSpeedIdx = ((!isDynamic) ? ITEM_ID_FORWARD_SPEED : (ITEM_ID_FORWARD_SPEED_LEFT + aiAnimation.getDirection()));
		// doMove returns true on arrival; until then FORWARD repeats each frame.
		if (!doMove(temp_data[currentSpeedIdx], returnPoint > 0))
		{
			return;
		}
		// A turn point is not a stop: its step is remembered and the next waypoint chosen while
		// the status stays FORWARD.
		if (curWayPoint.flag_Dodge_Setting == EnemyWayPoint.DODGE_SETTING_TURN_POINT)
		{
			returnPoint = enemyWayPointStepID;
			PickNextWaypoint(false);
		}
		else
		{
			aiAnimation.fixDirection(true);
			resetActionData();
			// Arriving from a dodge leg switches back from the dodge movement to the plain move
			// animation.
			if (isDodge)
			{
				isDodge = false;
				aiAnimation.setMoveAction(AIAnimation_Enemy.ANIMATION_MOVE);
			}
			if (!isPostureSet)
			{
				setPosture();
			}
		}
		movingStauts = curWayPoint.flag_Dodge_Setting;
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
		// Rolls 0 to 99 against the weighted percent, capped at 100 so large products always
		// target a hostage.
		attackHostage = (float)UnityEngine.Random.Range(0, 100) < Mathf.Min(100f, temp_data[ITEM_ID_ATTACK_HOSTAGE] * waveAttackHostageWeight);
		base.do_SELECT_TARGET();
	}

	public override void do_WAIT_ATTACK()
	{
		checkTarget();
		RotateTowards(target.position);
		// The check precedes the timer increment, so a zero wait time moves to ATTACK at once.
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
			// Element 0 of each wait row is an animation id; -1 skips the row.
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
		// Each period is one pass over the AI_Attack_Action rows; when action_totaltime reaches
		// the period, resetActionData restarts the rows and attackCount counts it.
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
				// Rows use [0] animation, [1] fire time, [2] hit point or load code, [3] direct
				// damage chance, [4] row length or 0 for animation end; here a bullet is added
				// each time a row starts.
				tempArray = (Array)RuntimeServices.Coerce(AI_Attack_Action[action_index], typeof(Array));
				temp_attack_action = (float[])tempArray.ToBuiltin(typeof(float));
				aiAnimation.Play(aiAnimation.getState((int)temp_attack_action[0]));
				last_action = (int)temp_attack_action[0];
				action_status++;
				checkTarget();
				aiAnimation.setTarget(target);
				aiAnimation.addBullet();
				aiAnimation.readyFire();
				break;
			case 1:
				// attackHandler makes each row fire at most once; after firing, the row continues
				// in the length check at the bottom.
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
						// With chance 0 the stage hit point in [2] is always used; with 0.25,
						// direct damage replaces it on about a quarter of shots.
						applyStageHitPoint((int)temp_attack_action[2]);
					}
				}
				else if (temp_attack_action[0] == AIAnimation_Enemy.ANIMATION_LOAD && !attackHandler && !(action_time < temp_attack_action[1]))
				{
					if (temp_attack_action[2] == 5f)
					{
						attackHandler = true;
						aiAnimation.outShell();
					}
				}
				else
				{
					// A positive [4] ends the row after that many seconds, otherwise when the
					// animation stops; clearing attackHandler lets the next row fire.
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
		// Two phases: move to the dodge waypoint, then hide and face the target until the side
		// hide animation finishes.
		if (!isHiding)
		{
			currentSpeedIdx = ((!isDynamic) ? ITEM_ID_FORWARD_SPEED : (ITEM_ID_FORWARD_SPEED_LEFT + aiAnimation.getDirection()));
			if (doMove(temp_data[currentSpeedIdx], false))
			{
				aiAnimation.fixDirection(true);
				aiAnimation.Play(aiAnimation.getState(AIAnimation_Enemy.ANIMATION_SIDE_HIDE));
				isHiding = true;
			}
		}
		else
		{
			checkTarget();
			RotateTowards(target.position);
			if (!aiAnimation.isPlaying())
			{
				aiAnimation.Play(aiAnimation.getState(AIAnimation_Enemy.ANIMATION_RELOAD));
				ai_status = AI_ENEMY_BASE.STATUS_RELOAD;
				resetActionData();
				aiAnimation.addBullet();
			}
		}
	}

	public override void do_SHIFT_DEFENCE()
	{
		currentSpeedIdx = ((!isDynamic) ? ITEM_ID_FORWARD_SPEED : (ITEM_ID_FORWARD_SPEED_LEFT + aiAnimation.getDirection()));
		// Arrival at the shift point starts the reload, whose end RELOAD's shift-defence branch
		// then watches.
		if (doMove(temp_data[currentSpeedIdx]))
		{
			aiAnimation.Play(aiAnimation.getState(AIAnimation_Enemy.ANIMATION_RELOAD));
			ai_status = AI_ENEMY_BASE.STATUS_RELOAD;
			aiAnimation.addBullet();
		}
	}

	public override void do_RELOAD()
	{
		// The current waypoint, set by goNext, decides how the reload ends.
		int dodgeSetting = curWayPoint.flag_Dodge_Setting;
		if (dodgeSetting == EnemyWayPoint.DODGE_SETTING_NONE)
		{
			if (!aiAnimation.isPlaying())
			{
				ai_status = AI_ENEMY_BASE.STATUS_SELECT_TARGET;
			}
		}
		else if (dodgeSetting == EnemyWayPoint.DODGE_SETTING_DODGE)
		{
			if (!aiAnimation.isPlaying())
			{
				// action_time only grows once the animation has stopped, so cover lasts the reload
				// animation plus the attack period; e.g. a 1 s reload and a period of 2 keep the
				// enemy hidden about 3 s.
				action_time += Time.deltaTime;
				if (!(action_time < temp_data[ITEM_ID_ATTACK_PERIOD]))
				{
					aiAnimation.fixDirection(false);
					// The next waypoint is searched with the direction opposite to isReverse, and
					// FORWARD then runs the posture and attack again on arrival.
					curWayPoint = FindNext(enemyWayPointID, enemyWayPointStepID, !isReverse);
					setWaypoint(true);
					aiAnimation.Play(aiAnimation.getState(AIAnimation_Enemy.ANIMATION_HIDE_OVER));
					isHiding = false;
					ai_status = AI_ENEMY_BASE.STATUS_FORWARD;
				}
			}
		}
		else if (dodgeSetting == EnemyWayPoint.DODGE_SETTING_SHIFT_DEFENCE)
		{
			checkTarget();
			RotateTowards(target.position);
			if (!aiAnimation.isPlaying())
			{
				ai_status = AI_ENEMY_BASE.STATUS_SELECT_TARGET;
			}
		}
	}

	public override void do_WITHDRAW()
	{
		currentSpeedIdx = ((!isDynamic) ? ITEM_ID_FORWARD_SPEED : (ITEM_ID_FORWARD_SPEED_LEFT + aiAnimation.getDirection()));
		if (doMove(temp_data[currentSpeedIdx], returnPoint > 0))
		{
			// Withdrawal keeps chaining through turn points, stopping at an exit point or step 0,
			// where RUNAWAY takes over.
			if (curWayPoint.flag_Dodge_Setting == EnemyWayPoint.DODGE_SETTING_TURN_POINT && !curWayPoint.Exit_Point && curWayPoint.stepID != 0)
			{
				PickNextWaypoint(false);
			}
			else
			{
				ai_status = AI_ENEMY_BASE.STATUS_RUNAWAY;
			}
		}
	}

	public override void setWITHDRAW()
	{
		// Presetting the counter to the limit makes goNext's pre-increment pass it, forcing
		// withdrawal.
		attack_loop_count = (int)temp_data[ITEM_ID_ATTACK_LOOP_COUNT];
		goNext();
	}

	public override void do_INTERRUPT()
	{
		// Waits for the interrupting animation to finish before choosing the next action.
		action_time += Time.deltaTime;
		if (!aiAnimation.isPlaying())
		{
			goNext();
		}
	}

	public override void goNext()
	{
		// Pre-increment: with a loop count of 2, the first call continues and the second
		// withdraws.
		if (++attack_loop_count >= temp_data[ITEM_ID_ATTACK_LOOP_COUNT])
		{
			ai_status = AI_ENEMY_BASE.STATUS_WITHDRAW;
			aiAnimation.fixDirection(false);
			// Withdrawal routes through the step found from the remembered turn point.
			enemyWayPointStepID = FindReturnPointID(returnPoint, isReverse);
			if (Debug.isDebugBuild)
			{
				Debug.Log(name + "goNext() FindReturnPointID stepID=" + enemyWayPointStepID);
			}
			curWayPoint = Find(enemyWayPointID, enemyWayPointStepID);
			setWaypoint(false);
		}
		else
		{
			EnemyWayPoint enemyWayPoint = null;
			if (Debug.isDebugBuild)
			{
				Debug.Log(name + "goNext() movingStauts=" + movingStauts);
			}
			// After a turn point the search is unfiltered; otherwise it is filtered by the last
			// dodge setting.
			enemyWayPoint = ((movingStauts != EnemyWayPoint.DODGE_SETTING_TURN_POINT) ? FindNext(enemyWayPointID, enemyWayPointStepID, isReverse, true, movingStauts) : FindNext(enemyWayPointID, enemyWayPointStepID, isReverse, true));
			if (Debug.isDebugBuild)
			{
				Debug.Log(name + "goNext() wayPoint.flag_Dodge_Setting=" + enemyWayPoint.flag_Dodge_Setting);
			}
			int dodgeSetting = enemyWayPoint.flag_Dodge_Setting;
			// A turn point here is logged as an error in debug builds and leaves ai_status
			// unchanged.
			if (dodgeSetting == EnemyWayPoint.DODGE_SETTING_TURN_POINT)
			{
				if (Debug.isDebugBuild)
				{
					Debug.LogError(name + "goNext() Error Status");
				}
			}
			else if (dodgeSetting == EnemyWayPoint.DODGE_SETTING_NONE)
			{
				// With no dodge the enemy reloads where it stands; curWayPoint is not changed.
				aiAnimation.Play(aiAnimation.getState(AIAnimation_Enemy.ANIMATION_RELOAD));
				ai_status = AI_ENEMY_BASE.STATUS_RELOAD;
				aiAnimation.addBullet();
			}
			else if (dodgeSetting == EnemyWayPoint.DODGE_SETTING_DODGE)
			{
				ai_status = AI_ENEMY_BASE.STATUS_DODGE;
				aiAnimation.fixDirection(false);
				curWayPoint = enemyWayPoint;
				setWaypoint(true);
				isDodge = true;
				// Clearing isPostureSet lets the next arrival in FORWARD run setPosture again.
				isPostureSet = false;
			}
			else if (dodgeSetting == EnemyWayPoint.DODGE_SETTING_SHIFT_DEFENCE)
			{
				ai_status = AI_ENEMY_BASE.STATUS_SHIFT_DEFENCE;
				aiAnimation.fixDirection(false);
				curWayPoint = enemyWayPoint;
				setWaypoint(true);
				isPostureSet = false;
			}
			movingStauts = enemyWayPoint.flag_Dodge_Setting;
			resetALL();
		}
	}

	public override void setPosture()
	{
		// Random.Range(0, 1) on integers returns only 0, so bit 1 of the waypoint's restriction
		// flags alone decides between the posture animation and going straight to targeting.
		if ((1 & curWayPoint.flags_Restrict_Action) != 1 && UnityEngine.Random.Range(0, 1) == 0)
		{
			aiAnimation.Play(aiAnimation.getState(AIAnimation_Enemy.ANIMATION_ATTACK_POSTURE));
			ai_status = AI_ENEMY_BASE.STATUS_SELECT_POSTURE;
			isPostureSet = true;
		}
		else
		{
			ai_status = AI_ENEMY_BASE.STATUS_SELECT_TARGET;
		}
	}
}
