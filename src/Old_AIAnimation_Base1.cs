/*
 * Drives an AI character's clips through the ModelAnimator component on the same object, using
 * integer action indexes. It uses the same slot layout as the ModelAnimation version: each action
 * takes a left slot and the right slot after it, and getDirection adds 0 or 1 to choose between
 * them. Awake caches the animator, and a subclass's Start fills stateName and the base indexes.
 * This version also passes look-at targets on to the animator. Every method here dereferences
 * modelAnimation, so none of them can work if Awake did not find it.
 */
using System;
using UnityEngine;

[Serializable]
public class Old_AIAnimation_Base1 
	:
	
		MonoBehaviour
{
	
	public	float				minimumRunSpeed = 1;
	public	UnityScript.Lang.Array		stateName = new UnityScript.Lang.Array();
	
	protected	int		animationDirection = 0;
	protected	bool	isFixDirection		= false;
	
	protected	int[]	onceStates;
	protected	int[]	loopStates;
	
	protected	int		moveAction;
	protected	int		idleAction;
	protected	int		deadAction;
	protected	int		flashedAction;
	protected	int		flashResumeAction;
	protected	int		currentAction;
	
	[NonSerialized]
	public	static	float		crossFadeTime		= 0.3f;
	[NonSerialized]
	public	static	float		shortCrossFadeTime	= 0.15f;
	[NonSerialized]
	public	static	float		animationSpeed		= 1f;
	
	
	public ModelAnimator		modelAnimation;
	public virtual void Awake ()
	{
		modelAnimation = (ModelAnimator)GetComponent<ModelAnimator>();
		if ((modelAnimation == null) && Debug.isDebugBuild)
		{
			Debug.LogError (" modelAnimation is Empty! " );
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
			// A yaw of 180 or more selects 0 (left) and a lower yaw selects 1 (right); for example
			// y = 200 gives 0.
			animationDirection = 
				((transform.eulerAngles.y < 0) 
                 || (transform.eulerAngles.y >= 180))
				? 0
				: 1;
		}
		return	animationDirection;
	}
	
	public virtual void fixDirection (bool @fixed)
	{
		isFixDirection	= @fixed;
	}
	
	public virtual string getState (int index)
	{		
		// Stores the unshifted index as currentAction and then reads the slot for the current
		// facing.
		currentAction	= index;
		return	(string)(stateName[index + getDirection()]);
	}
	
	public virtual float getLength (int index)
	{
		// playLength is cast to float and scaled by the shared static speed, so an animationSpeed
		// of 2 halves the result; the index argument plays no part.
		return (float)modelAnimation.playLength / animationSpeed;
	}
	
	public virtual void setMoveAction (int action)
	{
		moveAction	= action;
	}
	
	public virtual void setIdleAction (int action)
	{
		idleAction	= action;
	}
	
	public virtual void setDeadAction (int action)
	{
		deadAction	= action;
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
		return	flashedAction;
	}
	
	public virtual int getFlashResumeAction ()
	{
		return	flashResumeAction;
	}
	
	public virtual int getCurrentAction ()
	{
		return	currentAction;
	}
	
	public virtual void playDeath ()
	{
		
		// The int overload of Random.Range yields 0 or 1, so death plays slot deadAction or the
		// one after it.
		modelAnimation.Play ((string)(stateName[deadAction + UnityEngine.Random.Range (0, 2)]));
	}
	
	public virtual void CrossFadeDeath (float crossFadeTime)
	{
		modelAnimation.Play ((string)(stateName[deadAction + UnityEngine.Random.Range (0, 2)]), crossFadeTime);
	}
	
	public virtual bool isPlaying ()
	{
		return modelAnimation.isPlay;
	}
	
	public virtual bool isPlaying (float extendTime)
	{
		return	modelAnimation.playTime < extendTime;
	}
	
	public virtual void SetSpeed (float speed)
	{
		modelAnimation.Play ((string)(stateName[moveAction + getDirection()]));
	}
	
	public virtual void SetStateName (string[] names)
	{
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
		// Only the name is passed on, so Play, both CrossFade overloads and CrossFadeQueued all
		// start a clip the same way, whatever fade or added time they are given.
		modelAnimation.Play (name);
	}
	
	
	public virtual void CrossFadeQueued (string name, float fade, QueueMode queue_mode, int add_crossfade_time)
	{
		CrossFade (name, fade, add_crossfade_time);
	}
	
	public	virtual float GetActionTime  ()
	{
		return modelAnimation.playTime;
	}
 
	/// <summary>
	/// The three overloads pass on a target, a target with a weight, or an on/off flag to the
	/// animator unchanged.
	/// </summary>
	public virtual void SetLookAtTarget (Transform _lookAtTarget)
	{
		modelAnimation.SetLookAtTarget (_lookAtTarget);
	}
	
	public virtual void SetLookAtTarget (Transform _lookAtTarget, float _weight)
	{
		modelAnimation.SetLookAtTarget (_lookAtTarget, _weight);
	}
	
	public virtual void SetLookAtTarget (bool is_enable)
	{
		modelAnimation.SetLookAtTarget (is_enable);
	}
}
