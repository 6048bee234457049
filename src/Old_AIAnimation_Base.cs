/*
 * Drives an AI character's clips through the ModelAnimation component on the same object, using
 * integer action indexes. Awake caches that component. A subclass's Start then fills stateName and
 * records the move, idle, dead, flashed and flash-resume base indexes. Each action takes two
 * adjacent slots, left then right, and getDirection adds 0 or 1 to choose between them. Every
 * playback and timing call goes through the cached modelAnimation.
 */
using System;
using UnityEngine;

[Serializable]
public class Old_AIAnimation_Base
    :
    
    MonoBehaviour
{
	
	public float minimumRunSpeed = 1;
	public UnityScript.Lang.Array stateName = new UnityScript.Lang.Array();
	
	protected int animationDirection = 0;
	/// <summary>
	/// When true, getDirection returns the stored animationDirection instead of recomputing it from
	/// the rotation.
	/// </summary>
	protected bool isFixDirection		= false;
	
	protected int[] onceStates;
	protected int[] loopStates;
	
	protected int moveAction;
	protected int idleAction;
	protected int deadAction;
	protected int flashedAction;
	protected int flashResumeAction;
	protected int currentAction;
	
	[NonSerialized]
	public static float crossFadeTime = 0.3f;
	[NonSerialized]
	public static float shortCrossFadeTime = 0.15f;
	[NonSerialized]
	public	static	float	animationSpeed	= 1f;
	
	public ModelAnimation modelAnimation;
	public virtual void Awake ()
	{
		modelAnimation = GetComponent<ModelAnimation> ();
		if ((modelAnimation == null) && Debug.isDebugBuild)
		{
			Debug.LogError (" modelAnimation is Empty! ");
		}
	
	}
	
	public virtual void Start ()
	{
		
	}
	
	public virtual int getDirection ()
	{
		// 1 = right ,0 = left
		if (!isFixDirection)
		{
			// A yaw of 180 or more gives 0 (left) and anything below gives 1 (right), so y = 90
			// gives 1 and y = 270 gives 0.
			animationDirection = 
				((transform.eulerAngles.y < 0)
					|| (transform.eulerAngles.y >= 180))
					? 0
					: 1;
		}
		return animationDirection;
	}
	
	public virtual void fixDirection (bool @fixed)
	{
		isFixDirection	= @fixed;
	}
	
	public virtual string getState (int index)
	{
		// The index must be a left slot. Facing right at y = 90, getState(6) reads stateName[7];
		// the unshifted index is kept as currentAction.
		currentAction	= index;
		return (string)(stateName[index + getDirection ()]);
	}
	
	public virtual float getLength (int index)
	{
		
		
		return modelAnimation.length / animationSpeed;
	}
	
	public virtual void setMoveAction (int action)
	{
		moveAction = action;
	}
	
	public virtual void setIdleAction (int action)
	{
		idleAction = action;
	}
	
	public virtual void setDeadAction (int action)
	{
		deadAction = action;
	}
	
	public virtual void setFlashedAction (int action)
	{
		flashedAction = action;
	}
	
	public virtual void setFlashResumeAction (int action)
	{
		flashResumeAction = action;
	}
	
	public virtual int getFlashedAction ()
	{
		return flashedAction;
	}
	
	public virtual int getFlashResumeAction ()
	{
		return flashResumeAction;
	}
	
	public virtual int getCurrentAction ()
	{
		return currentAction;
	}
	
	public virtual void playDeath ()
	{
		// Random.Range on ints excludes the upper bound, so this picks slot deadAction or
		// deadAction + 1 with equal odds.
		modelAnimation.Play ((string)(stateName[deadAction + UnityEngine.Random.Range (0, 2)]));
	}
	
	public virtual void CrossFadeDeath (float crossFadeTime)
	{
		// The parameter hides the static crossFadeTime, so the caller's value is used.
		modelAnimation.Play (( string)(stateName[deadAction + UnityEngine.Random.Range (0, 2)]), crossFadeTime);
	}
	
	public virtual bool isPlaying ()
	{
		return modelAnimation.isPlay;
	}
	
	public virtual bool isPlaying (float extendTime)
	{
		return modelAnimation.playTime < extendTime;
	}
	
	public virtual void SetSpeed (float speed)
	{
		modelAnimation.Play ((string)(stateName[moveAction + getDirection ()]));
	}
	
	public virtual void SetStateName (string[] names)
	{
		// Copies names into slots 0 to names.Length - 1, and slots beyond that keep their earlier
		// values.
		for (int i = 0; i < names.Length; i++)
		{
			stateName[i] = names[i];
		}
	}
	
	public virtual void Play (string name)
	{
		CrossFade (name, 0, 0);
	}
	
	public virtual void CrossFade (string name)
	{
		CrossFade (name, 0, 0);
	}
	
	public virtual void CrossFade (string name, float fade, int add_crossfade_time)
	{
		modelAnimation.Play (name, fade, add_crossfade_time);
	}
	
	public virtual void CrossFadeQueued (string name, float fade, QueueMode queue_mode, int add_crossfade_time)
	{
		CrossFade (name, fade, add_crossfade_time);
	}
	
	public virtual float GetActionTime  ()
	{
		return modelAnimation.playTime;
	}
}
