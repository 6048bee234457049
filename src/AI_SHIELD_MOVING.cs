/*
 * Drives a shield enemy through one cycle: it walks along its waypoints, waits, plays pre-attack
 * animations, attacks, and then either repeats or walks back out. do_FORWARD follows turn points
 * and then switches to IDLE, which leads to WAIT_ATTACK and then ATTACK. goNext either restarts at
 * IDLE or sends the enemy to WITHDRAW, which ends in RUNAWAY. The cycle shares action_time,
 * action_totaltime, action_index and action_status, and resetActionData clears them between
 * phases. returnPoint stores the step ID of the last turn point reached, so goNext can later route
 * the withdrawal back from there.
 */
using UnityEngine;

[System.Serializable]
public class AI_SHIELD_MOVING : AI_ENEMY_BASE 
{
	public static int ITEM_ID_FORWARD_SPEED_LEFT = 0;
	public static int ITEM_ID_FORWARD_SPEED_RIGHT = 1;
	
	public static int ITEM_ID_FORWARD_SPEED = 2;
	public static int ITEM_ID_IDLE_WAIT_TIME = 3;
	public static int ITEM_ID_ATTACK_WAIT_TIME = 4;
	public static int ITEM_ID_ATTACK_PERIOD = 5;
	public static int ITEM_ID_ATTACK_COUNT = 6;
	public static int ITEM_ID_ATTACK_LOOP_COUNT = 7;
	
	private int movingStauts;
	private int returnPoint;
	
	public override void  Start() 
	{
		base.Start();
		// A spawn position below ground level is raised to y = 1, while x and z are kept.
		if(transform.position.y < 0)
		{
			int _yPosition = 1;
			Vector3 _pos = transform.position;
	     		_pos.y = _yPosition;
	     		transform.position = _pos;
		}
	}
	
	// Update is called once per frame
	public override void  Update()  
	{
		base.Update();
	}
	
