/*
 * Provides the shared per-frame state machine for enemies: Update handles flash state, then calls
 * the do_ handler matching ai_status, and subclasses override handlers and change state by
 * assigning ai_status. Most handlers here are empty; the base implements choosing between a
 * hostage and the player as target, despawning in do_RUNAWAY, and pausing an attack while flashed
 * and restoring it afterward. Start copies AI_Data into temp_data, which subclasses read by index,
 * and places the enemy on curWayPoint. The action_* fields are step counters shared by the
 * subclasses' timed action sequences.
 */
using UnityEngine;
using System;

[System.Serializable]
public class AI_ENEMY_BASE : AI_Base{
	
	/// <summary>
	/// Index of the current entry in an action list, its step within that entry, seconds in the
	/// current entry and seconds in the whole phase; resetActionData zeroes all four.
	/// </summary>
	protected int action_index;
	protected int action_status;
	protected float action_time;
	protected float action_totaltime;
	protected int attack_loop_count;
	protected int exit_id;
	
	/// <summary>
	/// STATUS_INIT has no initializer and is 0, so an enemy begins in do_INIT.
	/// </summary>
	protected int ai_status = STATUS_INIT;
	protected int attackCount;
	protected bool attackHandler;
	protected float attackTime;
	protected bool isInitDirection;
	protected bool isCanInterrupt;
	protected bool isTwoWayMode;
	protected bool isReversePath;
	protected bool canRemoved;
	protected bool attackHostage;
	protected bool isTargeting;
	
	/// <summary>
	/// Setting testFlashOn applies a flash lasting testFlashTime seconds on the next Update, then
	/// clears itself.
	/// </summary>
	public bool testFlashOn;
	public float testFlashTime;
	
	protected static int STATUS_INIT;
	protected static int STATUS_ENTER = 1;
	protected static int STATUS_FORWARD = 2;
	protected static int STATUS_IDLE = 3;
	protected static int STATUS_AWAKE = 4;
	protected static int STATUS_WAIT_ATTACK = 5;
	protected static int STATUS_SELECT_TARGET = 6;
	protected static int STATUS_SELECT_POSTURE = 7;
	protected static int STATUS_ATTACK = 8;
	protected static int STATUS_DODGE = 9;
	protected static int STATUS_SHIFT_DEFENCE = 10;
	protected static int STATUS_SUPPLY = 11;
	protected static int STATUS_RELOAD = 12;
	protected static int STATUS_WITHDRAW = 13;
	protected static int STATUS_RUNAWAY = 14;
	protected static int STATUS_FLASH = 15;
	protected static int STATUS_INTERRUPT = 16;
	
	public AI_ENEMY_BASE(){
		attackTime = 0.5f;
		testFlashTime = 3.0f;
	}
	
	// Use this for initialization
	public override void Start(){
		base.Start();
		temp_data = (AI_Data.ToBuiltin(typeof(float)) as float[]);
		transform.position = curWayPoint.transform.position;
	}
	
	
	public override void resetActionData(){
		action_index = 0;
		action_status = 0;
		action_time = 0;
		action_totaltime = 0;
	}
	
	public override void resetALL(){
		resetActionData();
		isInitDirection=false;
		attackHandler = false;
		isCanInterrupt = false;
		attackCount = 0;
	}
	
	
	public override void start_Attack(){
		// do_RUNAWAY removes the enemy only after this flag is set, so an enemy that never started
		// attacking is not removed by it.
		canRemoved = true;
	}
	
	public override void stop_Attack(){
	}
	
	// Update is called once per frame
	public override void Update () {
		base.Update ();
		// Flash handling runs before the dispatch, so a switch to STATUS_FLASH takes effect in the
		// same frame.
		if(isFlashed){
			updateFlashStatus();
		}
		
		if(testFlashOn){
			setFlashTime(testFlashTime);
			testFlashOn = false;
		}
		
		if(ai_status == STATUS_INIT){
			do_INIT();
		}else if(ai_status == STATUS_ENTER){
			do_ENTER();
		}else if(ai_status == STATUS_FORWARD){
			do_FORWARD();
		}else if(ai_status == STATUS_IDLE){
			do_IDLE();
		}else if(ai_status == STATUS_AWAKE){
			do_AWAKE();
		}else if(ai_status == STATUS_WAIT_ATTACK){
			do_WAIT_ATTACK();
		}else if(ai_status == STATUS_SELECT_TARGET){
			do_SELECT_TARGET();
		}else if(ai_status == STATUS_SELECT_POSTURE){
			do_SELECT_POSTURE();
		}else if(ai_status == STATUS_ATTACK){
			// An attack frame runs only while checkAttackable allows it; otherwise the idle
			// handler runs and ai_status stays ATTACK.
			if(checkAttackable()){
				do_ATTACK();
			}else{
				do_IDLE();
			}
		}else if(ai_status == STATUS_DODGE){
			do_DODGE();
		}else if(ai_status == STATUS_SHIFT_DEFENCE){
			do_SHIFT_DEFENCE();
		}else if(ai_status == STATUS_SUPPLY){
			do_SUPPLY();
		}else if(ai_status == STATUS_RELOAD){
			do_RELOAD();
		}else if(ai_status == STATUS_WITHDRAW){
			do_WITHDRAW();
		}else if(ai_status == STATUS_RUNAWAY){
			do_RUNAWAY();
		}else if(ai_status == STATUS_FLASH){
			do_FLASH();
		}else if(ai_status == STATUS_INTERRUPT){
			do_INTERRUPT();
		}
		
		
	}

