using System;
/// <summary>
/// Clip table of the foot soldiers (AI_ENEMY_MOVING, AI_ENEMY_LIFT, AI_ENEMY_AWAKE,
/// AI_ENEMY_RUN_ATTACK), indexed by the ANIMATION_* constants below. Each action is a Left/Right
/// pair that getState picks by heading. The first 22 entries keep AIAnimation_Shield's order, so
/// an index such as ANIMATION_AWAKE or ANIMATION_ATTACK means the same action for both; the
/// attack tables of the AI data hold these indices.
/// </summary>
[Serializable]
public class AIAnimation_Enemy : AIAnimation_Base
{
    /// <summary>
    /// Position in this table is the action index. Dead 1 and Dead 2 are two deaths, not a heading
    /// pair; for Side Move and Side Hide the Left entry plays the Right clip and the Right entry
    /// the Left one.
    /// </summary>
    [NonSerialized]
    public static string[] playAni = new string[] {
		"Idle",//Idle Left
		"Idle",//Idle Right
		"Idle",//Awake Idle Left
		"Idle",//Awake Idle Right
		"Aim",//Awake Left
		"Aim",//Awake Right
		"Run",//Move Left
		"Run",//Move Right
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
		"Roll",//Roll Move Left
		"Roll",//Roll Move Right
		"Run Right",//Side Move Left
		"Run Left",//Side Move Right
		"Load",//Load Left
		"Load",//Load Right
		"Reload",//Reload Left
		"Reload",//Reload Right
		"Hide Right",//Side Hide Left
		"Hide Left",//Side Hide Right
		"Hide Over",//Hide Over Left
		"Hide Over",//Hide Over Right
		"Kneel",//Attack Posture Left
		"Kneel",//Attack Posture Right
	};
    /// <summary>
    /// Each index is the one above plus one, so inserting an action shifts every later index and
    /// the table above must change with it. Static initializers run in textual order, so a constant
    /// may refer only to those above it; a later one would still read 0.
    /// </summary>
    [NonSerialized]
    public static int ANIMATION_IDLE_LEFT = 0;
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
    /// <summary>
    /// ANIMATION_ATTACK_LEFT is 10, which plays "Shot".
    /// </summary>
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
    /// <summary>
    /// Lift Move Right (21) ends the part shared with AIAnimation_Shield; the indices from Roll
    /// Move Left (22) on are this class's own.
    /// </summary>
    [NonSerialized]
    public static int ANIMATION_LIFT_MOVE_RIGHT = ANIMATION_LIFT_MOVE_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_ROLL_MOVE_LEFT = ANIMATION_LIFT_MOVE_RIGHT + 1;
    [NonSerialized]
    public static int ANIMATION_ROLL_MOVE_RIGHT = ANIMATION_ROLL_MOVE_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_SIDE_MOVE_LEFT = ANIMATION_ROLL_MOVE_RIGHT + 1;
    [NonSerialized]
    public static int ANIMATION_SIDE_MOVE_RIGHT = ANIMATION_SIDE_MOVE_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_LOAD_LEFT = ANIMATION_SIDE_MOVE_RIGHT + 1;
    [NonSerialized]
    public static int ANIMATION_LOAD_RIGHT = ANIMATION_LOAD_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_RELOAD_LEFT = ANIMATION_LOAD_RIGHT + 1;
    [NonSerialized]
    public static int ANIMATION_RELOAD_RIGHT = ANIMATION_RELOAD_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_SIDE_HIDE_LEFT = ANIMATION_RELOAD_RIGHT + 1;
    [NonSerialized]
    public static int ANIMATION_SIDE_HIDE_RIGHT = ANIMATION_SIDE_HIDE_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_HIDE_OVER_LEFT = ANIMATION_SIDE_HIDE_RIGHT + 1;
    [NonSerialized]
    public static int ANIMATION_HIDE_OVER_RIGHT = ANIMATION_HIDE_OVER_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_ATTACK_POSTURE_LEFT = ANIMATION_HIDE_OVER_RIGHT + 1;
    [NonSerialized]
    public static int ANIMATION_ATTACK_POSTURE_RIGHT = ANIMATION_ATTACK_POSTURE_LEFT + 1;
    /// <summary>
    /// Equals 36 and must stay equal to playAni.Length.
    /// </summary>
    [NonSerialized]
    private static int ANIMATION_TOTAL_COUNT = ANIMATION_ATTACK_POSTURE_RIGHT + 1;
    /// <summary>
    /// The direction-free aliases point at the Left variant of each pair.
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
    /// <summary>
    /// The default death is Dead 1 (14); Dead 2 (15) has to be chosen by its own index.
    /// </summary>
    [NonSerialized]
    public static int ANIMATION_DEAD = ANIMATION_DEAD_1;
    [NonSerialized]
    public static int ANIMATION_FLASHED = ANIMATION_FLASHED_LEFT;
    [NonSerialized]
    public static int ANIMATION_FLASH_RESUME = ANIMATION_FLASH_RESUME_LEFT;
    [NonSerialized]
    public static int ANIMATION_LIFT_MOVE = ANIMATION_LIFT_MOVE_LEFT;
    [NonSerialized]
    public static int ANIMATION_ROLL_MOVE = ANIMATION_ROLL_MOVE_LEFT;
    [NonSerialized]
    public static int ANIMATION_SIDE_MOVE = ANIMATION_SIDE_MOVE_LEFT;
    [NonSerialized]
    public static int ANIMATION_LOAD = ANIMATION_LOAD_LEFT;
    [NonSerialized]
    public static int ANIMATION_RELOAD = ANIMATION_RELOAD_LEFT;
    [NonSerialized]
    public static int ANIMATION_SIDE_HIDE = ANIMATION_SIDE_HIDE_LEFT;
    [NonSerialized]
    public static int ANIMATION_HIDE_OVER = ANIMATION_HIDE_OVER_LEFT;
    [NonSerialized]
    public static int ANIMATION_ATTACK_POSTURE = ANIMATION_ATTACK_POSTURE_LEFT;

    /// <summary>
    /// The table is set up in Awake, when GameControl adds this component, so the AI's own Start
    /// (which changes the move and idle actions) comes after it whatever the Start order.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        // The clip names go in first; the actions set below are indices into them, all pointing at
        // Left entries: move 6, idle 0, dead 14, hurt 12, flashed 16, resume 18.
        this.SetStateName(playAni);
        this.setMoveAction(ANIMATION_MOVE);
        this.setIdleAction(ANIMATION_IDLE);
        this.setDeadAction(ANIMATION_DEAD);
        this.setHurtAction(ANIMATION_HURT);
        this.setFlashedAction(ANIMATION_FLASHED);
        this.setFlashResumeAction(ANIMATION_FLASH_RESUME);
    }
}