	public override void  do_INIT()  
	{
		curWayPoint = FindNext(enemyWayPointID, enemyWayPointStepID, isReverse);
		
		// On a turn point, setWaypoint gets false and the step ID is kept as the later return
		// point.
		setWaypoint(!(curWayPoint.flag_Dodge_Setting == EnemyWayPoint.DODGE_SETTING_TURN_POINT));
		if(curWayPoint.flag_Dodge_Setting == EnemyWayPoint.DODGE_SETTING_TURN_POINT){
			returnPoint = enemyWayPointStepID;
		}
		ai_status = STATUS_FORWARD;
	}
	public override void do_ENTER()
	{}
	public override void do_FORWARD() 
	{
		if (!isInitDirection) {
			isInitDirection = true;
		}
		// When isDynamic is set, the index is offset from the left-speed slot by
		// aiAnimation.getDirection(), so a direction of 1 selects ITEM_ID_FORWARD_SPEED_RIGHT.
		// Otherwise the single forward speed is used.
		currentSpeedIdx = (isDynamic) ? ITEM_ID_FORWARD_SPEED_LEFT + aiAnimation.getDirection() : ITEM_ID_FORWARD_SPEED;
		if(doMove(temp_data[currentSpeedIdx], false)){
			// A turn point keeps the enemy moving toward the next waypoint. Any other waypoint
			// ends the walk and fixes the facing direction before idling.
			if(curWayPoint.flag_Dodge_Setting == EnemyWayPoint.DODGE_SETTING_TURN_POINT){
				returnPoint = enemyWayPointStepID;
				//find next waypoint
				PickNextWaypoint(false);
				movingStauts = curWayPoint.flag_Dodge_Setting;
			}else{
				aiAnimation.fixDirection(true);
				resetActionData();
				ai_status = STATUS_IDLE;
				movingStauts = EnemyWayPoint.DODGE_SETTING_NONE;
			}
		}
	}
	public override void do_IDLE() 
	{
		RotateTowards(target.position);
		// The enemy keeps turning toward the target, and only once the idle time has built up does
		// it move on to the pre-attack wait.
		if(action_totaltime >= temp_data[ITEM_ID_IDLE_WAIT_TIME]){
			ai_status = STATUS_WAIT_ATTACK;
			resetActionData();
		}else{
			action_totaltime += Time.deltaTime;
		}
	}
	public override void do_WAIT_ATTACK() 
	{
		RotateTowards(target.position);
		if(action_totaltime >= temp_data[ITEM_ID_ATTACK_WAIT_TIME]){
			resetActionData();
			ai_status = STATUS_ATTACK;
		}else{
			action_time += Time.deltaTime;
			action_totaltime += Time.deltaTime;
			
			if(action_index < AI_Attack_Wait_Action.length){
				switch(action_status){
				case 0:
					tempArray = (UnityScript.Lang.Array)AI_Attack_Wait_Action[action_index];
					temp_wait_action = (float[])tempArray.ToBuiltin(typeof(float));
					// Each wait entry is a float row whose element 0 is an animation state. A
					// value of -1 plays nothing and skips straight to the next entry.
					if(temp_wait_action[0] != -1){
						aiAnimation.Play(aiAnimation.getState((int)temp_wait_action[0]));
						action_status ++;
					}else{
						action_index++;
						action_status = 0;
						action_time = 0;
					}
					break;
				case 1:
					if(!aiAnimation.isPlaying()){
						action_index++;
						action_status = 0;
						action_time = 0;
					}
					break;
				}
			}
		}
	}
	public override void do_ATTACK() 
	{
		RotateTowards(target.position);
		// Each attack gets one ATTACK_PERIOD window. For example, a count of 3 gives three
		// windows, and goNext runs only after the third one.
		if(attackCount      < temp_data[ITEM_ID_ATTACK_COUNT]){
			if(action_totaltime >= temp_data[ITEM_ID_ATTACK_PERIOD]){
				attackHandler = false;
				resetActionData();
				attackCount++;
			}else{
				action_time += Time.deltaTime;
				action_totaltime += Time.deltaTime;
				
				if(action_index < AI_Attack_Action.length)
				{
					switch(action_status)
					{
					case 0:
						tempArray = (UnityScript.Lang.Array)AI_Attack_Action[action_index];
						temp_attack_action = (float[])tempArray.ToBuiltin(typeof(float));
						aiAnimation.Play(aiAnimation.getState((int)temp_attack_action[0]));
		 				last_action = (int)temp_attack_action[0];
						action_status ++;
						aiAnimation.readyFire();
						break;
					case 1:
						// Attack row fields as read here: [0] is the animation, [1] is the time at
						// which the hit lands, [2] is the stage hit points, [3] is the chance of
						// weapon damage, and [4] is the entry length. attackHandler makes sure the
						// hit fires only once per entry.
						if(temp_attack_action[0]==AIAnimation_Shield.ANIMATION_ATTACK && !attackHandler && action_time >= temp_attack_action[1])
						{
							attackHandler = true;
							aiAnimation.fireLight();
							// With [3] = 0.3, Random.Range falls below it about 30% of the time,
							// and those hits apply weapon damage. All other hits apply stage hit
							// points.
							if (temp_attack_action[3] > 0 && Random.Range(0f, 1f) < temp_attack_action[3]){
								applyDamage((float)hpScript.getWeaponDamage());
							}else{
								applyStageHitPoint((int)temp_attack_action[2]);
							}
						}else if(  ((temp_attack_action[4]<=0)? !aiAnimation.isPlaying() : action_time >= temp_attack_action[4])  ){
							action_index++;
							action_status = 0;
							action_time = 0;
							attackHandler = false;
						}
		 				break;
		 			}
	 			}
			}
		}else{
			goNext();
		}
	}
	public override void do_WITHDRAW() 
	{
		currentSpeedIdx = (isDynamic) ? ITEM_ID_FORWARD_SPEED_LEFT + aiAnimation.getDirection() : ITEM_ID_FORWARD_SPEED;
		// doMove receives whether a return point was recorded, meaning returnPoint > 0.
		if(doMove(temp_data[currentSpeedIdx], returnPoint > 0)){
			// The withdrawal keeps chaining through turn points. It stops at an exit point or at
			// step 0, and then switches to RUNAWAY.
			if(curWayPoint.flag_Dodge_Setting == EnemyWayPoint.DODGE_SETTING_TURN_POINT && !curWayPoint.Exit_Point && curWayPoint.stepID != 0){
				//find next waypoint
				PickNextWaypoint(false);
			}else{
				ai_status = STATUS_RUNAWAY;
			}
		}
	}
	public override void setWITHDRAW()
	{
		// Setting the loop count to its limit makes the increment in goNext cross the limit, so
		// the enemy withdraws at once.
		attack_loop_count = (int)temp_data[ITEM_ID_ATTACK_LOOP_COUNT];
		goNext();
	}
	public override void do_INTERRUPT() 
	{
		action_time += Time.deltaTime;
		if(!aiAnimation.isPlaying()){
			goNext();
		}
	}
	public override void goNext()
	{
		// The counter is incremented before the comparison. With a limit of 2 and a count starting
		// at 0, the first call gives 1 and the enemy idles again, while the second call gives 2
		// and it withdraws.
		if((++attack_loop_count) >= temp_data[ITEM_ID_ATTACK_LOOP_COUNT]){
			ai_status = STATUS_WITHDRAW;
			aiAnimation.fixDirection(false);
			// The withdrawal restarts from the step found from returnPoint, and setWaypoint(false)
			// is applied to that waypoint.
			enemyWayPointStepID = FindReturnPointID(returnPoint,isReverse);
			if(UnityEngine.Debug.isDebugBuild)
				UnityEngine.Debug.Log(this.name+"goNext() FindReturnPointID stepID="+ enemyWayPointStepID);
			curWayPoint = Find(enemyWayPointID, enemyWayPointStepID);
			setWaypoint(false);
		}else{
			ai_status = STATUS_IDLE;
			aiAnimation.Play(aiAnimation.getState(AIAnimation_Shield.ANIMATION_IDLE));
			resetALL();
		}
	}
}