	public override void do_INIT(){
	}
	public override void do_ENTER(){
	}
	
	public override void do_FORWARD(){
	}
	
	public override void do_IDLE(){
	}
	
	public override void do_AWAKE(){
	}
	
	public override void do_SELECT_POSTURE(){
	}
	public override void do_SELECT_TARGET(){
	
		// A hostage target that is still attackable is kept. Otherwise a hostage is chosen only
		// when one is available (index not -1) and attackHostage was rolled, with the player as
		// fallback.
		if(target && isTargeting && gameControl.isHostageAttackable(target.gameObject)){
		
		}else{
			int index = gameControl.hasAttackableHostage();
			if(index !=-1 && attackHostage){
				AI_HOSTAGE_BASE ai_hostage = gameControl.getHostage(index);
				if(ai_hostage){
					target = ai_hostage.gameObject.transform;
					isTargeting = true;
				}else{
					target = target_Player;
					isTargeting = false;
				}
			}else{
				target = target_Player;
				isTargeting = false;
			}
		}
		
		if (Debug.isDebugBuild){
			Debug.Log(name + "-> do_SELECT_TARGET target = " + target);
		}
		
		
		
		// Always continues to the wait-before-attack phase after choosing.
		ai_status = STATUS_WAIT_ATTACK;
	}
	
	public override void do_WAIT_ATTACK(){
	
	}

	public override void do_ATTACK(){
	}
	public override void do_DODGE(){
    
	}
	public override void do_SHIFT_DEFENCE(){
    
	}

	public override void do_SUPPLY(){
	}
	public override void do_RELOAD(){
	}
	
	public override void do_WITHDRAW(){
		
	}
	
	public override void setWITHDRAW(){
	}
	
	public override void do_RUNAWAY(){
		if(!canRemoved){
			return;
		}
		// The enemy is unregistered from gameControl before its object and any dead object held by
		// hpScript are destroyed.
		gameControl.eraseNpc(this.gameObject);
		if(hpScript.deadObject){
			DestroyObject(hpScript.deadObject);
		}
		DestroyObject(this.gameObject);
	}
	
	public override void do_INTERRUPT(){
       
    }
	
	public override void do_FLASH(){
	}
	
	
	public override void goNext(){
		
	}
	
	public override void setFlashTime(float time){
		base.setFlashTime(time);
	}
	
	public override void updateFlashStatus(){
		base.updateFlashStatus();
		if(isFlashed){
			// The switch into the flash state happens only from ATTACK, only when nothing is saved
			// yet, and not while the flash resume action plays. preStatus and preAction hold the
			// status and animation to restore.
			if(preStatus==-1&&ai_status==STATUS_ATTACK && aiAnimation.getCurrentAction()!=aiAnimation.getFlashResumeAction()){
				if(preStatus==-1){
					preStatus = ai_status;
				}
				if(preAction ==-1){
					preAction = aiAnimation.getCurrentAction();
				}
				if(ai_status==STATUS_ATTACK){
					// A round whose shot already fired counts as done, and the step counters reset
					// so the next round starts from its first entry.
					if(attackHandler){
						attackCount++;
						attackHandler = false;
					}
					resetActionData();
				}
				ai_status = STATUS_FLASH;
			}
			if(isFlashedReset){
				isFlashedReset = false;
				aiAnimation.Play(aiAnimation.getState(aiAnimation.getFlashedAction()),1,false);
			}
			
			if(isFlashResume && aiAnimation.getCurrentAction()!=aiAnimation.getFlashResumeAction()){
				
				aiAnimation.Play(aiAnimation.getState(aiAnimation.getFlashResumeAction()),0,false);
			}
		}else{
			// When the flash has ended, the saved status and animation are restored.
			if(preStatus!=-1){
				ai_status = preStatus;
			}
			if(preAction !=-1){
				aiAnimation.Play(aiAnimation.getState(preAction));
			}
		}
	}
}
