/*
 * Drives a kidnapper who rides a lift up, holds the paired hostage and shoots at the target in
 * repeated rounds before riding back down. do_FORWARD climbs, do_IDLE waits and then grabs the
 * hostage, and do_WAIT_ATTACK and do_ATTACK step through their action lists on timers. goNext then
 * either loops through RELOAD or, once the loop limit is reached, releases the hostage and
 * withdraws with GetDownMove. Each side reports a death to the other through setHostageDead and
 * setKidnapperDead. All tuning values are read from temp_data at the ITEM_ID slots.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AI_KIDNAPPER_LIFT : AI_ENEMY_BASE
{
	[NonSerialized]
	public static int ITEM_ID_LIFT_SPEED;

	/// <summary>
	/// Lerp factor shared by GetUpMove and GetDownMove, as in the hostage; a value of 0 makes the
	/// next move snapshot savePos.
	/// </summary>
	private new float moveCnt;

	private Vector3 savePos;

	private new bool isHostageAlive;

	/// <summary>
	/// Set on the first grab, so later returns to IDLE neither save the hostage's position nor
	/// attach it again.
	/// </summary>
	private bool isCatchHostage;

	private AI_HOSTAGE_KIDNAPPED hostageAI;

	/// <summary>
	/// These are temp_data slots; ITEM_ID_LIFT_SPEED has no initializer and so reads slot 0.
	/// </summary>
	[NonSerialized]
	public new static int ITEM_ID_IDLE_WAIT_TIME = 1;

	[NonSerialized]
	public new static int ITEM_ID_ATTACK_WAIT_TIME = 2;

	[NonSerialized]
	public new static int ITEM_ID_ATTACK_PERIOD = 3;

	[NonSerialized]
	public new static int ITEM_ID_ATTACK_COUNT = 4;

	[NonSerialized]
	public new static int ITEM_ID_ATTACK_LOOP_COUNT = 5;

	public AI_KIDNAPPER_LIFT()
	{
		isHostageAlive = true;
	}

	public override void Start()
	{
		base.Start();
		savePos = base.transform.position;
		CharacterController component = gameObject.GetComponent(typeof(CharacterController)) as CharacterController;
		if ((bool)(UnityEngine.Object)component)
		{
			UnityEngine.Object.Destroy(component);
		}
	}

	public override void do_INIT()
	{
		PickNextWaypoint(false);
		aiAnimation.SetSpeed(2f);
		ai_status = AI_ENEMY_BASE.STATUS_FORWARD;
	}

	public override void do_FORWARD()
	{
		if (GetUpMove(temp_data[ITEM_ID_LIFT_SPEED]))
		{
			aiAnimation.SetSpeed(0f);
			aiAnimation.fixDirection(true);
			ai_status = AI_ENEMY_BASE.STATUS_IDLE;
			resetActionData();
		}
		if (!isInitDirection)
		{
			isInitDirection = true;
		}
	}

	public override void do_IDLE()
	{
		RotateTowards(target.position);
		// The wait ends once action_totaltime reaches the idle wait time. On that frame the
		// hostage is grabbed if it is alive, set and not yet held.
		if (action_totaltime >= temp_data[ITEM_ID_IDLE_WAIT_TIME])
		{
			ai_status = AI_ENEMY_BASE.STATUS_WAIT_ATTACK;
			if ((isHostageAlive && (bool)(UnityEngine.Object)hostageAI) && !isCatchHostage)
			{
				isCatchHostage = true;
				// The hostage's spot is saved before it is attached, so it can be put back there
				// on withdraw or when the kidnapper dies.
				hostageAI.saveKidnappedPos();
				aiAnimation.setObjectToLeftHand(hostageAI.transform, true, false);
			}
			resetActionData();
		}
		else
		{
			action_totaltime += Time.deltaTime;
		}
	}

	public override void do_WAIT_ATTACK()
	{
		checkTarget();
		RotateTowards(target.position);
		// The wait ends on total time alone, whether or not all the wait actions have played.
		if (action_totaltime >= temp_data[ITEM_ID_ATTACK_WAIT_TIME])
		{
			resetActionData();
			ai_status = AI_ENEMY_BASE.STATUS_ATTACK;
			return;
		}
		action_time += Time.deltaTime;
		action_totaltime += Time.deltaTime;
		// Each wait entry becomes a float[] whose [0] is an animation id, or -1 to skip the entry.
		// Status 0 starts the animation, and status 1 waits for it to end before moving to the
		// next entry. After the last entry only the timer runs.
		if (action_index < AI_Attack_Wait_Action.length)
		{
			switch (action_status)
			{
			case 0:
				tempArray = ((AI_Attack_Wait_Action[action_index] is UnityScript.Lang.Array) ? ((UnityScript.Lang.Array)AI_Attack_Wait_Action[action_index]) : ((UnityScript.Lang.Array)Boo.Lang.Runtime.RuntimeServices.Coerce(AI_Attack_Wait_Action[action_index], typeof(UnityScript.Lang.Array))));
				temp_wait_action = (float[])tempArray.ToBuiltin(typeof(float));
				if (temp_wait_action[0] != -1f)
				{
					aiAnimation.Play(aiAnimation.getState((int)temp_wait_action[0]));
					action_status++;
				}
				else
				{
					action_index++;
					action_status = 0;
					action_time = 0f;
				}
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
	}

	public override void do_ATTACK()
	{
		checkTarget();
		RotateTowards(target.position);
		// Each period, measured by action_totaltime against the attack period, adds one to
		// attackCount. With a count of 3 and a period of 2 seconds, goNext runs after about 6
		// seconds.
		if (attackCount >= temp_data[ITEM_ID_ATTACK_COUNT])
		{
			goNext();
			return;
		}
		if (action_totaltime >= temp_data[ITEM_ID_ATTACK_PERIOD])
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
			// Attack entry fields: [0] animation id, [1] fire time, [2] stage hit value, [3]
			// chance of weapon damage, [4] fixed duration, or 0 to wait for the animation to end.
			tempArray = ((AI_Attack_Action[action_index] is UnityScript.Lang.Array) ? ((UnityScript.Lang.Array)AI_Attack_Action[action_index]) : ((UnityScript.Lang.Array)Boo.Lang.Runtime.RuntimeServices.Coerce(AI_Attack_Action[action_index], typeof(UnityScript.Lang.Array))));
			temp_attack_action = (float[])tempArray.ToBuiltin(typeof(float));
			aiAnimation.Play(aiAnimation.getState((int)temp_attack_action[0]));
			checkTarget();
			aiAnimation.setTarget(target);
			aiAnimation.readyFire();
			last_action = (int)temp_attack_action[0];
			action_status++;
			break;
		case 1:
			// Fires once per entry: with [3] at 0.25, about a quarter of shots call applyDamage
			// and the rest call applyStageHitPoint. The step-on check sits in the else branch, so
			// it cannot run on the frame the shot fires.
			if (temp_attack_action[0] == AIAnimation_Kidnapper.ANIMATION_ATTACK && !attackHandler && !(action_time < temp_attack_action[1]))
			{
				attackHandler = true;
				aiAnimation.fireLight();
				if (!(temp_attack_action[3] <= 0f) && UnityEngine.Random.Range(0f, 1f) < temp_attack_action[3])
				{
					applyDamage(hpScript.getWeaponDamage());
				}
				else
				{
					applyStageHitPoint((int)temp_attack_action[2]);
				}
			}
			else if ((temp_attack_action[4] > 0f) ? (action_time >= temp_attack_action[4]) : (!aiAnimation.isPlaying()))
			{
				action_index++;
				action_status = 0;
				action_time = 0f;
				attackHandler = false;
			}
			break;
		}
	}

	public override void do_SUPPLY()
	{
	}

	public override void do_RELOAD()
	{
		if (!aiAnimation.isPlaying())
		{
			// A living hostage sends the kidnapper back through IDLE, where isCatchHostage
			// prevents a second grab; without one the kidnapper goes straight to WAIT_ATTACK.
			if (isHostageAlive)
			{
				ai_status = AI_ENEMY_BASE.STATUS_IDLE;
				aiAnimation.Play(aiAnimation.getState(AIAnimation_Kidnapper.ANIMATION_IDLE));
			}
			else
			{
				ai_status = AI_ENEMY_BASE.STATUS_WAIT_ATTACK;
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
		// Setting the loop count to the limit makes goNext's pre-increment exceed it, so
		// withdrawal always follows.
		attack_loop_count = (int)temp_data[ITEM_ID_ATTACK_LOOP_COUNT];
		goNext();
	}

	public override void goNext()
	{
		// With a limit of 2, a count of 0 becomes 1 and loops through RELOAD, while a count of 1
		// becomes 2 and withdraws.
		if (!(++attack_loop_count < temp_data[ITEM_ID_ATTACK_LOOP_COUNT]))
		{
			ai_status = AI_ENEMY_BASE.STATUS_WITHDRAW;
			aiAnimation.fixDirection(false);
			curWayPoint = Find(enemyWayPointID, 0);
			setWaypoint(false, false);
			aiAnimation.SetSpeed(2f);
			// The held hostage is released and sent down by its own setWithdraw, which first puts
			// it back at its saved spot.
			if ((isHostageAlive && (bool)(UnityEngine.Object)hostageAI))
			{
				aiAnimation.setObjectToLeftHand(hostageAI.transform, false, false);
				hostageAI.setWithdraw();
			}
		}
		else
		{
			if (!isHostageAlive)
			{
				// The reload animation is played here only when the hostage is dead; with a live
				// hostage, RELOAD waits on whatever animation is already playing.
				aiAnimation.Play(aiAnimation.getState(AIAnimation_Kidnapper.ANIMATION_RELOAD));
			}
			ai_status = AI_ENEMY_BASE.STATUS_RELOAD;
			resetALL();
		}
	}

	public override void do_DEAD()
	{
		if ((bool)(UnityEngine.Object)hostageAI)
		{
			aiAnimation.setObjectToLeftHand(hostageAI.transform, false, false);
			hostageAI.setKidnapperDead();
		}
		base.do_DEAD();
	}

	public override bool GetUpMove(float speed)
	{
		if (base.transform.position.y < target_waypointPosition.y)
		{
			Vector3 position = base.transform.position;
			position.y = position.y + speed * Time.deltaTime;
			base.transform.position = position;
			if (base.transform.position.y >= target_waypointPosition.y)
			{
				Vector3 position2 = base.transform.position;
				position2.y = target_waypointPosition.y;
				base.transform.position = position2;
			}
		}
		if (moveCnt == 0f)
		{
			savePos = base.transform.position;
		}
		Vector3 position3 = base.transform.position;
		position3.x = Mathf.Lerp(savePos.x, target_waypointPosition.x, moveCnt);
		base.transform.position = position3;
		Vector3 position4 = base.transform.position;
		position4.z = Mathf.Lerp(savePos.z, target_waypointPosition.z, moveCnt);
		base.transform.position = position4;
		moveCnt += Time.deltaTime;
		if (base.transform.position.y >= target_waypointPosition.y)
		{
			moveCnt = 0f;
			base.transform.position = target_waypointPosition;
			return true;
		}
		return false;
	}

	public override bool GetDownMove(float speed)
	{
		if (base.transform.position.y > target_waypointPosition.y)
		{
			Vector3 position = base.transform.position;
			position.y = position.y - speed * Time.deltaTime;
			base.transform.position = position;
			if (base.transform.position.y <= target_waypointPosition.y)
			{
				Vector3 position2 = base.transform.position;
				position2.y = target_waypointPosition.y;
				base.transform.position = position2;
			}
		}
		if (moveCnt == 0f)
		{
			savePos = base.transform.position;
		}
		Vector3 position3 = base.transform.position;
		position3.x = Mathf.Lerp(savePos.x, target_waypointPosition.x, moveCnt);
		base.transform.position = position3;
		Vector3 position4 = base.transform.position;
		position4.z = Mathf.Lerp(savePos.z, target_waypointPosition.z, moveCnt);
		base.transform.position = position4;
		moveCnt += Time.deltaTime;
		if (base.transform.position.y <= target_waypointPosition.y)
		{
			moveCnt = 0f;
			base.transform.position = target_waypointPosition;
			return true;
		}
		return false;
	}

	public override bool Stop()
	{
		// Only a waiting or attacking kidnapper is stopped, and it returns to WAIT_ATTACK with its
		// timer restarted. Any other state returns false unchanged.
		if (ai_status == AI_ENEMY_BASE.STATUS_WAIT_ATTACK || ai_status == AI_ENEMY_BASE.STATUS_ATTACK)
		{
			ai_status = AI_ENEMY_BASE.STATUS_WAIT_ATTACK;
			action_totaltime = 0f;
			return true;
		}
		return false;
	}

	public override void setHostage(AI_HOSTAGE_KIDNAPPED _hostageAI)
	{
		hostageAI = _hostageAI;
		aiAnimation.setAnimatorCullingModeAlways();
	}

	public override void setHostageDead()
	{
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.LogWarning(base.name + "->setHostageDead");
		}
		// Clearing the flag makes goNext play the reload animation and makes do_RELOAD skip IDLE
		// from now on.
		isHostageAlive = false;
		if ((bool)(UnityEngine.Object)hostageAI)
		{
			aiAnimation.setObjectToLeftHand(hostageAI.transform, false, false);
		}
		aiAnimation.Play(aiAnimation.getState(AIAnimation_Kidnapper.ANIMATION_HOSTAGE_DIE));
	}
}
