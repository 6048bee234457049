using System;
/// <summary>
/// Clip table of the kidnapper (AI_KIDNAPPER_LIFT), indexed by the ANIMATION_* constants below;
/// each action is a Left/Right pair. It rides the lift up (move), stands holding the hostage
/// (idle), aims, shoots and reloads; its attack tables in the AI data hold these indices.
/// </summary>
[Serializable]
public class AIAnimation_Kidnapper : AIAnimation_Base
{
    [NonSerialized]
    public static string[] playAni = new string[] {
		"Idle",//Idle Left
		"Idle",//Idle Right
		"Lift",//Move Left
		"Lift",//Move Right
		"Aim",//Wait Attack Left
		"Aim",//Wait Attack Right
		"Shot",//Attack Left
		"Shot",//Attack Right
		"Reload",//Reload Left
		"Reload",//Reload Right
		"Hostage Die",//Hostage Die Left
		"Hostage Die",//Hostage Die Right
		"Hurt1",//Hurt Left
		"Hurt2",//Hurt Right
		"Die1",//Dead 1
		"Die2",//Dead 2
		"Giddy",//Flashed Left
		"Giddy",//Flashed Right
		"Giddy",//Resume Left
		"Giddy",//Resume Right
	};
    [NonSerialized]
    public static int ANIMATION_IDLE_LEFT = 0;
    [NonSerialized]
    public static int ANIMATION_IDLE_RIGHT = ANIMATION_IDLE_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_MOVE_LEFT = ANIMATION_IDLE_RIGHT + 1;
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
    public static int ANIMATION_RELOAD_LEFT = ANIMATION_ATTACK_RIGHT + 1;
    [NonSerialized]
    public static int ANIMATION_RELOAD_RIGHT = ANIMATION_RELOAD_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_HOSTAGE_DIE_LEFT = ANIMATION_RELOAD_RIGHT + 1;
    [NonSerialized]
    public static int ANIMATION_HOSTAGE_DIE_RIGHT = ANIMATION_HOSTAGE_DIE_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_HURT_LEFT = ANIMATION_HOSTAGE_DIE_RIGHT + 1;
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
    /// <summary>
    /// Equals 20 and must stay equal to playAni.Length.
    /// </summary>
    [NonSerialized]
    private static int ANIMATION_TOTAL_COUNT = ANIMATION_FLASH_RESUME_RIGHT + 1;
    /// <summary>
    /// The direction-free aliases point at the Left variant of each pair.
    /// </summary>
    [NonSerialized]
    public static int ANIMATION_IDLE = ANIMATION_IDLE_LEFT;
    [NonSerialized]
    public static int ANIMATION_MOVE = ANIMATION_MOVE_LEFT;
    [NonSerialized]
    public static int ANIMATION_WAIT_ATTACK = ANIMATION_WAIT_ATTACK_LEFT;
    [NonSerialized]
    public static int ANIMATION_ATTACK = ANIMATION_ATTACK_LEFT;
    [NonSerialized]
    public static int ANIMATION_RELOAD = ANIMATION_RELOAD_LEFT;
    [NonSerialized]
    public static int ANIMATION_HOSTAGE_DIE = ANIMATION_HOSTAGE_DIE_LEFT;
    [NonSerialized]
    public static int ANIMATION_HURT = ANIMATION_HURT_LEFT;
    [NonSerialized]
    public static int ANIMATION_DEAD = ANIMATION_DEAD_1;
    [NonSerialized]
    public static int ANIMATION_FLASHED = ANIMATION_FLASHED_LEFT;
    [NonSerialized]
    public static int ANIMATION_FLASH_RESUME = ANIMATION_FLASH_RESUME_LEFT;

    /// <summary>
    /// Set up in Awake, when GameControl adds this component, before the AI's Start. SetSpeed(2)
    /// plays the lift ride and SetSpeed(0) the idle stance.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        this.SetStateName(playAni);
        this.setMoveAction(ANIMATION_MOVE);
        this.setIdleAction(ANIMATION_IDLE);
        this.setDeadAction(ANIMATION_DEAD);
        this.setHurtAction(ANIMATION_HURT);
        this.setFlashedAction(ANIMATION_FLASHED);
        this.setFlashResumeAction(ANIMATION_FLASH_RESUME);
    }
}
