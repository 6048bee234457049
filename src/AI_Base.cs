using UnityEngine;
using System.Collections;

[System.Serializable]

/// <summary>
/// A_I_ base.
/// 
/// </summary>
public class AI_Base : MonoBehaviour {
	
    protected UnityScript.Lang.Array AI_Data;
    protected UnityScript.Lang.Array AI_Attack_Wait_Action;
    protected UnityScript.Lang.Array AI_Attack_Action;
    protected float[] temp_data;
    protected float[] temp_wait_action;
    protected float[] temp_attack_action;
    protected int last_action;
    protected UnityScript.Lang.Array tempArray;
	[System.NonSerialized]
	protected static Transform target_Player;
	protected Transform target;
	[System.NonSerialized]
	protected static GameControl gameControl;
	public int enemyWayPointID;
	public int enemyWayPointStepID;
	protected EnemyWayPoint curWayPoint;
	protected Vector3 target_waypointPosition;
	protected Vector3 start_waypointPosition;
	protected bool target_x_Flag;
	protected bool target_z_Flag;
	protected Vector3 randomRange;
	protected bool isReverse;
	protected UnityScript.Lang.Array waypointGroup;
	public int NpcID;
	protected int[] Npc_Profile_Data;
	protected AIAnimation_Base aiAnimation;
	protected float rotationSpeed;
	protected float attackRange;
	protected float minumumStopRange;
	protected bool isPaused;
	public bool isflashable;
	public bool isFlashed;
	public bool isFlashResume;
	protected bool isFlashedReset;
	protected float flashTime;
	public int flashedTimeMin;
	public int flashedTimeReduction;
	protected int preStatus;
	protected int preAction;
	protected bool isLookTarget;
	protected bool isContinuedLook;
	protected bool isDynamic;
	protected float dynamicSpeed;
	protected bool isAttackableRight;
	protected bool isAttackableLeft;
	protected int currentSpeedIdx;
	protected float waveAttackHostageWeight;
	protected ModelHP hpScript;
	public AI_Base()
	{
		float defaultValue = 2.0f;
		rotationSpeed = 10.0f;
		attackRange = 30.0f;
		minumumStopRange = 0.02f;
		isflashable = true;
		flashedTimeMin = (int)defaultValue;
		dynamicSpeed = 1.0f;
		// Empty until setWayPoint fills it, so Find and FindNext on an AI placed in the scene
		// (the VIP) find nothing instead of failing.
		waypointGroup = new UnityScript.Lang.Array();
	}
	
    // Use this for initialization

    /// <summary>
    /// Start this instance.
    /// 
    /// </summary>
    public virtual void Start()
	{
		// target_Player and gameControl are static, so the first enemy to start looks them up and
		// all later ones share them.
		if(target_Player == null && ConstInstance.gameControl)
		{
			target_Player = ConstInstance.gameControl.transform;
			if(Debug.isDebugBuild)
			{
				Debug.Log(name + "-> AI_Base Start () target = " + target);
			}
			if(target_Player != null)
			{
				gameControl = ((target_Player.GetComponentInChildren(typeof(GameControl)) as GameControl)
				);
				if(Debug.isDebugBuild)
				{
					Debug.Log(name + "-> AI_Base Start () gameControl = " + gameControl);
				}
			}
		}
		target = target_Player;
		aiAnimation = ((GetComponent(typeof(AIAnimation_Base)) as AIAnimation_Base)
		);
		if(Debug.isDebugBuild)
		{
			Debug.Log(name + "-> AI_Base Start () aiAnimation = " + aiAnimation);
		}
		// Find reads waypointGroup, so setWayPoint must have run before Start.
		curWayPoint = (Find(enemyWayPointID,enemyWayPointStepID) as EnemyWayPoint)
		;
		if(curWayPoint)
		{
			float tempX;
			Vector3 tempPosX;
			float tempZ;
			Vector3 tempPosZ;
			float tempY;
			Vector3 tempPosY;
			tempX = curWayPoint.transform.position.x;
			tempPosX = transform.position;
			tempPosX.x = tempX;
			transform.position = tempPosX;
			tempZ = curWayPoint.transform.position.z;
			tempPosZ = transform.position;
			tempPosZ.z = tempZ;
			transform.position = tempPosZ;
			// shiftHeight adds to the current height instead of taking the waypoint's y.
			tempY = transform.position.y + curWayPoint.shiftHeight;
			tempPosY = transform.position;
			tempPosY.y = tempY;
			transform.position = tempPosY;
		}
		if(target)
		{
			if(isLookTarget)
			{
				transform.LookAt(target);
			}
			if(aiAnimation.hasModelAnimation)
			{
				aiAnimation.SetLookAtTarget(target);
			}
			
			// The look-at set just above is switched straight off again; only setTarget stays in
			// effect.
			if(aiAnimation.hasModelAnimation)
			{
				aiAnimation.SetLookAtTarget(false);
			}
			if(aiAnimation.modelBody)
			{
				aiAnimation.setTarget(target);
			}
		}
		hpScript = GetComponent("ModelHP") as ModelHP;
		if(isDynamic)
		{
			// Dynamic enemies take their per-second drift from the main camera's GameObjectMove.
			GameObjectMove mov_script = (Camera.main.GetComponent(typeof(GameObjectMove)) as GameObjectMove);
			dynamicSpeed = mov_script.moveDistance;
		}
	}
	
    // Update is called once per frame

