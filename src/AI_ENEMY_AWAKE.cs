/*
 * Drives an enemy that wakes from an idle pose, picks a target, plays a scripted wait sequence,
 * then runs timed attack rounds before it reloads or returns to idle. The base Update calls the
 * handler for ai_status each frame: start_Attack sets AWAKE, do_AWAKE moves to SELECT_TARGET when
 * the wake animation ends, the base target selection moves to WAIT_ATTACK, and do_WAIT_ATTACK
 * switches to ATTACK after the wait time. do_ATTACK repeats rounds until attackCount reaches the
 * configured count, then goNext either goes idle or reloads, and do_RELOAD returns to
 * SELECT_TARGET. Tunable values come from temp_data indexed by the ITEM_ID constants.
 */
using UnityEngine;


[System.Serializable]
public class AI_ENEMY_AWAKE : AI_ENEMY_BASE{

	public static int ITEM_ID_ATTACK_PERIOD = 1;
	public static int ITEM_ID_ATTACK_COUNT = 2;
	public static int ITEM_ID_ATTACK_LOOP_COUNT = 3;
	public static int ITEM_ID_ATTACK_HOSTAGE = 4;
	/// <summary>
	/// Has no initializer, so it is 0 and reads temp_data[0] as the wait time in seconds.
	/// </summary>
	public static int ITEM_ID_ATTACK_WAIT_TIME;
	
	public override void Start(){
		base.Start();
		// Runs after base.Start has placed the enemy on its waypoint; a position whose y floors
		// below 0 (e.g. -0.3 floors to -1) is lifted to y = 1.
		if( Mathf.Floor(transform.position.y)<0){
			Vector3 temp_pos = transform.position;
			temp_pos.y = 1;
			transform.position = temp_pos;
		}
		aiAnimation.setIdleAction(AIAnimation_Enemy.ANIMATION_AWAKE_IDLE);
	}
	
	public override void Update(){
		base.Update();
	}
	
	public override void start_Attack(){
		base.start_Attack();
		aiAnimation.Play(aiAnimation.getState(AIAnimation_Enemy.ANIMATION_AWAKE));
		isLookTarget = true;
		isContinuedLook = true;
		
		// On the next frame the base Update calls do_AWAKE, which waits for the wake animation to
		// finish.
		ai_status = STATUS_AWAKE;
	}
	
	public override void stop_Attack(){
		isLookTarget=false;
		isContinuedLook= false;
		aiAnimation.Play(aiAnimation.getState(AIAnimation_Enemy.ANIMATION_AWAKE_IDLE));
		ai_status = STATUS_IDLE;
		aiAnimation.addBullet();
	}
	
	public override void do_INIT(){
		isLookTarget=false;
		isContinuedLook= false;
		aiAnimation.Play(aiAnimation.getState(AIAnimation_Enemy.ANIMATION_AWAKE_IDLE));
		ai_status = STATUS_IDLE;
	}
	public override void do_ENTER(){
	}

	public override void do_IDLE(){
	}
	
	public override void do_AWAKE(){
		if(!aiAnimation.isPlaying()){
			ai_status = STATUS_SELECT_TARGET;
		}
	}

	public override void do_SELECT_TARGET(){
	
		// The chance is temp_data[4] times the wave weight, capped at 100, compared with a random
		// integer from 0 to 99; e.g. 0.4 * 50 = 20 gives a 20% chance. It is set before the base
		// call because that call reads attackHostage.
		attackHostage = (Random.Range(0,100)<Mathf.Min(100f,temp_data[ITEM_ID_ATTACK_HOSTAGE]*waveAttackHostageWeight));

		base.do_SELECT_TARGET();
	}
	
	public override void do_WAIT_ATTACK(){
		checkTarget();
		RotateTowards(target.position);
		
		// The wait ends after the configured total seconds however far the action list got.
		if(action_totaltime >= temp_data[ITEM_ID_ATTACK_WAIT_TIME]){
			resetActionData();
			ai_status = STATUS_ATTACK;
		}else{
			action_time +=Time.deltaTime;
			action_totaltime +=Time.deltaTime;
			
			// Each wait entry is a float list whose first value is an animation id, and -1 skips
			// to the next entry. Step 0 starts the animation and step 1 waits for it to stop
			// playing.
			if(action_index < AI_Attack_Wait_Action.length){
				switch(action_status){
				case 0:
					tempArray = (AI_Attack_Wait_Action[action_index] as UnityScript.Lang.Array);
					temp_wait_action = (tempArray.ToBuiltin(typeof(float)) as float[]);
							if(temp_wait_action[0]!=-1 ){
								aiAnimation.Play(aiAnimation.getState((int)temp_wait_action[0]));
								action_status++;
							}else{
								action_index ++;
								action_status = 0;
								action_time = 0;
							}
					
					break;
				case 1:
					if( !aiAnimation.isPlaying()){
						action_index ++;
						action_status = 0;
						action_time = 0;
					}
					break;
				}
			}
		}
	}
	
