/*
 * Gives a walking civilian its route. INIT heads for the next waypoint, and FORWARD walks until
 * doMove reports arrival. ACTION then plays the AI_Attack_Action steps temp_data[3] times,
 * WITHDRAW walks on to the following waypoint, and RUNAWAY in the base class removes the NPC.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class AI_CIVILIAN_MOVING : AI_CIVILIAN_BASE
{
	/// <summary>
	/// These are indices into temp_data: slots 0 and 1 hold the left and right speeds for dynamic
	/// movement, slot 2 a fixed speed, and slot 3 the number of passes through the action list.
	/// </summary>
	public static int ITEM_ID_FORWARD_SPEED_LEFT = 0;

	public static int ITEM_ID_FORWARD_SPEED_RIGHT = 1;

	public static int ITEM_ID_FORWARD_SPEED = 2;

	public static int ITEM_ID_ATTACK_COUNT = 3;

	public override void Start()
	{
		base.Start();
		// A start position below y 0 is lifted to y 1.
		if (transform.position.y < 0)
		{
			Vector3 vector = transform.position;
			vector.y = 1;
			transform.position = vector;
		}
	}

	public override void Update()
	{
		base.Update();
	}

	public override void do_INIT()
	{
		aiAnimation.setMoveAction(AIAnimation_Civilian.ANIMATION_MOVE);
		curWayPoint = FindNext(enemyWayPointID, enemyWayPointStepID, isReverse);
		setWaypoint(true);
		ai_status = STATUS_FORWARD;
	}

	public override void do_FORWARD()
	{
		// With isDynamic set, the direction is added to the left-speed index, so a direction of 1
		// selects the right speed at index 1.
		currentSpeedIdx = ((!isDynamic) ? ITEM_ID_FORWARD_SPEED : (ITEM_ID_FORWARD_SPEED_LEFT + aiAnimation.getDirection()));
		if (doMove(temp_data[currentSpeedIdx]))
		{
			aiAnimation.Play(aiAnimation.getState(AIAnimation_Civilian.ANIMATION_ACTION));
			ai_status = STATUS_ACTION;
		}
	}

	public override void do_ACTION()
	{
		// Example: with 3 steps and a count of 2, steps 0 to 2 run twice, and then the NPC waits
		// for the last animation to stop before withdrawing.
		if (!(attackCount >= temp_data[ITEM_ID_ATTACK_COUNT]))
		{
			action_time += Time.deltaTime;
			action_totaltime += Time.deltaTime;
			// After the last action, attackCount grows and action_index restarts for the next pass.
			if (action_index < AI_Attack_Action.length)
			{
				int num = action_status;
				if (num == 0)
				{
					// Each step is an array whose entry 0 is the animation id and entry 1 the
					// action time at which fireLight fires once for that step.
					object attackAction = AI_Attack_Action[action_index];
					if (!(attackAction is UnityScript.Lang.Array))
					{
						attackAction = RuntimeServices.Coerce(attackAction, typeof(UnityScript.Lang.Array));
					}
					tempArray = (UnityScript.Lang.Array)attackAction;
					temp_attack_action = (float[])tempArray.ToBuiltin(typeof(float));
					// The first action's animation was already started when arriving, so it is not
					// replayed on the first pass.
					if (action_index != 0 || attackCount > 0)
					{
						aiAnimation.Play(aiAnimation.getState((int)temp_attack_action[0]));
					}
					last_action = (int)temp_attack_action[0];
					action_status++;
				}
				else if (num == 1)
				{
					// If the animation stops before that time, the step ends without firing; on
					// the frame that fires, the step cannot end.
					if (!attackHandler && !(action_time < temp_attack_action[1]))
					{
						attackHandler = true;
						aiAnimation.fireLight();
					}
					else if (!aiAnimation.isPlaying())
					{
						action_index++;
						action_status = 0;
						action_time = 0;
						attackHandler = false;
					}
				}
			}
			else
			{
				attackCount++;
				action_index = 0;
			}
		}
		else if (!aiAnimation.isPlaying())
		{
			// With an action count of 0, this point is reached as soon as no animation is playing.
			curWayPoint = FindNext(enemyWayPointID, enemyWayPointStepID, isReverse);
			setWaypoint(false);
			ai_status = STATUS_WITHDRAW;
		}
	}

	public override void do_WITHDRAW()
	{
		currentSpeedIdx = ((!isDynamic) ? ITEM_ID_FORWARD_SPEED : (ITEM_ID_FORWARD_SPEED_LEFT + aiAnimation.getDirection()));
		if (doMove(temp_data[currentSpeedIdx]))
		{
			ai_status = STATUS_RUNAWAY;
		}
	}
}