    /// <summary>
    /// Update this instance.
    /// 
    /// </summary>
    public virtual void Update()
	{
		// The per-frame state machine is in each family base (AI_ENEMY_BASE, AI_HOSTAGE_BASE,
		// AI_HELICOPTER_BASE, AI_CIVILIAN_BASE, AI_ANIMAL): each keeps its own ai_status and
		// STATUS_* numbering, calls this first and then runs the handler of the current state.
		if(isPaused)
		{
		}
	}
	
    /// <summary>
    /// Checks the target.
    /// 
    /// </summary>
    public virtual void checkTarget()
	{
		if(!target)
		{
			target = target_Player;
		}
	}
	
    /// <summary>
    /// Sets the attack.
    /// 
    /// </summary>
    /// <param name='_isAttackable'>
    /// Is attackable.
    /// </param>
    /// <param name='isLeft'>
    /// Is left.
    /// </param>
    public virtual void setAttack(bool _isAttackable, bool isLeft)
	{
		// Read before the side flag is written, so the change can be detected.
		bool isAttackableOld = checkAttackable();
		if(isLeft)
		{
			isAttackableLeft = _isAttackable;
		}
		else
		{
			isAttackableRight = _isAttackable;
		}
		// start_Attack fires only on the change from neither side attackable to some side
		// attackable, and stop_Attack only when the last side turns off; repeat calls with the
		// same state do nothing.
		if(!isAttackableOld && _isAttackable == true)
		{
			start_Attack();
			if(Debug.isDebugBuild)
			{
				Debug.Log(name + "-> start Attack");
			}
		}
		else
		if(isAttackableOld && checkAttackable() == false)
		{
			stop_Attack();
			if(Debug.isDebugBuild)
			{
				Debug.Log(name + "-> stop Attack");
			}
		}
	}
	
    /// <summary>
    /// Checks the attackable.
    /// 
    /// </summary>
    /// <returns>
    /// The attackable.
    /// </returns>
    public virtual bool checkAttackable()
	{
		return isAttackableRight || isAttackableLeft;
	}
	
    /// <summary>
    /// Start the attack.
    /// 
    /// </summary>
    public virtual void start_Attack()
	{
	}
	
    /// <summary>
    /// Stop the attack.
    /// 
    /// </summary>
    public virtual void stop_Attack()
	{
	}
	
    /// <summary>
    /// Sets the dynamic.
    /// 
    /// </summary>
    /// <param name='_isDynamic'>
    /// Is dynamic.
    /// </param>
    public virtual void setDynamic(bool _isDynamic)
	{
		isDynamic = _isDynamic;
	}
	
    /// <summary>
    /// Sets the look.
    /// 
    /// </summary>
    /// <param name='_isLookTarget'>
    /// Is look target.
    /// </param>
    /// <param name='_isContinuedLook'>
    /// Is continued look.
    /// </param>
    public virtual void setLook(bool _isLookTarget, bool _isContinuedLook)
	{
		isLookTarget = _isLookTarget;
		isContinuedLook = _isContinuedLook;
	}
	
    /// <summary>
    /// Gets the profile.
    /// 
    /// </summary>
    /// <param name='npc_profile_data'>
    /// Npc_profile_data.
    /// </param>
    public virtual void setProfile(int[] npc_profile_data)
	{
		Npc_Profile_Data = npc_profile_data;
	}
	
    /// <summary>
    /// Sets the AI data.
    /// 
    /// </summary>
    /// <param name='AI_Idx'>
    /// A_I_ I.
    /// </param>
    public virtual void setAIData(int AI_Idx)
	{
		UnityScript.Lang.Array TempAIArray = LevelData.getAIData(Npc_Profile_Data[2], AI_Idx);
		// Index 0 is always read, so an empty result from LevelData would throw; indices 1 and 2
		// are optional.
		AI_Data = new UnityScript.Lang.Array(new object[1]{TempAIArray[0]});
		if(TempAIArray.length > 1)
		{
			AI_Attack_Wait_Action = new UnityScript.Lang.Array(new object[1]{TempAIArray[1]});
		}
		if(TempAIArray.length > 2)
		{
			AI_Attack_Action = new UnityScript.Lang.Array(new object[1]{TempAIArray[2]});
		}
	}
	
    /// <summary>
    /// Sets the wave attack hostage weight.
    /// 
    /// </summary>
    /// <param name='weight'>
    /// Weight.
    /// </param>
    public virtual void setWaveAttackHostageWeight(int weight)
	{
		// Percent to fraction: 25 becomes 0.25.
		waveAttackHostageWeight = weight / 100f;
	}
	
    /// <summary>
    /// Sets the way point.
    /// 
    /// </summary>
    /// <param name='pointIdx'>
    /// Point idx.
    /// </param>
    public virtual void setWayPoint(int pointIdx)
	{
		enemyWayPointID = EnemyWayPoint.getPointID(pointIdx);
		enemyWayPointStepID = EnemyWayPoint.getStepID(pointIdx);
		// Any start step other than 0 makes the enemy walk the path backwards.
		isReverse = !(enemyWayPointStepID == 0);
		waypointGroup = new UnityScript.Lang.Array();
		EnemyWayPoint waypoint_item;
		// waypointGroup must be filled here before any Find or FindNext call, since they iterate
		// it and would fail on null.
		IEnumerator waypointEnumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(EnemyWayPoint.waypointHashtable[enemyWayPointID]);
		while(waypointEnumerator.MoveNext())
		{
			waypoint_item = (EnemyWayPoint)Boo.Lang.Runtime.RuntimeServices.Coerce(waypointEnumerator.Current, typeof(EnemyWayPoint));
			waypointGroup.Add(waypoint_item);
		}
		if(Debug.isDebugBuild)
		{
			Debug.Log("setWayPoint waypointGroup = " + waypointGroup);
		}
	}
	
