/*
 * Drives an animal NPC through three states: INIT reads its settings, FORWARD walks or flies along
 * waypoints, and RUNAWAY removes it from the scene. Settings come from temp_data, a float array
 * built from AI_Data in Start and read through the ITEM_ID indices. In non-hunting mode a kill
 * only flags the animal as hit, so it flees instead of dying.
 */
using UnityEngine;

[System.Serializable]
public class AI_ANIMAL : AI_Base {
    [System.NonSerialized]
    protected static int STATUS_INIT = 0;
    [System.NonSerialized]
    protected static int STATUS_FORWARD = 1;
    [System.NonSerialized]
    protected static int STATUS_RUNAWAY = 2;
    
    // //////////////////////////////////////////////////////////////////
    // 
    // 存放角色數值的index for ItemData_Special
    // 
    // //////////////////////////////////////////////////////////////////
    [System.NonSerialized]
    public static int ITEM_ID_GAME_MODE = 0;
    [System.NonSerialized]
    public static int ITEM_ID_ACTION_MODE = 1;
    /// <summary>
    /// The speed slots come in left, right, then undirected order, so adding the animation
    /// direction to a LEFT index selects the matching right-hand slot.
    /// </summary>
    [System.NonSerialized]
    public static int ITEM_ID_FORWARD_SPEED_LEFT = 2;
    [System.NonSerialized]
    public static int ITEM_ID_FORWARD_SPEED_RIGHT = 3;
    [System.NonSerialized]
    public static int ITEM_ID_FORWARD_SPEED = 4;
    [System.NonSerialized]
    public static int ITEM_ID_FLEE_SPEED_LEFT = 5;
    [System.NonSerialized]
    public static int ITEM_ID_FLEE_SPEED_RIGHT = 6;
    [System.NonSerialized]
    public static int ITEM_ID_FLEE_SPEED = 7;
    
    // The current status
    protected int ai_status;
    
    /// <summary>
    /// Set by do_DEAD when not hunting. It switches do_FORWARD to flee speeds and makes do_RUNAWAY
    /// skip eraseNpc.
    /// </summary>
    protected bool isHitting;
    
    // variable of setting data
    protected bool isHunting;
    protected bool isFly;
    
    ///////////////////////////////////////////////
    // BEHAVIOUR
    ///////////////////////////////////////////////
    public AI_ANIMAL() : base() {
        ai_status = STATUS_INIT;
    }
    
    // Use this for initialization 
    public override void Start() {
        base.Start();
        if((null != this.AI_Data)) {
            // do_INIT indexes temp_data, so it is only filled in when AI_Data is present.
            this.temp_data = ((float[])(this.AI_Data.ToBuiltin(typeof(float))));
        }
        if((bool)curWayPoint) {
            this.transform.position = curWayPoint.transform.position;
        }
        this.minumumStopRange = 0.5f;
    }
    
    // Update is called once per frame
    public override void Update() {
        base.Update();
        if(this.isPaused) {
            return;
        }
        int status = this.ai_status;
        if(status == STATUS_INIT) {
            this.do_INIT();
        }
        else if(status == STATUS_FORWARD) {
            this.do_FORWARD();
        }
        else if(status == STATUS_RUNAWAY) {
            this.do_RUNAWAY();
        }
    }
    
    public override void do_INIT() {
        // A value of 1 in the game-mode slot means hunting. In any other mode the hpScript
        // dead-body object is destroyed at once.
        this.isHunting = (this.temp_data[AI_ANIMAL.ITEM_ID_GAME_MODE] == 1);
        this.curWayPoint = this.FindNext(this.enemyWayPointID, this.enemyWayPointStepID, this.isReverse);
        this.setWaypoint(false);
        this.aiAnimation.Play(this.aiAnimation.getState(AIAnimation_Animal.ANIMATION_MOVE), ((float)(0)), false);
        if(!this.isHunting) {
            if(this.hpScript.deadObject) {
                Object.Destroy(this.hpScript.deadObject);
            }
        }
        // Flying animals drop animated physics and their CharacterController, and move through
        // doFlyMove.
        this.isFly = (this.temp_data[AI_ANIMAL.ITEM_ID_ACTION_MODE] == 1);
        if(this.isFly) {
            this.setAnimatePhysics(false);
            CharacterController obj = (gameObject.GetComponent(typeof(CharacterController)) as CharacterController);
            if((bool)obj) {
                Object.Destroy(obj);
            }
        }
        this.ai_status = STATUS_FORWARD;
    }
    
