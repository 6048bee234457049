/*
 * Sets up animal AI animation so that every state uses the "Run" clip, with that clip serving as
 * both the move and the idle action.
 */
using UnityEngine;

[System.Serializable]
public class AIAnimation_Animal : AIAnimation_Base {
	public static string[] playAni = new string[]{"Run","Run","Run","Run"};
	public static int ANIMATION_MOVE_LEFT;
	public static int ANIMATION_MOVE_RIGHT = ANIMATION_MOVE_LEFT +1;
	public static int ANIMATION_DEAD_1 = ANIMATION_MOVE_RIGHT +1;
	public static int ANIMATION_DEAD_2 = ANIMATION_DEAD_1 +1;
	/// <summary>
	/// Static initializers run in order from ANIMATION_MOVE_LEFT = 0, so the indices are 0 to 3 and
	/// the total is 4, which matches the four entries of playAni.
	/// </summary>
	private static int ANIMATION_TOTAL_COUNT = ANIMATION_DEAD_2 +1 ;
	
	public static int ANIMATION_MOVE = 	ANIMATION_MOVE_LEFT;
	public static int ANIMATION_DEAD = 	ANIMATION_DEAD_1;

	public override void Start(){
		SetStateName(playAni);
		setMoveAction(ANIMATION_MOVE);
		setIdleAction(ANIMATION_MOVE);
		setDeadAction(-1);
		
	}
	
	
	/// <summary>
	/// This override is empty and does not call the base, so speed changes have no effect on this
	/// animation.
	/// </summary>
	public override void SetSpeed(float speed){
	}	
}