    /// <summary>
    /// Gets the way point idx.
    /// 
    /// </summary>
    /// <returns>
    /// The way point idx.
    /// </returns>
    public virtual int getWayPointIdx()
	{
		int returnValue = EnemyWayPoint.getPointIdx(enemyWayPointID,enemyWayPointStepID);
		if(Debug.isDebugBuild)
		{
			Debug.Log("getWayPoint pointIdx = " + returnValue);
		}
		return returnValue;
	}
	
    /// <summary>
    /// Picks the next waypoint.
    /// 
    /// </summary>
    /// <param name='useRange'>
    /// Use range.
    /// </param>
    public virtual void PickNextWaypoint(bool useRange)
	{
		curWayPoint = FindNext(enemyWayPointID,enemyWayPointStepID,isReverse);
		setWaypoint(useRange);
	}
	
    /// <summary>
    /// Sets the waypoint.
    /// 
    /// </summary>
    /// <param name='useRange'>
    /// Use range.
    /// </param>
    public virtual void setWaypoint(bool useRange)
	{
		setWaypoint(useRange,true);
	}
	
    /// <summary>
    /// Sets the waypoint.
    /// 
    /// </summary>
    /// <param name='useRange'>
    /// Use range.
    /// </param>
    /// <param name='lookAtTarget'>
    /// Look at target.
    /// </param>
    public virtual void setWaypoint(bool useRange, bool lookAtTarget)
	{
		start_waypointPosition = transform.position;
		enemyWayPointStepID = curWayPoint.stepID;
		if(Debug.isDebugBuild)
		{
			Debug.Log(name + "->PickNextWaypoint curWayPoint = " + curWayPoint);
		}
		target_waypointPosition = curWayPoint.transform.position;
		if(useRange)
		{
			// Offsets the target along the line from the waypoint back to the enemy by up to
			// ±randomRange, so the stop point lands before or past the waypoint.
			randomRange = (transform.position - target_waypointPosition).normalized * Random.Range(-curWayPoint.randomRange,curWayPoint.randomRange);
			target_waypointPosition += randomRange;
		}
		else
		{
			randomRange = Vector3.zero;
		}
		Vector3 waypoint = start_waypointPosition - target_waypointPosition;
		// These flags record on which side of the target the enemy started, per axis; a zero
		// difference counts as non-negative.
		target_x_Flag = !(waypoint.x < 0);
		target_z_Flag = !(waypoint.z < 0);
		if(lookAtTarget)
		{
			// The look point uses the enemy's own height so it turns only around the vertical
			// axis.
			transform.LookAt(new Vector3(target_waypointPosition.x,transform.position.y,target_waypointPosition.z));
		}
	}
	
    /// <summary>
    /// Finds the next ID.
    /// 
    /// </summary>
    /// <returns>
    /// The next ID.
    /// </returns>
    /// <param name='pointID'>
    /// Point ID.
    /// </param>
    /// <param name='stepID'>
    /// Step ID.
    /// </param>
    public virtual int FindNextID(int pointID, int stepID)
	{
		return FindNextID(pointID,stepID,false);
	}
	
    /// <summary>
    /// Finds the next ID.
    /// 
    /// </summary>
    /// <returns>
    /// The next ID.
    /// </returns>
    /// <param name='pointID'>
    /// Point ID.
    /// </param>
    /// <param name='stepID'>
    /// Step ID.
    /// </param>
    /// <param name='reverse'>
    /// Reverse.
    /// </param>
    public virtual int FindNextID(int pointID, int stepID, bool reverse)
	{
		return FindNext(pointID,stepID,reverse).stepID;
	}
	
    /// <summary>
    /// Finds the next.
    /// 
    /// </summary>
    /// <returns>
    /// The next.
    /// </returns>
    /// <param name='pointID'>
    /// Point ID.
    /// </param>
    /// <param name='stepID'>
    /// Step ID.
    /// </param>
    public virtual EnemyWayPoint FindNext(int pointID, int stepID)
	{
		return FindNext(pointID,stepID,false,false);
	}
	
    /// <summary>
    /// Finds the next.
    /// 
    /// </summary>
    /// <returns>
    /// The next.
    /// </returns>
    /// <param name='pointID'>
    /// Point ID.
    /// </param>
    /// <param name='stepID'>
    /// Step ID.
    /// </param>
    /// <param name='reverse'>
    /// Reverse.
    /// </param>
    public virtual EnemyWayPoint FindNext(int pointID, int stepID, bool reverse)
	{
		return FindNext(pointID,stepID,reverse,false);
	}
	
    /// <summary>
    /// Finds the next.
    /// 
    /// </summary>
    /// <returns>
    /// The next.
    /// </returns>
    /// <param name='pointID'>
    /// Point ID.
    /// </param>
    /// <param name='stepID'>
    /// Step ID.
    /// </param>
    /// <param name='reverse'>
    /// Reverse.
    /// </param>
    /// <param name='continueFind'>
    /// Continue find.
    /// </param>
    public virtual EnemyWayPoint FindNext(int pointID, int stepID, bool reverse, bool continueFind)
	{
		EnemyWayPoint returnPointItem = null;
		// 99 and -1 are sentinels for "nothing found yet", so step IDs are assumed to lie between
		// 0 and 98; a step of 99 or more is never chosen going forward.
		int closestID = !reverse?99:-1	;
		EnemyWayPoint wayPointItem;
		foreach(EnemyWayPoint groupItem in waypointGroup)
		{
			wayPointItem = (groupItem as EnemyWayPoint);
			// Going forward this keeps the smallest step above stepID, going back the largest step
			// below it. Example: steps {0,2,5}, stepID 2 gives 5 forward and 0 backward.
			if(reverse?wayPointItem.stepID < stepID	&& wayPointItem.stepID > closestID	:wayPointItem.stepID > stepID	&& wayPointItem.stepID < closestID	)
			{
				closestID = wayPointItem.stepID;
				returnPointItem = wayPointItem;
			}
		}
		// When nothing lies beyond stepID in the search direction, continueFind=false wraps to
		// step 0 going forward or to the highest step going back; continueFind=true flips
		// direction once and searches again, with continueFind false on that second pass.
		return closestID != (!reverse?99:(-1)	)?returnPointItem:!continueFind?!reverse?Find(pointID,0):FindEnd(pointID):FindNext(pointID,stepID,!reverse,false);
	}
	
