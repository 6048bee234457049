/*
 * Defines the animation table for the shield enemy. Each slot of playAni names the clip for one
 * state, and the integer indices below address those slots in the same order. Start hands the
 * table to the base class, then registers the left-facing index for move, idle, dead, hurt,
 * flashed and flash-resume. The table and the index chain must be changed together.
 */
using System;
[Serializable]
public class AIAnimation_Shield : AIAnimation_Base
{
    /// <summary>
    /// Entry n is the clip for index n, so these 22 names line up with ANIMATION_IDLE_LEFT (0)
    /// through ANIMATION_LIFT_MOVE_RIGHT (21). Inserting a name without shifting the indices maps
    /// every later state to the wrong clip. Several states share one clip, such as all four idle
    /// slots using Idle.
    /// </summary>
    [NonSerialized]
    public static string[] playAni = new string[] {
		"Idle",//Idle Left
		"Idle",//Idle Right
		"Idle",//Awake Idle Left
		"Idle",//Awake Idle Right
		"Aim",//Left
		"Aim",//Right
		"Walk Right",//Move Left
		"Walk Left",//Move Right
		"Aim",//Wait Attack Left
		"Aim",//Wait Attack Right
		"Shot",//Attack Left
		"Shot",//Attack Right
		"Hurt1",//Hurt Left
		"Hurt2",//Hurt Right
		"Die1",//Dead 1
		"Die2",//Dead 2
		"Giddy",//Flashed Left
		"Giddy",//Flashed Right
		"Giddy",//Resume Left
		"Giddy",//Resume Right
		"Lift",//Lift Move Left
		"Lift",//Lift Move Right
	};
    [NonSerialized]
    public static int ANIMATION_IDLE_LEFT = 0;
    /// <summary>
    /// Each index is the previous one plus one. Static initializers run in textual order, so moving
    /// a line above the one it reads would make it see 0.
    /// </summary>
    [NonSerialized]
    public static int ANIMATION_IDLE_RIGHT = ANIMATION_IDLE_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_AWAKE_IDLE_LEFT = ANIMATION_IDLE_RIGHT + 1;
    [NonSerialized]
    public static int ANIMATION_AWAKE_IDLE_RIGHT = ANIMATION_AWAKE_IDLE_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_AWAKE_LEFT = ANIMATION_AWAKE_IDLE_RIGHT + 1;
    [NonSerialized]
    public static int ANIMATION_AWAKE_RIGHT = ANIMATION_AWAKE_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_MOVE_LEFT = ANIMATION_AWAKE_RIGHT + 1;
    [NonSerialized]
    public static int ANIMATION_MOVE_RIGHT = ANIMATION_MOVE_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_WAIT_ATTACK_LEFT = ANIMATION_MOVE_RIGHT + 1;
    [NonSerialized]
    public static int ANIMATION_WAIT_ATTACK_RIGHT = ANIMATION_WAIT_ATTACK_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_ATTACK_LEFT = ANIMATION_WAIT_ATTACK_RIGHT + 1;
    [NonSerialized]
    public static int ANIMATION_ATTACK_RIGHT = ANIMATION_ATTACK_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_HURT_LEFT = ANIMATION_ATTACK_RIGHT + 1;
    [NonSerialized]
    public static int ANIMATION_HURT_RIGHT = ANIMATION_HURT_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_DEAD_1 = ANIMATION_HURT_RIGHT + 1;
    [NonSerialized]
    public static int ANIMATION_DEAD_2 = ANIMATION_DEAD_1 + 1;
    [NonSerialized]
    public static int ANIMATION_FLASHED_LEFT = ANIMATION_DEAD_2 + 1;
    [NonSerialized]
    public static int ANIMATION_FLASHED_RIGHT = ANIMATION_FLASHED_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_FLASH_RESUME_LEFT = ANIMATION_FLASHED_RIGHT + 1;
    [NonSerialized]
    public static int ANIMATION_FLASH_RESUME_RIGHT = ANIMATION_FLASH_RESUME_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_LIFT_MOVE_LEFT = ANIMATION_FLASH_RESUME_RIGHT + 1;
    [NonSerialized]
    public static int ANIMATION_LIFT_MOVE_RIGHT = ANIMATION_LIFT_MOVE_LEFT + 1;
    /// <summary>
    /// Counts the slots: 21 + 1 = 22, which matches the length of playAni.
    /// </summary>
    [NonSerialized]
    private static int ANIMATION_TOTAL_COUNT = ANIMATION_LIFT_MOVE_RIGHT + 1;
    /// <summary>
    /// The short names alias the left-facing slot of each pair; for example ANIMATION_MOVE is 6 and
    /// ANIMATION_DEAD is 14.
    /// </summary>
    [NonSerialized]
    public static int ANIMATION_IDLE = ANIMATION_IDLE_LEFT;
    [NonSerialized]
    public static int ANIMATION_AWAKE_IDLE = ANIMATION_AWAKE_IDLE_LEFT;
    [NonSerialized]
    public static int ANIMATION_AWAKE = ANIMATION_AWAKE_LEFT;
    [NonSerialized]
    public static int ANIMATION_MOVE = ANIMATION_MOVE_LEFT;
    [NonSerialized]
    public static int ANIMATION_WAIT_ATTACK = ANIMATION_WAIT_ATTACK_LEFT;
    [NonSerialized]
    public static int ANIMATION_ATTACK = ANIMATION_ATTACK_LEFT;
    [NonSerialized]
    public static int ANIMATION_HURT = ANIMATION_HURT_LEFT;
    [NonSerialized]
    public static int ANIMATION_DEAD = ANIMATION_DEAD_1;
    [NonSerialized]
    public static int ANIMATION_FLASHED = ANIMATION_FLASHED_LEFT;
    [NonSerialized]
    public static int ANIMATION_FLASH_RESUME = ANIMATION_FLASH_RESUME_LEFT;
    [NonSerialized]
    public static int ANIMATION_LIFT_MOVE = ANIMATION_LIFT_MOVE_LEFT;
    
    public override void Start()
    {
        // The name table is passed before the action indices, because those indices are positions
        // in it.
        this.SetStateName(playAni);
        this.setMoveAction(ANIMATION_MOVE);
        this.setIdleAction(ANIMATION_IDLE);
        this.setDeadAction(ANIMATION_DEAD);
        this.setHurtAction(ANIMATION_HURT);
        this.setFlashedAction(ANIMATION_FLASHED);
        this.setFlashResumeAction(ANIMATION_FLASH_RESUME);
    }
}
