using System;
/// <summary>
/// Clip table of the hostages (AI_HOSTAGE, AI_VIP, AI_HOSTAGE_KIDNAPPED), indexed by the
/// ANIMATION_* constants below; each action is a Left/Right pair. The *_KIDNAPPED rows hold the
/// clips of the hostage carried by a kidnapper, which AI_HOSTAGE_KIDNAPPED switches to in its
/// Start.
/// </summary>
[Serializable]
public class AIAnimation_Hostage : AIAnimation_Base
{
    [NonSerialized]
    public static string[] playAni = new string[] {
		"Run",//Move Left
		"Run",//Move Right
		"Walk",//Walk Left
		"Walk",//Walk Right
		"Wave",//Wave Left
		"Wave",//Wave Right
		"Scare",//Scare Left
		"Scare",//Scare Right
		"Die1",//Dead 1
		"Die2",//Dead 2
		"Idle",//Idle Kidnapped Left
		"Idle",//Idle Kidnapped Right
		"Lift",//Lift Move Kidnapped Left
		"Lift",//Lift Move Kidnapped Right
		"Thank",//Wave Kidnapped Left
		"Thank",//Wave Kidnapped Right
		"Die1",//Dead Kidnapped 1
		"Die2",//Dead Kidnapped 2
		"Giddy",//Flashed Kidnapped Left
		"Giddy",//Flashed Kidnapped Right
		"Giddy",//Resume Kidnapped Left
		"Giddy",//Resume Kidnapped Right
	};
    [NonSerialized]
    public static int ANIMATION_MOVE_LEFT = 0;
    [NonSerialized]
    public static int ANIMATION_MOVE_RIGHT = ANIMATION_MOVE_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_WALK_LEFT = ANIMATION_MOVE_RIGHT + 1;
    [NonSerialized]
    public static int ANIMATION_WALK_RIGHT = ANIMATION_WALK_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_WAVE_LEFT = ANIMATION_WALK_RIGHT + 1;
    [NonSerialized]
    public static int ANIMATION_WAVE_RIGHT = ANIMATION_WAVE_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_SCARE_LEFT = ANIMATION_WAVE_RIGHT + 1;
    [NonSerialized]
    public static int ANIMATION_SCARE_RIGHT = ANIMATION_SCARE_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_DEAD_1 = ANIMATION_SCARE_RIGHT + 1;
    [NonSerialized]
    public static int ANIMATION_DEAD_2 = ANIMATION_DEAD_1 + 1;
    [NonSerialized]
    public static int ANIMATION_IDLE_KIDNAPPED_LEFT = ANIMATION_DEAD_2 + 1;
    [NonSerialized]
    public static int ANIMATION_IDLE_KIDNAPPED_RIGHT = ANIMATION_IDLE_KIDNAPPED_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_LIFT_MOVE_KIDNAPPED_LEFT = ANIMATION_IDLE_KIDNAPPED_RIGHT + 1;
    [NonSerialized]
    public static int ANIMATION_LIFT_MOVE_KIDNAPPED_RIGHT = ANIMATION_LIFT_MOVE_KIDNAPPED_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_WAVE_KIDNAPPED_LEFT = ANIMATION_LIFT_MOVE_KIDNAPPED_RIGHT + 1;
    [NonSerialized]
    public static int ANIMATION_WAVE_KIDNAPPED_RIGHT = ANIMATION_WAVE_KIDNAPPED_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_DEAD_KIDNAPPED_1 = ANIMATION_WAVE_KIDNAPPED_RIGHT + 1;
    [NonSerialized]
    public static int ANIMATION_DEAD_KIDNAPPED_2 = ANIMATION_DEAD_KIDNAPPED_1 + 1;
    [NonSerialized]
    public static int ANIMATION_FLASHED_KIDNAPPED_LEFT = ANIMATION_DEAD_KIDNAPPED_2 + 1;
    [NonSerialized]
    public static int ANIMATION_FLASHED_KIDNAPPED_RIGHT = ANIMATION_FLASHED_KIDNAPPED_LEFT + 1;
    [NonSerialized]
    public static int ANIMATION_FLASH_RESUME_KIDNAPPED_LEFT = ANIMATION_FLASHED_KIDNAPPED_RIGHT + 1;
    [NonSerialized]
    public static int ANIMATION_FLASH_RESUME_KIDNAPPED_RIGHT = ANIMATION_FLASH_RESUME_KIDNAPPED_LEFT + 1;
    /// <summary>
    /// Equals 22 and must stay equal to playAni.Length.
    /// </summary>
    [NonSerialized]
    private static int ANIMATION_TOTAL_COUNT = ANIMATION_FLASH_RESUME_KIDNAPPED_RIGHT + 1;
    /// <summary>
    /// The direction-free aliases point at the Left variant of each pair.
    /// </summary>
    [NonSerialized]
    public static int ANIMATION_MOVE = ANIMATION_MOVE_LEFT;
    [NonSerialized]
    public static int ANIMATION_WALK = ANIMATION_WALK_LEFT;
    [NonSerialized]
    public static int ANIMATION_WAVE = ANIMATION_WAVE_LEFT;
    [NonSerialized]
    public static int ANIMATION_SCARE = ANIMATION_SCARE_LEFT;
    [NonSerialized]
    public static int ANIMATION_DEAD = ANIMATION_DEAD_1;
    [NonSerialized]
    public static int ANIMATION_IDLE_KIDNAPPED = ANIMATION_IDLE_KIDNAPPED_LEFT;
    [NonSerialized]
    public static int ANIMATION_LIFT_MOVE_KIDNAPPED = ANIMATION_LIFT_MOVE_KIDNAPPED_LEFT;
    [NonSerialized]
    public static int ANIMATION_WAVE_KIDNAPPED = ANIMATION_WAVE_KIDNAPPED_LEFT;
    [NonSerialized]
    public static int ANIMATION_DEAD_KIDNAPPED = ANIMATION_DEAD_KIDNAPPED_1;
    [NonSerialized]
    public static int ANIMATION_FLASHED_KIDNAPPED = ANIMATION_FLASHED_KIDNAPPED_LEFT;
    [NonSerialized]
    public static int ANIMATION_FLASH_RESUME_KIDNAPPED = ANIMATION_FLASH_RESUME_KIDNAPPED_LEFT;

    /// <summary>
    /// Set up in Awake so that AI_HOSTAGE_KIDNAPPED's Start, which switches to the kidnapped rows,
    /// comes after it. Above minimumRunSpeed the hostage runs, below it walks; it has no hurt clip.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        this.SetStateName(playAni);
        this.setMoveAction(ANIMATION_MOVE);
        this.setIdleAction(ANIMATION_WALK);
        this.setDeadAction(ANIMATION_DEAD);
        this.setHurtAction(-1);
        this.setFlashedAction(ANIMATION_FLASHED_KIDNAPPED);
        this.setFlashResumeAction(ANIMATION_FLASH_RESUME_KIDNAPPED);
    }
}