    // 向正方行走
    public override void do_FORWARD() {
        // Picks the speed slot. Hit animals use flee speeds, and dynamic ones add the direction:
        // hit, dynamic and direction 1 give 5 + 1 = 6 (FLEE_SPEED_RIGHT), while not hit and not
        // dynamic give 4.
        this.currentSpeedIdx = this.isHitting ? this.isDynamic ? AI_ANIMAL.ITEM_ID_FLEE_SPEED_LEFT + this.aiAnimation.getDirection() : AI_ANIMAL.ITEM_ID_FLEE_SPEED : this.isDynamic ? AI_ANIMAL.ITEM_ID_FORWARD_SPEED_LEFT + this.aiAnimation.getDirection() : AI_ANIMAL.ITEM_ID_FORWARD_SPEED ;
        // A true result means the waypoint was reached. A turn point leads on to the next
        // waypoint, and any other point ends the path in RUNAWAY.
        if((!this.isFly ? this.doMove(this.temp_data[this.currentSpeedIdx]) : this.doFlyMove(this.temp_data[this.currentSpeedIdx]))) {
            if(curWayPoint.flag_Dodge_Setting == EnemyWayPoint.DODGE_SETTING_TURN_POINT) {
                this.PickNextWaypoint(false);
            }
            else {
                this.ai_status = STATUS_RUNAWAY;
            }
        }
    }
    
    public override void do_RUNAWAY() {
        // An animal that was hit is not erased from gameControl here. In either case the body and
        // this object are destroyed.
        if(!this.isHitting) {
            AI_Base.gameControl.eraseNpc(this.gameObject);
        }
        if(this.hpScript.deadObject) {
            Object.Destroy(this.hpScript.deadObject);
        }
        Object.Destroy(this.gameObject);
    }
    
    public override void do_DEAD() {
        // Without hunting the animal is not killed: it is flagged as hit and the move clip is
        // replayed, so it keeps moving at flee speed.
        if(!this.isHunting) {
            this.isHitting = true;
            this.aiAnimation.Play(this.aiAnimation.getState(AIAnimation_Animal.ANIMATION_MOVE), 1f, false);
        }
        else {
            AI_Base.gameControl.updateMeat(this.NpcID);
            base.do_DEAD();
        }
    }
    
    // 正對著攝影機行走
    public override bool doFlyMove(float speed) {
        // Inverts MoveTowards so that true means arrival. With Follow_Camera the target is the
        // waypoint's current position plus randomRange.
        return (!this.MoveTowards(this.start_waypointPosition, !curWayPoint.Follow_Camera ? this.target_waypointPosition : curWayPoint.transform.position + this.randomRange, speed));
    }
    
    public override bool MoveTowards(Vector3 startPosition, Vector3 targetPosition, float speed) {
        // Find where we need to move in local space
        Vector3 nextPoint = targetPosition - this.transform.position;
        bool doNext = (false);
        // Close enough? Time to switch to next waypoint.
        if((nextPoint.magnitude >= this.minumumStopRange)) {
            // Rotate the enemy towards the target
            this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.LookRotation(nextPoint), this.rotationSpeed * Time.deltaTime);
            this.transform.eulerAngles = new Vector3(0, this.transform.eulerAngles.y, 0);
            Vector3 nextPos = ((nextPoint.normalized * speed));
            // For dynamic animals following the camera, the remaining distance is shifted sideways
            // by dynamicSpeed per second, negative when the direction is non-zero.
            Vector3 nextDistance = nextPoint + (!this.isDynamic ? Vector3.zero : !curWayPoint.Follow_Camera ? Vector3.zero : new Vector3(this.aiAnimation.getDirection() != 0 ? -this.dynamicSpeed : this.dynamicSpeed, 0, 0)) * Time.deltaTime;
            // We have to check every frame because the velocity changes as we move toward the next waypoint.
            if(!(((nextPos * Time.deltaTime).magnitude < nextDistance.magnitude))) {
                // Arrival is when this frame's step reaches the remaining distance. For example,
                // distance 2, speed 4 and deltaTime 0.5 give a step of 2, so doNext is set.
                doNext = (true);
            }
            // Any time the next velocity will overstep us, stop.
            this.transform.position = (this.transform.position + (nextPos * Time.deltaTime));
            this.aiAnimation.SetSpeed(speed);
            if(doNext) {
                // The step is still applied before stopMove runs, and returning false reports
                // arrival.
                this.stopMove(targetPosition, false, false);
                return false;
            }
        }
        else {
            // Already within minumumStopRange, so the clip speed drops to 0 and arrival is
            // reported.
            this.aiAnimation.SetSpeed(0);
            return false;
        }
        return true;
    }
}
