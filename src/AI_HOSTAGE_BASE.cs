/*
 * Provides the per-frame state machine for hostages and their registration with gameControl as
 * attack targets. start_Attack marks the hostage TARGET_AVAILABLE and registers it, while
 * stop_Attack marks it unavailable and unregisters it, and isLeaving keeps both from running after
 * it has left. Update calls the do_ handler for ai_status. Handlers here are empty except
 * do_RUNAWAY, which records a save and removes the object, and do_DEAD, which unregisters the
 * hostage and records a kill before the base death handling.
 */
using UnityEngine;

[System.Serializable]
public class AI_HOSTAGE_BASE : AI_Base{
	
	protected static int STATUS_INIT;
	protected static int STATUS_ENTER =1;
	protected static int STATUS_FORWARD =2;
	protected static int STATUS_HELP =3;
	protected static int STATUS_HIT = 4;
	protected static int STATUS_AFRAID = 5;
	protected static int STATUS_THANKS = 6;
	protected static int STATUS_WITHDRAW = 7;
	protected static int STATUS_RUNAWAY = 8;
	protected static int STATUS_INTERRUPT = 9;

	public static int TARGET_AVAILABLE = 1;
	public static int TARGET_ATTACK = 2;
	/// <summary>
	/// Has no initializer and is 0, which is the starting targetedStatus.
	/// </summary>
	public static int TARGET_UNAVAILABLE;
  	
	protected int ai_status = STATUS_INIT;
	protected bool isLeaving;
	protected int targetedStatus= TARGET_UNAVAILABLE;
	
	public AI_HOSTAGE_BASE(){
		
	}
	// Use this for initialization
	public override void Start(){
		base.Start();
		// AI_Data and curWayPoint are checked here before use, unlike in the enemy base.
		if(AI_Data != null){
			temp_data = (AI_Data.ToBuiltin(typeof(float)) as float[]);
		}
		if(curWayPoint){
			transform.position = curWayPoint.transform.position;
		}
	}

	public override void start_Attack(){
		// isLeaving stops a hostage that has already left from being registered again.
		if(!isLeaving){
			targetedStatus = TARGET_AVAILABLE;
			gameControl.updateHostage(true,this);
		}
	}
	
	public override void stop_Attack(){
		if(!isLeaving){
			isLeaving = true;
			targetedStatus = TARGET_UNAVAILABLE;
			gameControl.updateHostage(false,this);
		}
	}
	// Update is called once per frame
	public override void Update () {
		base.Update ();
		
		if(ai_status == STATUS_INIT){
			do_INIT();
		}else if(ai_status == STATUS_ENTER){
			do_ENTER();
		}else if(ai_status == STATUS_FORWARD){
			do_FORWARD();
		}else if(ai_status == STATUS_HELP){
			do_HELP();
		}else if(ai_status == STATUS_HIT){
			do_HIT();
		}else if(ai_status == STATUS_AFRAID){
			do_AFRAID();
		}else if(ai_status == STATUS_THANKS){
			do_THANKS();
		}else if(ai_status == STATUS_WITHDRAW){
			do_WITHDRAW();
		}else if(ai_status == STATUS_RUNAWAY){
			do_RUNAWAY();
		}
	}
	
	public override void do_INIT(){
	}
	public override void do_ENTER(){
	}
	
	public override void do_FORWARD(){
	}
	
	public override void do_HELP(){
	}
	public override void do_HIT(){
	}	
	
	public override void do_AFRAID(){
	}
	public override void do_THANKS(){
	}
	public override void do_WITHDRAW(){
	}
	
	public override void do_RUNAWAY(){
			// The hostage is counted as saved before its objects are destroyed.
			gameControl.eraseNpc(this.gameObject);
			gameControl.updateHostageSave();
			if(hpScript.deadObject){
				DestroyObject(hpScript.deadObject);
			}
			DestroyObject(this.gameObject);
	}
	
	public override void do_DEAD(){
		gameControl.updateHostage(false,this);
		gameControl.updateHostageKill();
		base.do_DEAD();
	}
	public override void setTargetStatus(int _targetedStatus){
		// Stores any value without checking it against the TARGET_ constants.
		targetedStatus = _targetedStatus;
	}
	
	public override int getTargetStatus(){
		return targetedStatus;
	}
}
