/*
 * Gives an enemy that requires a CharacterController its shared movement, sight and stun logic.
 * Start finds the object tagged Player once, turns to face it and loads the enemy's AI tables from
 * Old_LevelData by enemyID. MoveTowards turns the body on the horizontal plane, moves it through
 * the controller and drives the Old_AIAnimation_Base fetched in Start. setFlashTime sets a stun
 * timer, and updateFlashStatus counts it down by Time.deltaTime on each call. PickNextWaypoint and
 * AttackPlayer have empty bodies here, and Stop returns false.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
[RequireComponent(typeof(CharacterController))]
public class Old_EnemyAI_Base 
	: 
	
		MonoBehaviour
{
	protected	UnityScript.Lang.Array	AI_Data;
	protected	UnityScript.Lang.Array	AI_Attack_Wait_Action;
	protected	UnityScript.Lang.Array	AI_Attack_Action;
	
	protected	float[]	temp_data;
	protected	float[]	temp_wait_action;
	protected	float[]	temp_attack_action;
	protected	int		last_action;

	protected	UnityScript.Lang.Array		tempArray = new UnityScript.Lang.Array();
	/// <summary>
	/// Static, so every enemy shares one Player transform, and Start searches only while it is
	/// still null.
	/// </summary>
	[NonSerialized]
	protected	static	Transform		target;
	public	int		enemyWayPointID;
	protected	int		enemyWayPointStepID;
	protected	Vector3	waypointPosition;
	protected	bool	isForwarding		= false;
	
	public	int		enemyID;
	
	protected	Old_AIAnimation_Base			aiAnimation;
	
	protected	float		rotationSpeed	= 10.0f;
	protected	float		attackRange		= 30.0f;
	protected	float		minumumStopRange	= 0.5f;
	
	protected	bool		isPaused;
	
	public		bool		isflashable		= true;
	public		bool		isFlashed;
	protected	bool		isFlashedReset;
	protected	float		flashTime;
	public		int			flashedTimeMin	= (int)2f;
	public		int			flashedTimeReduction= 0;
	protected	int			preStatus;
	protected	int			preAction;

	public virtual void Start ()
	{
		if (target == null && GameObject.FindWithTag ("Player"))
		{
			target = GameObject.FindWithTag ("Player").transform;
			if (Debug.isDebugBuild)
			{
				Debug.Log (name + "-> EnemyAI_Base Start () target = " + target);
			}
		}
		aiAnimation = GetComponent (typeof(Old_AIAnimation_Base)) as Old_AIAnimation_Base;
		
		transform.LookAt (target);
		
		setAIData ();
	}
	
	public virtual void setAIData()
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log (name + "->EnemyAI_Base setAIData()");
		}
		// The enemy's data row supplies the AI type and AI data indexes that select an entry of
		// ENEMY_AI_DATA. Element 0 is always copied, while elements 1 and 2 are copied only if
		// present; otherwise their arrays keep their previous value.
		var	enemyData		= Old_LevelData.getEnemyData( enemyID);
		var	AIData			= Old_LevelData.ENEMY_AI_DATA[enemyData[Old_LevelData.ENEMY_DATA_AI_TYPE]][enemyData[Old_LevelData.ENEMY_DATA_AI_DATA]];
		
		var	count	= 0;
		AI_Data				= new UnityScript.Lang.Array();
		foreach (var one in (IEnumerable)AIData[0]) 
		{
			AI_Data [count++] = one;
		} 
		if (AIData.Length > 1) {
			AI_Attack_Wait_Action	= new UnityScript.Lang.Array();
			count = 0;
			foreach (var one in (IEnumerable)AIData[1]) {
				AI_Attack_Wait_Action [count++] = one;
			}
		}
		
		if (AIData.Length > 2) {
			AI_Attack_Action		= new UnityScript.Lang.Array();
			count = 0;
			foreach (var one in (IEnumerable)AIData[2]) {
				AI_Attack_Action [count++] = one;
			}
			
		}
		
	}
	
	public virtual void  PickNextWaypoint (bool  useRange)
	{
	}
	
	
	public virtual bool  doMove(float speed)
	{
		return !MoveTowards (waypointPosition, speed, true, true);
	}
	
	public virtual bool  do3DMove(float speed)
	{
		return !MoveTowards (waypointPosition, speed, false, false);
	}
	
	public virtual bool  CanSeeTarget () {
		
		// The distance check comes first, so the linecast only runs within attackRange. The target
		// counts as seen only if it is the first collider hit.
		if (Vector3.Distance (transform.position, target.position) <= attackRange) {
			RaycastHit	hit	= new RaycastHit();;
			var	is_collision = Physics.Linecast (transform.position, target.position, out hit);
			return (is_collision && hit.transform == target);
		}
		
		return	false;
	}
	
	public virtual void  AttackPlayer()
	{
	}
	
	public virtual	void  RotateTowards (Vector3 position)
	{
		// Compute relative point and get direction/rotation from it
		var relative = position - transform.position;
		relative.y	= 0;
		
		if (relative.magnitude < 0.1) {
		} else {
			// The Slerp fraction is rotationSpeed * deltaTime, for example 10 * 0.02 = 0.2 of the
			// remaining turn per frame. The next line strips pitch and roll.
			transform.rotation =  
				Quaternion.Slerp (this.transform.rotation,  
				                 Quaternion.LookRotation (relative), 
				                  rotationSpeed * Time.deltaTime);
			
			transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
		}
	}
	
	public virtual bool  MoveTowards (Vector3 position, float speed)
	{
		return MoveTowards (position, speed, true, true);
	}
	
	public virtual bool  MoveTowards (Vector3 position, float speed, bool useGravity, bool is2DMove)
	{
		var	direction	= position - transform.position;
		
		if (is2DMove) {
			direction.y		= 0;
		}
		// isForwarding latches once the body faces within 10 degrees of the target. After that, a
		// wider angle is treated as having run past the point, and the body snaps onto it.
		if (!isForwarding && (Vector3.Angle (transform.forward, direction) <10)) {
			isForwarding = true;
		} 
		var	isMoving	= false;
		// Within minumumStopRange, the method returns false. doMove and do3DMove invert that
		// result, so they report true on arrival.
		if (direction.magnitude < minumumStopRange) {
			aiAnimation.SetSpeed (0);
			isMoving	= false;
		} else
		if (isForwarding && (Vector3.Angle (transform.forward, direction) > 10))
		{
			if (Debug.isDebugBuild)
			{
				Debug.LogWarning (name + "-> MoveTowards : Run over WayPoint!!!");
			}
			aiAnimation.SetSpeed (0);
			transform.position	= new Vector3 ( position.x, transform.position.y, position.z );
			if (!is2DMove)
			{
				transform.position	= new Vector3 ( transform.position.x, position.y, transform.position.z );
			}
			isMoving	= false;
		} else
		{
			
			transform.rotation =  
				Quaternion.Slerp (this.transform.rotation,  
				                  Quaternion.LookRotation (direction), 
				                  rotationSpeed * Time.deltaTime);
			
			transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
			
			float tempMovement	= 0f;
			
			if (is2DMove) {
				var	forward		= transform.TransformDirection (Vector3.forward);
				// Speed scales with facing: 60 degrees off gives a dot of 0.5 and half speed, and
				// facing away clamps to 0. In 3D mode tempMovement stays 0.
				tempMovement	= Vector3.Dot (forward, direction.normalized);
				tempMovement	= Mathf.Clamp01 (tempMovement);
				direction		= forward * speed * tempMovement;
			} else {
				direction = direction.normalized * speed;
			}
			
			var	controller = GetComponent (typeof(CharacterController)) as CharacterController;
			// SimpleMove takes a per-second velocity and adds gravity itself, while Move takes a
			// displacement, hence the deltaTime factor.
			if (useGravity) {
				controller.SimpleMove (direction);
			} else {
				controller.Move (direction * Time.deltaTime);
			}
			aiAnimation.SetSpeed (speed * tempMovement);
			isMoving = true;
		}

		return isMoving;
	}
	
	
	
	public virtual void Pause (){
		isPaused = true;		
	}
	
	public virtual void Resume (){
		isPaused = false;
	}
	
	public virtual void setFlashTime (float time){
		if (isflashable) {
			if (!isFlashed)
			{
				// Cleared only on a fresh flash, not when an active flash is extended.
				preStatus	= -1;
				preAction	= -1;
			}
			isFlashed		= true;
			isFlashedReset	= true;
			// For example, time 5 with reduction 1 and minimum 2 gives 4, while time 2 gives
			// max(1, 2) = 2.
			flashTime		= Mathf.Max(time - flashedTimeReduction, flashedTimeMin);
		}
	}

	public virtual void updateFlashStatus (){
		if (isFlashed) {
			flashTime	-= Time.deltaTime;
			if ( flashTime <= 0 ) {
				flashTime	= 0;
				isFlashed	= false;
			}
		}
	}
	
	public virtual	bool	Stop()
	{
		return false;
	}
}
