/*
 * Maps a civilian's animation slots to clip names and, in Start, registers with the base class
 * which slots serve as move, idle, death and flashed states. Each public index is the previous one
 * plus one, so slot numbers are also positions in playAni, and each left/right pair shares one
 * clip name.
 */
using UnityEngine;
using System;

[Serializable]
public class AIAnimation_Civilian : AIAnimation_Base {
	/// <summary>
	/// Static initializers run in textual order, so each index reads the one declared above it:
	/// move left 0, move right 1, action left 2, on up to flashed right 11.
	/// </summary>
	[NonSerialized]
	public static int ANIMATION_MOVE_LEFT = 0;
	[NonSerialized]
	public static int ANIMATION_MOVE_RIGHT = ANIMATION_MOVE_LEFT + 1;
	[NonSerialized]
	public static int ANIMATION_ACTION_LEFT = ANIMATION_MOVE_RIGHT + 1;
	[NonSerialized]
	public static int ANIMATION_ACTION_RIGHT = ANIMATION_ACTION_LEFT + 1;
	[NonSerialized]
	public static int ANIMATION_ACTION2_LEFT = ANIMATION_ACTION_RIGHT + 1;
	[NonSerialized]
	public static int ANIMATION_ACTION2_RIGHT = ANIMATION_ACTION2_LEFT + 1;
	[NonSerialized]
	public static int ANIMATION_ACTION3_LEFT = ANIMATION_ACTION2_RIGHT + 1;
	[NonSerialized]
	public static int ANIMATION_ACTION3_RIGHT = ANIMATION_ACTION3_LEFT + 1;
	[NonSerialized]
	public static int ANIMATION_DEAD_1 = ANIMATION_ACTION3_RIGHT + 1;
	[NonSerialized]
	public static int ANIMATION_DEAD_2 = ANIMATION_DEAD_1 + 1;
	[NonSerialized]
	public static int ANIMATION_FLASHED_LEFT = ANIMATION_DEAD_2 + 1;
	[NonSerialized]
	public static int ANIMATION_FLASHED_RIGHT = ANIMATION_FLASHED_LEFT + 1;
	/// <summary>
	/// One past the last slot, 12, which equals the length of playAni.
	/// </summary>
	[NonSerialized]
	private static int ANIMATION_TOTAL_COUNT = ANIMATION_FLASHED_RIGHT + 1;
	
	//move
	[NonSerialized]
	public static int ANIMATION_MOVE = ANIMATION_MOVE_LEFT;
	
	//battle
	[NonSerialized]
	public static int ANIMATION_ACTION = ANIMATION_ACTION_LEFT;
	
	//dead
	[NonSerialized]
	public static int ANIMATION_DEAD = ANIMATION_DEAD_1;
	
	[NonSerialized]
	public static int ANIMATION_FLASHED = ANIMATION_FLASHED_LEFT;
	
	public override void Start () {
		// Move and idle both use slot 0 ("Run"), death slot 8 ("Die1") and flashed slot 10
		// ("Giddy"), while hurt gets -1, outside the 0 to 11 range.
		base.SetStateName( playAni );
		base.setMoveAction( ANIMATION_MOVE );
		base.setIdleAction( ANIMATION_MOVE );
		base.setDeadAction( ANIMATION_DEAD );
		
		//ANIMATION_HURT default NO
		base.setHurtAction( -1 );
		base.setFlashedAction( ANIMATION_FLASHED );
	}
	
	/// <summary>
	/// Entry i names the clip for slot i, so a new slot needs its name inserted here at the same
	/// position.
	/// </summary>
	[NonSerialized]
    public static string[] playAni = new string[] {
        "Run",	//ANIMATION_MOVE_LEFT
        "Run",	//ANIMATION_MOVE_RIGHT
        "Action",	//ANIMATION_ACTION_LEFT
        "Action",	//ANIMATION_ACTION_RIGHT
        "Action2",	//ANIMATION_ACTION2_LEFT
        "Action2",	//ANIMATION_ACTION2_RIGHT
        "Action3",	//ANIMATION_ACTION3_LEFT
        "Action3",	//ANIMATION_ACTION3_RIGHT
		
        "Die1",	//ANIMATION_DEAD_1
        "Die2",	//ANIMATION_DEAD_2
        "Giddy",	//ANIMATION_FLASHED_LEFT
        "Giddy"	//ANIMATION_FLASHED_RIGHT
    };
}
