/*
 * Configures the ModelAnimation-based base class with a fixed table of clip entries. The static
 * indexes chain in declaration order from ANIMATION_ATTACK_LEFT, which starts at 0. That gives
 * attack 0-1, idle 2-3, reload 4-5, move 6-7, wait-attack 8-9, dead 10-11, flashed 12-13 and
 * flash-resume 14-15, and each unsuffixed name aliases its left slot. Start copies playAni into
 * stateName and registers the base indexes that getState, playDeath and SetSpeed shift by
 * direction.
 */
using System;
using UnityEngine;

[Serializable]
public class Old_AIAnimation_Forward 
	: 
	
		Old_AIAnimation_Base
{	
	/// <summary>
	/// Static initializers run in textual order, so each field reads the one above it already set;
	/// reordering them shifts every index after the moved line.
	/// </summary>
	[NonSerialized]
	public	static	int	ANIMATION_ATTACK_LEFT;
	[NonSerialized]
	public	static	int ANIMATION_ATTACK_RIGHT			= ANIMATION_ATTACK_LEFT + 1;
	[NonSerialized]
	public	static	int ANIMATION_IDLE_LEFT				= ANIMATION_ATTACK_RIGHT + 1;
	[NonSerialized]
	public	static	int ANIMATION_IDLE_RIGHT			= ANIMATION_IDLE_LEFT + 1;
	[NonSerialized]
	public	static	int ANIMATION_RELOAD_LEFT			= ANIMATION_IDLE_RIGHT + 1;
	[NonSerialized]
	public	static	int ANIMATION_RELOAD_RIGHT			= ANIMATION_RELOAD_LEFT + 1;
	[NonSerialized]
	public	static	int ANIMATION_MOVE_LEFT				= ANIMATION_RELOAD_RIGHT + 1;
	[NonSerialized]
	public	static	int ANIMATION_MOVE_RIGHT			= ANIMATION_MOVE_LEFT + 1;
	[NonSerialized]
	public	static	int ANIMATION_WAIT_ATTACK_LEFT		= ANIMATION_MOVE_RIGHT + 1;
	[NonSerialized]
	public	static	int ANIMATION_WAIT_ATTACK_RIGHT		= ANIMATION_WAIT_ATTACK_LEFT + 1;
	[NonSerialized]
	public	static	int	ANIMATION_DEAD_1				= ANIMATION_WAIT_ATTACK_RIGHT + 1;
	[NonSerialized]
	public	static	int	ANIMATION_DEAD_2				= ANIMATION_DEAD_1 + 1;
	[NonSerialized]
	public	static	int	ANIMATION_FLASHED_LEFT			= ANIMATION_DEAD_2 + 1;
	[NonSerialized]
	public	static	int	ANIMATION_FLASHED_RIGHT			= ANIMATION_FLASHED_LEFT + 1;
	[NonSerialized]
	public	static	int	ANIMATION_FLASHRESUME_LEFT		= ANIMATION_FLASHED_RIGHT + 1;
	[NonSerialized]
	public	static	int	ANIMATION_FLASHRESUME_RIGHT		= ANIMATION_FLASHRESUME_LEFT + 1;
	[NonSerialized]
	public	static	int	ANIMATION_ATTACK				= ANIMATION_ATTACK_LEFT;
	[NonSerialized]
	public	static	int	ANIMATION_IDLE					= ANIMATION_IDLE_LEFT;
	[NonSerialized]
	public	static	int	ANIMATION_RELOAD				= ANIMATION_RELOAD_LEFT;
	[NonSerialized]
	public	static	int	ANIMATION_MOVE					= ANIMATION_MOVE_LEFT;
	[NonSerialized]
	public	static	int	ANIMATION_WAIT_ATTACK			= ANIMATION_WAIT_ATTACK_LEFT;
	[NonSerialized]
	public	static	int	ANIMATION_DEAD					= ANIMATION_DEAD_1;
	[NonSerialized]
	public	static	int	ANIMATION_FLASHED				= ANIMATION_FLASHED_LEFT;
	[NonSerialized]
	public	static	int	ANIMATION_FLASHRESUME			= ANIMATION_FLASHRESUME_LEFT;
	[NonSerialized]
	private	static	int ANIMATION_TOTAL_COUNT			= ANIMATION_DEAD_2 + 1;
	
	/// <summary>
	/// Each left/right pair holds the same entry, so facing never changes the entry chosen. Both
	/// dead slots are equal too, so playDeath's random pick always yields the same entry.
	/// </summary>
	[NonSerialized]
	public	static	string[]	playAni =
		new string[] {
			"stand,aim_assault,shot_assault"				,"stand,aim_assault,shot_assault"	,// 0,1
			"stand,aim_assault,idle"						,"stand,aim_assault,idle"			,// 2,3
			"stand,change_assault"							,"stand,change_assault"				,// 4,5
			"hold_assault,run,run top"						,"hold_assault,run,run top"			,// 6,7
			"stand,load_assault"							,"stand,load_assault"				,// 8,9
			"stand,aim_assault,hurt2"						,"stand,aim_assault,hurt2"			,// 10,11
			"stand,reload_assault"							,"stand,reload_assault"				,// 12,13
			"kneel,aim_assault,hurt1"						,"kneel,aim_assault,hurt1"			// 14,15
		};
	
	
	/// <summary>
	/// Replaces the base Start rather than extending it, and it fills the slots that getState,
	/// playDeath and SetSpeed read.
	/// </summary>
	public override void Start ()
	{
		SetStateName (playAni);
		
		setMoveAction (ANIMATION_MOVE);
		setIdleAction (ANIMATION_IDLE);
		setDeadAction (ANIMATION_DEAD);
		setFlashedAction (ANIMATION_FLASHED);
		setFlashResumeAction (ANIMATION_FLASHRESUME);
	}
}
