using System;
/// <summary>
/// Clip table of the motorcycle group (AI_MOTORCYCLE, AI_MOTOR_RIDER, AI_MOTOR_GUNNER), indexed by
/// the ANIMATION_* constants below; each action is a Left/Right pair. The rider only rides; the
/// gunner idles, aims and shoots, and its attack tables in the AI data hold these indices.
/// </summary>
[Serializable]
public class AIAnimation_Motorcycle : AIAnimation_Base
{
    [NonSerialized]
    public static string[] playAni = new string[] {
		"Idle",//Idle Left
		"Idle",//Idle Right
		"Ride",//Ride Left
		"Ride",//Ride Right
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
	};
    [NonSerialized]
    public static int ANIMATION_IDLE_LEFT = 0;
    [NonSerialized]
    public static int ANIMATION_IDLE_RIGHT = ANIMATION_IDLE_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_RIDE_LEFT = ANIMATION_IDLE_RIGHT + 1;
    [NonSerialized]
    public static int ANIMATION_RIDE_RIGHT = ANIMATION_RIDE_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_WAIT_ATTACK_LEFT = ANIMATION_RIDE_RIGHT + 1;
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
    /// <summary>
    /// Equals 16 and must stay equal to playAni.Length.
    /// </summary>
    [NonSerialized]
    private static int ANIMATION_TOTAL_COUNT = ANIMATION_FLASH_RESUME_RIGHT + 1;
    /// <summary>
    /// The direction-free aliases point at the Left variant of each pair.
    /// </summary>
    [NonSerialized]
    public static int ANIMATION_IDLE = ANIMATION_IDLE_LEFT;
    [NonSerialized]
    public static int ANIMATION_RIDE = ANIMATION_RIDE_LEFT;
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

    /// <summary>
    /// Set up in Awake, when GameControl adds this component, before the AI's Start.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        this.SetStateName(playAni);
        this.setMoveAction(ANIMATION_RIDE);
        this.setIdleAction(ANIMATION_IDLE);
        this.setDeadAction(ANIMATION_DEAD);
        this.setHurtAction(ANIMATION_HURT);
        this.setFlashedAction(ANIMATION_FLASHED);
        this.setFlashResumeAction(ANIMATION_FLASH_RESUME);
    }

    /// <summary>
    /// Left empty: the bike's travel (MoveTowards calls this every frame) has no run or idle clip,
    /// and the rider and gunner keep the pose their AI plays while carried.
    /// </summary>
    public override void SetSpeed(float speed)
    {
    }
}
