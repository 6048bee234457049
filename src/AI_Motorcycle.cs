/*
 * Drives a motorcycle that carries a rider in the right hand and a gunner in the left, moving
 * along its path from the end waypoint. On each arrival checkStatus decides what happens next. The
 * first arrival with both aboard turns the bike back toward waypoint 0. Otherwise a living rider
 * makes the bike run away and releases its riders, while a dead rider means the bike takes 10000
 * damage. The riders report their deaths through setRiderDead and setGunnerDead, which clear the
 * alive flags and detach them.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AI_MOTORCYCLE : AI_ENEMY_BASE
{
	[NonSerialized]
	public static int ITEM_ID_FORWARD_SPEED_LEFT;

	public new bool isReachTurnPoint;

	private new bool isGunnerAlive;

	private AI_MOTOR_GUNNER gunnerAI;

	private new bool isRiderAlive;

	private AI_MOTOR_RIDER riderAI;

	[NonSerialized]
	public static int ITEM_ID_FORWARD_SPEED_RIGHT = 1;

	[NonSerialized]
	public static int ITEM_ID_FORWARD_SPEED = 2;

	public AI_MOTORCYCLE()
	{
		isGunnerAlive = true;
		isRiderAlive = true;
	}

	public override void Start()
	{
		isLookTarget = false;
		base.Start();
		if (base.transform.position.y < 0f)
		{
			Vector3 position = base.transform.position;
			position.y = 1f;
			base.transform.position = position;
		}
	}

	public override void start_Attack()
	{
	}

	public override void stop_Attack()
	{
	}

	public override void do_INIT()
	{
		curWayPoint = FindEnd(enemyWayPointID);
		setWaypoint(false);
		if ((bool)(UnityEngine.Object)riderAI)
		{
			aiAnimation.setObjectToRightHand(riderAI.transform, true, true);
		}
		if ((bool)(UnityEngine.Object)gunnerAI)
		{
			aiAnimation.setObjectToLeftHand(gunnerAI.transform, true, true);
		}
		ai_status = AI_ENEMY_BASE.STATUS_FORWARD;
	}

	public override void do_FORWARD()
	{
		// A non-dynamic bike reads slot 2. A dynamic one adds getDirection() to slot 0, so a
		// direction of 1 reads the right-side speed in slot 1.
		currentSpeedIdx = ((!isDynamic) ? ITEM_ID_FORWARD_SPEED : (ITEM_ID_FORWARD_SPEED_LEFT + aiAnimation.getDirection()));
		if (doMove(temp_data[currentSpeedIdx]))
		{
			checkStatus();
		}
	}

	public override void do_DEAD()
	{
		if ((isRiderAlive && (bool)(UnityEngine.Object)riderAI))
		{
			aiAnimation.setObjectToRightHand(riderAI.transform, false, true);
		}
		if ((isGunnerAlive && (bool)(UnityEngine.Object)gunnerAI))
		{
			aiAnimation.setObjectToLeftHand(gunnerAI.transform, false, true);
		}
		base.do_DEAD();
	}

	public override void checkStatus()
	{
		// The first arrival is the turn point. setWITHDRAW sets the flag early, so the next
		// arrival takes the final branches.
		if (!isReachTurnPoint)
		{
			isReachTurnPoint = true;
			if (isGunnerAlive && isRiderAlive)
			{
				curWayPoint = Find(enemyWayPointID, 0);
				setWaypoint(false);
				return;
			}
			// Reaching this line on the first arrival means the gunner is dead, so only the rider
			// is released.
			if (isRiderAlive)
			{
				ai_status = AI_ENEMY_BASE.STATUS_RUNAWAY;
				canRemoved = true;
				if ((bool)(UnityEngine.Object)riderAI)
				{
					aiAnimation.setObjectToRightHand(riderAI.transform, false, true);
					riderAI.setRunaway();
				}
			}
			else
			{
				// With the rider dead, the bike takes 10000 damage and the gunner is detached.
				hpScript.applyDamage(10000f);
				if ((bool)(UnityEngine.Object)gunnerAI)
				{
					aiAnimation.setObjectToLeftHand(gunnerAI.transform, false, true);
				}
			}
		}
		else if (isRiderAlive)
		{
			ai_status = AI_ENEMY_BASE.STATUS_RUNAWAY;
			canRemoved = true;
			if ((bool)(UnityEngine.Object)riderAI)
			{
				aiAnimation.setObjectToRightHand(riderAI.transform, false, true);
				riderAI.setRunaway();
			}
			// On the later arrival, a living gunner is also detached and sent off.
			if (isGunnerAlive && (bool)(UnityEngine.Object)gunnerAI)
			{
				aiAnimation.setObjectToLeftHand(gunnerAI.transform, false, true);
				gunnerAI.setRunaway();
			}
		}
		else
		{
			hpScript.applyDamage(10000f);
			if ((bool)(UnityEngine.Object)gunnerAI)
			{
				aiAnimation.setObjectToLeftHand(gunnerAI.transform, false, true);
			}
		}
	}

	public override void setGunner(AI_MOTOR_GUNNER _gunnerAI)
	{
		gunnerAI = _gunnerAI;
	}

	public override void setGunnerDead()
	{
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.LogWarning(base.name + "->setGunnerDead");
		}
		isGunnerAlive = false;
		if ((bool)(UnityEngine.Object)gunnerAI)
		{
			aiAnimation.setObjectToLeftHand(gunnerAI.transform, false, true);
		}
	}

	public override void setRider(AI_MOTOR_RIDER _riderAI)
	{
		riderAI = _riderAI;
	}

	public override void setRiderDead()
	{
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.LogWarning(base.name + "->setRiderDead");
		}
		isRiderAlive = false;
		if ((bool)(UnityEngine.Object)riderAI)
		{
			aiAnimation.setObjectToRightHand(riderAI.transform, false, true);
		}
	}

	public override void setWITHDRAW()
	{
		isReachTurnPoint = true;
	}
}