    /// <summary>
    /// Finds the next.
    /// 
    /// </summary>
    /// <returns>
    /// The next.
    /// </returns>
    /// <param name='pointID'>
    /// Point ID.
    /// </param>
    /// <param name='stepID'>
    /// Step ID.
    /// </param>
    /// <param name='reverse'>
    /// Reverse.
    /// </param>
    /// <param name='continueFind'>
    /// Continue find.
    /// </param>
    /// <param name='movingStatus'>
    /// Moving status.
    /// </param>
    public virtual EnemyWayPoint FindNext(int pointID, int stepID, bool reverse, bool continueFind, int movingStatus)
	{
		EnemyWayPoint returnPointItem = null;
		int closestID = !reverse?99:-1	;
		EnemyWayPoint wayPointItem;
		foreach(EnemyWayPoint groupItem in waypointGroup)
		{
			wayPointItem = groupItem;
			// Only waypoints whose flag_Dodge_Setting equals movingStatus are considered, so the
			// result can skip steps with other settings.
			if(wayPointItem.flag_Dodge_Setting == movingStatus)
			{
				if(reverse?wayPointItem.stepID < stepID	&& wayPointItem.stepID > closestID	:wayPointItem.stepID > stepID	&& wayPointItem.stepID < closestID	)
				{
					closestID = wayPointItem.stepID;
					returnPointItem = wayPointItem;
				}
			}
		}
		if(Debug.isDebugBuild)
		{
			Debug.Log("FindNext closestID = " + closestID);
		}
		// Unlike the four-argument overload, a failed search without continueFind returns the
		// waypoint at the current stepID, not the path's start or end.
		return closestID != (!reverse?99:(-1)	)?returnPointItem:!continueFind?Find(pointID,stepID):FindNext(pointID,stepID,!reverse,false,movingStatus);
	}
	
    /// <summary>
    /// Finds the end.
    /// 
    /// </summary>
    /// <returns>
    /// The end.
    /// </returns>
    /// <param name='pointID'>
    /// Point ID.
    /// </param>
    public virtual EnemyWayPoint FindEnd(int pointID)
	{
		return FindEnd(pointID,false);
	}
	
    /// <summary>
    /// Finds the end.
    /// 
    /// </summary>
    /// <returns>
    /// The end.
    /// </returns>
    /// <param name='pointID'>
    /// Point ID.
    /// </param>
    /// <param name='reverse'>
    /// Reverse.
    /// </param>
    public virtual EnemyWayPoint FindEnd(int pointID, bool reverse)
	{
		EnemyWayPoint returnPointItem;
		if(reverse)
		{
			returnPointItem = Find(pointID,0);
		}
		else
		{
			returnPointItem = null;
			// Starts at 0, so step 0 is never picked; a path holding only step 0 returns null.
			int closestID = 0	;
			EnemyWayPoint wayPointItem;
			foreach(EnemyWayPoint groupItem in waypointGroup)
			{
				wayPointItem = (groupItem as EnemyWayPoint);
				if(wayPointItem.stepID > closestID)
				{
					closestID = wayPointItem.stepID;
					returnPointItem = wayPointItem;
				}
			}
		}
		return returnPointItem;
	}
	
    /// <summary>
    /// Finds the return point ID.
    /// 
    /// </summary>
    /// <returns>
    /// The return point ID.
    /// </returns>
    /// <param name='returnPointID'>
    /// Return point ID.
    /// </param>
    /// <param name='reverse'>
    /// Reverse.
    /// </param>
    public virtual int FindReturnPointID(int returnPointID, bool reverse)
	{
		int closestID = !reverse?99:-1	;
		if(Debug.isDebugBuild)
		{
			Debug.Log("FindReturnPointID returnPointID = " + returnPointID);
		}
		if(Debug.isDebugBuild)
		{
			Debug.Log("FindReturnPointID reverse = " + reverse);
		}
		EnemyWayPoint wayPointItem;
		foreach(EnemyWayPoint groupItem in waypointGroup)
		{
			wayPointItem = (groupItem as EnemyWayPoint);
			// Only turn points, exit points and step 0 can serve as return points.
			if(wayPointItem.flag_Dodge_Setting == EnemyWayPoint.DODGE_SETTING_TURN_POINT || wayPointItem.Exit_Point || wayPointItem.stepID == 0)
			{
				if(reverse?wayPointItem.stepID < returnPointID && wayPointItem.stepID > closestID	:wayPointItem.stepID > returnPointID && wayPointItem.stepID < closestID	)
				{
					closestID = wayPointItem.stepID;
				}
			}
		}
		if(Debug.isDebugBuild)
		{
			Debug.Log("FindReturnPointID closestID = " + closestID);
		}
		// No turn point, exit point or step 0 lies further in this direction, so the current point
		// is kept and isReverse is flipped; callers see that side effect on the next FindNext.
		if(closestID == (!reverse?99:(-1)	))
		{
			closestID = returnPointID;
			isReverse = !isReverse;
		}
		return closestID;
	}
	
