/*
 * Configures the ModelAnimator-based base class with single clip names for each slot. The index
 * chain and its aliases match the ModelAnimation variant: attack starts at 0, move is 6, dead is
 * 10, flashed is 12 and flash-resume is 14. Start copies playAni into stateName and sets the move,
 * idle, dead, flashed and flash-resume indexes.
 */
using System;
using UnityEngine;

[Serializable]
public class Old_AIAnimation_Forward1 
	: 
	
		Old_AIAnimation_Base1
{	
	/// <summary>
	/// Left unassigned, so it is 0, and every later index is derived from it in declaration order.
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
	/// Left and right entries repeat for each action except the dead pair, where Die1 and Die2
	/// differ, so playDeath picks one of two clips at random.
	/// </summary>
	[NonSerialized]
	public	static	string[]	playAni =
		new string[] {
			"Shot"		,"Shot"		,// 0,1
			"Aim"		,"Aim"		,// 2,3
			"Reload"	,"Reload"	,// 4,5
			"Run"		,"Run"		,// 6,7
			"Load"		,"Load"		,// 8,9
			"Die1"		,"Die2"		,// 10,11
			"Giddy"		,"Giddy"	,// 12,13
			"Wake"		,"Wake"		// 14,15
		};
	
	
	/// <summary>
	/// Does not call the base Start; until it runs, the action indexes stay 0.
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