	public override void do_ATTACK(){
		checkTarget();
		RotateTowards(target.position);
		// Each round lasts temp_data[ITEM_ID_ATTACK_PERIOD] seconds, then the step counters reset
		// and the round is counted; with count 3 and period 2 the attack phase lasts about 6
		// seconds before goNext.
		if(attackCount < temp_data[ITEM_ID_ATTACK_COUNT]){
			if(action_totaltime >= temp_data[ITEM_ID_ATTACK_PERIOD]){
				attackHandler = false;
				resetActionData();
				attackCount++;
			}else{
				action_time +=Time.deltaTime;
				action_totaltime +=Time.deltaTime;
				if(action_index < AI_Attack_Action.length){
					switch(action_status){
					case 0:
						// Attack entries are read as animation id, trigger time, hit value, damage
						// chance and duration. The first frame of an entry plays its animation and
						// aims the animation at the current target.
						tempArray = (AI_Attack_Action[action_index] as UnityScript.Lang.Array);
						temp_attack_action = (tempArray.ToBuiltin(typeof(float)) as float[]);
								aiAnimation.Play(aiAnimation.getState((int)temp_attack_action[0]));
								last_action = (int)temp_attack_action[0];
								action_status++;
								checkTarget();
								aiAnimation.setTarget(target);
								aiAnimation.readyFire();
							break;
					case 1:
							if(temp_attack_action[0] ==AIAnimation_Enemy.ANIMATION_ATTACK){
								// attackHandler stops the shot from repeating within one entry.
								// Once action_time passes value [1], fireLight runs, and damage is
								// applied with probability [3] (0.25 gives a 25% chance);
								// otherwise applyStageHitPoint gets value [2].
								if(!attackHandler && action_time>= temp_attack_action[1]){
									attackHandler = true;
									aiAnimation.fireLight();
									if(temp_attack_action[3]>0 && Random.Range(0f,1f)<temp_attack_action[3]){
										applyDamage(hpScript.getWeaponDamage());
									}else{
										applyStageHitPoint((int)temp_attack_action[2]);
									}
								}
							}else if(temp_attack_action[0] ==AIAnimation_Enemy.ANIMATION_LOAD){
								if(!attackHandler && action_time>= temp_attack_action[1]){
									// For a load animation, outShell runs once, and only when
									// value [2] equals 5.
									if(temp_attack_action[2]==5){
										attackHandler = true;
										aiAnimation.outShell();
									}
								}
							}
							// A duration at or below 0 ends the entry when its animation stops; a
							// positive duration ends it after that many seconds.
							if((temp_attack_action[4]<=0 && (!aiAnimation.isPlaying()))  ||  (temp_attack_action[4]>0 && action_time >= temp_attack_action[4])){
								action_index ++;
								action_status = 0;
								action_time = 0;
								attackHandler=false;
							}
						break;
					}
				}
			}
		}else{
			goNext();
		}
	}
	
	public override void do_RELOAD(){
		if(!aiAnimation.isPlaying()){
			ai_status = STATUS_SELECT_TARGET;
		}
	
	}

	public override void setWITHDRAW(){
		// Sets the loop counter to the limit so the increment in goNext passes it and the enemy
		// goes idle.
		attack_loop_count = (int)temp_data[ITEM_ID_ATTACK_LOOP_COUNT];
		goNext();
	}
	
	public override void goNext(){
		
		// The counter is incremented before the comparison, so with a loop count of 2 the first
		// call reloads and the second goes idle. resetALL in the reload branch clears attackCount
		// so the next cycle starts again.
		if((attack_loop_count +=1)>=temp_data[ITEM_ID_ATTACK_LOOP_COUNT]){
		aiAnimation.Play(aiAnimation.getState(AIAnimation_Enemy.ANIMATION_AWAKE_IDLE));
			ai_status = STATUS_IDLE ;
			aiAnimation.addBullet();
		}else{
			aiAnimation.Play(aiAnimation.getState(AIAnimation_Enemy.ANIMATION_RELOAD));
			ai_status = STATUS_RELOAD;
			resetALL();
			aiAnimation.addBullet();
		}
	}
}