    /// <summary>
    /// Find the specified pointIdx.
    /// 
    /// </summary>
    /// <param name='pointIdx'>
    /// Point idx.
    /// </param>
    public virtual EnemyWayPoint Find(int pointIdx)
	{
		return Find(EnemyWayPoint.getPointID(pointIdx),EnemyWayPoint.getStepID(pointIdx));
	}
	
    /// <summary>
    /// Find the specified pointID and stepID.
    /// 
    /// </summary>
    /// <param name='pointID'>
    /// Point ID.
    /// </param>
    /// <param name='stepID'>
    /// Step ID.
    /// </param>
    public virtual EnemyWayPoint Find(int pointID, int stepID)
	{
		EnemyWayPoint wayPointItem;
		foreach(EnemyWayPoint groupItem in waypointGroup)
		{
			wayPointItem = (groupItem as EnemyWayPoint);
			// Matches on stepID only; pointID is ignored because waypointGroup already holds a
			// single path, filled by setWayPoint.
			if(wayPointItem.stepID == stepID)
			{
				return wayPointItem;
			}
		}
		return null;
	}
	
    /// <summary>
    /// Determines whether this instance is end point the specified pointID stepID.
    /// 
    /// </summary>
    /// <returns>
    /// <c>true</c> if this instance is end point the specified pointID stepID; otherwise, <c>false</c>.
    /// </returns>
    /// <param name='pointID'>
    /// If set to <c>true</c> point I.
    /// </param>
    /// <param name='stepID'>
    /// If set to <c>true</c> step I.
    /// </param>
    public virtual bool isEndPoint(int pointID, int stepID)
	{
		return isEndPoint(pointID,stepID,false);
	}
	
    /// <summary>
    /// Determines whether this instance is end point the specified pointID stepID reverse.
    /// 
    /// </summary>
    /// <returns>
    /// <c>true</c> if this instance is end point the specified pointID stepID reverse; otherwise, <c>false</c>.
    /// </returns>
    /// <param name='pointID'>
    /// If set to <c>true</c> point I.
    /// </param>
    /// <param name='stepID'>
    /// If set to <c>true</c> step I.
    /// </param>
    /// <param name='reverse'>
    /// If set to <c>true</c> reverse.
    /// </param>
    public virtual bool isEndPoint(int pointID, int stepID, bool reverse)
	{
		bool returnValue;
		if(reverse)
		{
			returnValue = stepID == 0;
		}
		else
		{
			EnemyWayPoint wayPointItem;
			foreach(EnemyWayPoint groupItem in waypointGroup)
			{
				wayPointItem = (groupItem as EnemyWayPoint);
				// Going forward, a step is the end when no waypoint in the group has a higher
				// stepID; pointID is not consulted.
				if(wayPointItem.stepID > stepID)
				{
					return false;
				}
			}
			returnValue = true;
		}
		return returnValue;
	}
	
    /// <summary>
    /// Move the object from current position to target waypoint's position.
    /// 
    /// </summary>
    /// <param name='speed'>
    /// Speed.
    /// </param>
    public virtual bool doMove(float speed)
	{
		// Returns true when arrived. With Follow_Camera the waypoint is re-read each frame, since
		// it moves, plus the same random offset.
		return !MoveTowards(start_waypointPosition,!curWayPoint.Follow_Camera?target_waypointPosition:curWayPoint.transform.position + randomRange,speed,true,true);
	}

	/// <summary>
	/// Move the object from current position to target waypoint's position not set walk action.
	/// 
	/// </summary>
	/// <param name='speed'>
	/// Speed.
	/// </param>
	public virtual bool doHideMove(float speed, bool changeAction)
	{
		return !MoveTowards(start_waypointPosition,!curWayPoint.Follow_Camera?target_waypointPosition:curWayPoint.transform.position + randomRange,speed,true,true,true,false);
	}

    /// <summary>
    /// Move the object from current position to target waypoint's position using 2D move.
    /// 
    /// </summary>
    /// <param name='speed'>
    /// Speed.
    /// </param>
    /// <param name='checkAngle'>
    /// Check angle.
    /// </param>
    public virtual bool doMove(float speed, bool checkAngle)
	{
		return !MoveTowards(start_waypointPosition,!curWayPoint.Follow_Camera?target_waypointPosition:curWayPoint.transform.position + randomRange,speed,true,true,checkAngle,true);
	}
	/// <summary>
	/// Move the object from current position to target waypoint's position using 3D move.
	/// </summary>
	/// <param name='speed'>
	/// Speed.
	/// </param>
	public virtual bool do3DMove(float speed)
	{
		return !MoveTowards(start_waypointPosition,!curWayPoint.Follow_Camera?target_waypointPosition:curWayPoint.transform.position + randomRange,speed,false,false);
	}
	
    /// <summary>
    /// Checks if the target is in attack range
    /// 
    /// </summary>
    /// <returns>
    /// The target.
    /// </returns>
    public virtual bool CanSeeTarget()
	{
		checkTarget();
		// In range only if within attackRange and the first collider on the line to the target is
		// the target itself.
		return (Vector3.Distance(transform.position,target.position) <= attackRange)	&& Physics.Linecast(transform.position,target.position,out RaycastHit hit	) && hit.transform == target;
	}
	
    /// <summary>
    /// Attacks the player.
    /// 
    /// </summary>
    public virtual void AttackPlayer()
	{
	}
	
    /// <summary>
    /// Rotates the towards.
    /// 
    /// </summary>
    /// <param name='position'>
    /// Position.
    /// </param>
    public virtual void RotateTowards(Vector3 position)
	{
		Vector3 lookatVector = position - transform.position;
		lookatVector.y = 0;
		// Below 0.1 units the look direction is too short to give a stable rotation, so the facing
		// is left unchanged.
		if(lookatVector.magnitude < 0.1f	)
		{
			return;
		}
		transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(lookatVector),rotationSpeed * Time.deltaTime	);
		// Keeps the enemy upright by dropping pitch and roll after the slerp.
		transform.eulerAngles = new Vector3(0,transform.eulerAngles.y,0	);
	}
	
    /// <summary>
    /// Smooths the look at.
    /// 
    /// </summary>
    /// <param name='position'>
    /// Position.
    /// </param>
    public virtual void SmoothLookAt(Vector3 position)
	{
		if((position - transform.position).magnitude < 0.1f	)
		{
			return;
		}
		Vector3 lookatVector = position - transform.position;
		transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(lookatVector),rotationSpeed * Time.deltaTime	);
	}
	
    /// <summary>
    /// Moves the towards.
    /// 
    /// </summary>
    /// <returns>
    /// The towards.
    /// </returns>
    /// <param name='startPosition'>
    /// Start position.
    /// </param>
    /// <param name='targetPosition'>
    /// Target position.
    /// </param>
    /// <param name='speed'>
    /// Speed.
    /// </param>
    public virtual bool MoveTowards(Vector3 startPosition, Vector3 targetPosition, float speed)
	{
		return MoveTowards(startPosition,targetPosition,speed,true,true);
	}
	
    /// <summary>
    /// Moves the towards.
    /// 
    /// </summary>
    /// <returns>
    /// The towards.
    /// </returns>
    /// <param name='startPosition'>
    /// Start position.
    /// </param>
    /// <param name='targetPosition'>
    /// Target position.
    /// </param>
    /// <param name='speed'>
    /// Speed.
    /// </param>
    /// <param name='useGravity'>
    /// Use gravity.
    /// </param>
    /// <param name='is2DMove'>
    /// Is2 DM ove.
    /// </param>
    public virtual bool MoveTowards(Vector3 startPosition, Vector3 targetPosition, float speed, bool useGravity, bool is2DMove)
	{
		return MoveTowards(startPosition,targetPosition,speed,useGravity,is2DMove,true,true);
	}
	
    /// <summary>
    /// Moves the towards.
    /// 
    /// </summary>
    /// <returns>
    /// The towards.
    /// </returns>
    /// <param name='startPosition'>
    /// Start position.
    /// </param>
    /// <param name='targetPosition'>
    /// Target position.
    /// </param>
    /// <param name='speed'>
    /// Speed.
    /// </param>
    /// <param name='useGravity'>
    /// Use gravity.
    /// </param>
    /// <param name='is2DMove'>
    /// Is2 DM ove.
    /// </param>
    /// <param name='checkAngle'>
    /// Check angle.
    /// </param>
    public virtual bool MoveTowards(Vector3 startPosition, Vector3 targetPosition, float speed, bool useGravity, bool is2DMove, bool checkAngle, bool changeAction)
	{
		Vector3 lookatVector = targetPosition - transform.position;
		if(is2DMove)
		{
			lookatVector.y = 0;
		}
		bool isDestination = false;
		// Within minumumStopRange (0.02) counts as arrived; returning false makes doMove report
		// true.
		if(lookatVector.magnitude < minumumStopRange	)
		{
			if(changeAction)
			{
				aiAnimation.SetSpeed(0f);
			}
			return false;
		}
		transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(lookatVector),rotationSpeed * Time.deltaTime	);
		transform.eulerAngles = new Vector3(0,transform.eulerAngles.y,0	);
		Vector3 motion = default(Vector3);
		float dotAngle = 1f;
		if(is2DMove)
		{
			Vector3 transformDirection = transform.TransformDirection(Vector3.forward	);
			dotAngle = Vector3.Dot(transformDirection,lookatVector.normalized);
			// With checkAngle, motion is scaled by how closely the facing matches the target
			// direction, so an enemy facing away (dot ≤ 0) turns in place; without it, full speed
			// applies.
			dotAngle = !checkAngle?1:Mathf.Clamp01(dotAngle);
			motion = transformDirection * speed * dotAngle;
		}
		else
		{
			motion = lookatVector.normalized * speed;
		}
		// When the enemy is dynamic and the waypoint follows the camera, the remaining distance is
		// adjusted by the camera's sideways drift per frame, its sign set by
		// aiAnimation.getDirection().
		Vector3 tdelta = lookatVector + (!isDynamic?Vector3.zero:!curWayPoint.Follow_Camera?Vector3.zero:new Vector3(aiAnimation.getDirection() != 0?-dynamicSpeed:dynamicSpeed,0,0	)) * Time.deltaTime;
		// If this frame's step would reach or pass the target, the move ends by snapping to it in
		// stopMove rather than overshooting.
		if(motion.magnitude * Time.deltaTime >= tdelta.magnitude	)
		{
			isDestination = true;
		}
		CharacterController controller = (GetComponent(typeof(CharacterController)	) as CharacterController);
		if(controller)
		{
			if(useGravity)
			{
				// SimpleMove takes speed per second and applies gravity itself, so no deltaTime
				// multiply here.
				controller.SimpleMove(motion);
			}
			else
			{
				controller.Move(motion * Time.deltaTime	);
			}
		}
		else
		{
			transform.position = transform.position + motion * Time.deltaTime	;
			if(useGravity)
			{
				transform.position = transform.position + (Physics.gravity) * Time.deltaTime	;
			}
		}
		if(changeAction)
		{
			aiAnimation.SetSpeed(speed * dotAngle);
		}
		if(isDestination)
		{
			stopMove(targetPosition,is2DMove,changeAction);
			return false;
		}
		return true;
	}

	public virtual void stopMove(Vector3 targetPosition, bool is2DMove, bool changeAction)
	{
		if(Debug.isDebugBuild)
		{
			Debug.LogWarning(name + "-> MoveTowards : Run over WayPoint!!!");
		}
		if(changeAction)
		{
			aiAnimation.SetSpeed(0f);
		}
		transform.position = new Vector3(targetPosition.x,transform.position.y,targetPosition.z);
		if(!is2DMove)
		{
			transform.position = new Vector3(transform.position.x,targetPosition.y,transform.position.z);
		}
	}

    /// <summary>
    /// Pause it self.
    /// 
    /// </summary>
    public virtual void Pause()
	{
		isPaused = true;
	}
	
    /// <summary>
    /// Base the resume.
    /// 
    /// </summary>
    public virtual void Resume()
	{
		isPaused = false;
	}
	
    /// <summary>
    /// Dose the dead.
    /// 
    /// </summary>
    public virtual void do_DEAD()
	{
		// Destroys only this component, not the GameObject.
		Destroy(this);
	}
	
    /// <summary>
    /// HPs this instance.
    /// 
    /// Check if it is dead
    /// </summary>
    public virtual int getHP()
	{
		return (int)(hpScript.getHP());
	}
	
    /// <summary>
    /// Sets the flash time.
    /// 
    /// </summary>
    /// <param name='time'>
    /// Time.
    /// </param>
    public virtual void setFlashTime(float time)
	{
		if(isflashable)
		{
			// preStatus and preAction reset only on a fresh flash, so a re-flash while stunned
			// keeps them.
			if(!isFlashed)
			{
				preStatus = -1;
				preAction = -1;
			}
			isFlashed = true;
			isFlashedReset = true;
			isFlashResume = false;
			// Flash length is shortened by flashedTimeReduction but never below flashedTimeMin.
			// Example: time 5, reduction 4, min 2 gives 2.
			flashTime = Mathf.Max(time - flashedTimeReduction,flashedTimeMin);
		}
	}
	
    /// <summary>
    /// Updates the flash status.
    /// 
    /// </summary>
    public virtual void updateFlashStatus()
	{
		if(isFlashed)
		{
            flashTime -= Time.deltaTime;
			if(flashTime <= 0)
			{
				flashTime = 0;
				isFlashed = false;
            }
            else if (!isFlashResume && flashTime <= 1)
            {
                isFlashResume = true;
                aiAnimation.Play(aiAnimation.getState(aiAnimation.getFlashedAction()), 1f, false);
            }
		}
	}
	
    /// <summary>
    /// Stop this instance.
    /// 
    /// </summary>
    public virtual bool Stop()
	{
		return false;
	}
	
    /// <summary>
    /// Sets the animate physics.
    /// 
    /// </summary>
    /// <param name='OnOff'>
    /// On off.
    /// </param>
    public virtual void setAnimatePhysics(bool OnOff)
	{
		aiAnimation.setAnimatePhysics(OnOff);
	}
	
    /// <summary>
    /// Applies the damage.
    /// 
    /// </summary>
    /// <param name='_damage'>
    /// _damage.
    /// </param>
    public virtual void applyDamage(float _damage)
	{
		checkTarget();
		// Damage to the player goes through the shared gameControl; any other target must carry a
		// ModelHP.
		if(target.gameObject.tag == "Player")
		{
			gameControl.applyDamage(_damage);
		}
		else
		{
			ModelHP hpScript = target.GetComponent("ModelHP"	) as ModelHP	;
			hpScript.applyDamage(_damage);
		}
	}
	
    /// <summary>
    /// Applies the stage hit point.
    /// 
    /// </summary>
    /// <param name='_mode'>
    /// _mode.
    /// </param>
    public virtual void applyStageHitPoint(int _mode)
	{
		switch(_mode)
		{
			// Modes 0 and 4 apply no stage hit point; every other mode does.
			case 0:
			case 4:
			break;
			default:
            gameControl.applyStageHitPoint();
			break;
		}
	}
	
    /// <summary>
    /// Sets the hurt status.
    /// 
    /// </summary>
    /// <param name='canbeHurt'>
    /// Canbe hurt.
    /// </param>
    public virtual void setHurtStatus(bool canbeHurt)
	{
		hpScript.setHurtStatus(canbeHurt);
	}

    public virtual void Main()
    { }

	// ------------------------------------------------------------------
	// Members that the AI families override. The state handlers do_* are run once per frame
	// by the family base's Update while their state is current; here they do nothing.
	// ------------------------------------------------------------------

	/// <summary>
	/// GameControl adds the AI and its AIAnimation_* to a pooled, inactive model and then
	/// activates it, so both exist when this runs; the animation is looked up here because the
	/// kidnapper and motorcycle links (setHostage, setKidnapper...) use it before Start.
	/// </summary>
	public virtual void Awake()
	{
		aiAnimation = ((GetComponent(typeof(AIAnimation_Base)) as AIAnimation_Base)
		);
	}

	public virtual void OnDestroy()
	{
	}

	public virtual void doStart()
	{
	}

	public virtual void do_INIT()
	{
	}

	public virtual void do_ENTER()
	{
	}

	public virtual void do_FORWARD()
	{
	}

	public virtual void do_IDLE()
	{
	}

	public virtual void do_AWAKE()
	{
	}

	public virtual void do_WAIT_ATTACK()
	{
	}

	public virtual void do_SELECT_TARGET()
	{
	}

	public virtual void do_SELECT_POSTURE()
	{
	}

	public virtual void do_ATTACK()
	{
	}

	public virtual void do_DODGE()
	{
	}

	public virtual void do_SHIFT_DEFENCE()
	{
	}

	public virtual void do_SUPPLY()
	{
	}

	public virtual void do_RELOAD()
	{
	}

	public virtual void do_WITHDRAW()
	{
	}

	public virtual void do_RUNAWAY()
	{
	}

	public virtual void do_FLASH()
	{
	}

	public virtual void do_INTERRUPT()
	{
	}

	public virtual void do_HELP()
	{
	}

	public virtual void do_HIT()
	{
	}

	public virtual void do_AFRAID()
	{
	}

	public virtual void do_THANKS()
	{
	}

	/// <summary>
	/// Runs each frame after do_DEAD has started a dying move, and removes the AI when the move
	/// ends; the plain AI has no path, so that is at once.
	/// </summary>
	public virtual void do_DIE()
	{
		if(doMove())
		{
			do_Destroy();
		}
	}

	/// <summary>
	/// Removes this AI component, as do_DEAD does; the game object is left to ModelHP.
	/// </summary>
	public virtual void do_Destroy()
	{
		Destroy(this);
	}

	/// <summary>
	/// Chooses the next step after an attack round (reload, dodge, withdraw...).
	/// </summary>
	public virtual void goNext()
	{
	}

	public virtual void checkStatus()
	{
	}

	public virtual void setPosture()
	{
	}

	public virtual void resetActionData()
	{
	}

	public virtual void resetALL()
	{
		resetActionData();
	}

	public virtual void resetAIMode()
	{
	}

	public virtual void resetAttackMode()
	{
	}

	/// <summary>
	/// Places the AI on its current waypoint.
	/// </summary>
	public virtual void setPosition()
	{
		if(curWayPoint)
		{
			transform.position = curWayPoint.transform.position;
		}
	}

	public virtual void resetPosition()
	{
		setPosition();
	}

	/// <summary>
	/// Called by GameControl.doNPCWithdraw on every enemy and helicopter to send it off.
	/// </summary>
	public virtual void setWITHDRAW()
	{
	}

	public virtual void setWithdraw()
	{
		setWithdrawStatus();
	}

	public virtual void setWithdrawStatus()
	{
	}

	public virtual void setRunaway()
	{
	}

	public virtual void stopAFRAID()
	{
	}

	public virtual void setTargetStatus(int _targetedStatus)
	{
	}

	public virtual int getTargetStatus()
	{
		// 0 is AI_HOSTAGE_BASE.TARGET_UNAVAILABLE: only hostages can be targeted.
		return 0;
	}

	/// <summary>
	/// Distance left to escort (the VIP); others have none.
	/// </summary>
	public virtual int getLeftDistance()
	{
		return 0;
	}

	// Partners of the kidnapper and motorcycle groups, linked by GameControl.generateNpcCheck.
	public virtual void setHostage(AI_HOSTAGE_KIDNAPPED _hostageAI)
	{
	}

	public virtual void setHostageDead()
	{
	}

	public virtual void setKidnapper(AI_KIDNAPPER_LIFT _kidnapperAI)
	{
	}

	public virtual void setKidnapperDead()
	{
	}

	public virtual void saveKidnappedPos()
	{
	}

	public virtual void setKidnappedPos()
	{
	}

	public virtual void setMotorcycle(AI_MOTORCYCLE _motorcycleAI)
	{
	}

	public virtual void setRider(AI_MOTOR_RIDER _riderAI)
	{
	}

	public virtual void setRiderDead()
	{
	}

	public virtual void setGunner(AI_MOTOR_GUNNER _gunnerAI)
	{
	}

	public virtual void setGunnerDead()
	{
	}

	/// <summary>
	/// Moves straight to the target waypoint at speed units per second (a lift ride up); true on
	/// arrival.
	/// </summary>
	public virtual bool GetUpMove(float speed)
	{
		Vector3 toTarget = target_waypointPosition - transform.position;
		float step = speed * Time.deltaTime;
		if(toTarget.magnitude <= step)
		{
			transform.position = target_waypointPosition;
			return true;
		}
		transform.position = transform.position + toTarget.normalized * step;
		return false;
	}

	/// <summary>
	/// The lift ride down: the same straight move to the target waypoint.
	/// </summary>
	public virtual bool GetDownMove(float speed)
	{
		return GetUpMove(speed);
	}

	/// <summary>
	/// Flying move: straight to the waypoint in 3D without gravity; true on arrival.
	/// </summary>
	public virtual bool doFlyMove(float speed)
	{
		return do3DMove(speed);
	}

	/// <summary>
	/// Follows the AI's own animated path; true once the path has ended. The plain AI has no
	/// path, so it has always arrived.
	/// </summary>
	public virtual bool doMove()
	{
		return true;
	}

	/// <summary>
	/// Finds the path dummy under path; the plain AI has none.
	/// </summary>
	public virtual Transform FindDummy(Transform path)
	{
		return null;
	}

	public virtual void checkPathArea()
	{
	}

	public virtual void setPathData(AI_HELICOPTER_BASE.PathType pathType, string clipName, float speed)
	{
	}
}
