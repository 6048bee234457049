/*
 * Maps integer action indices to animation state names and forwards playback, look-at,
 * hand-attachment and weapon-effect calls to a ModelAnimator and a ModelBodyAnimator on the same
 * GameObject. Awake caches both components and records whether each was found in hasModelAnimation
 * and hasModelBody. State names sit in one flat list where an action index plus a 0 or 1 offset
 * selects the entry, so each action uses two consecutive slots. Callers fill the list with
 * SetStateName and set action indices through the setters before playing; getState stores the
 * chosen action so getCurrentActionName can look it up again.
 */
using System;
using UnityEngine;

[Serializable]
public class AIAnimation_Base : MonoBehaviour
{
    [NonSerialized]
    public static float crossFadeTime = 0.3f;
    [NonSerialized]
    public static float shortCrossFadeTime = 0.15f;
    [NonSerialized]
    public static float animationSpeed = 1f;
    /// <summary>
    /// SetSpeed plays the move action only when speed is strictly greater than this; with the
    /// default 1.0, a speed of exactly 1.0 plays idle.
    /// </summary>
    public float minimumRunSpeed = 1.0f;
    /// <summary>
    /// Flat name table read as stateName[action + offset]; hurt and dead entries are skipped when
    /// their action is -1.
    /// </summary>
    protected UnityScript.Lang.Array stateName = new UnityScript.Lang.Array();
    /// <summary>
    /// Last computed direction offset (0 or 1); while isFixDirection is true, getDirection keeps
    /// returning it unchanged.
    /// </summary>
    protected int animationDirection;
    protected bool isFixDirection;
    protected int[] onceStates;
    protected int[] loopStates;
    protected int moveAction;
    protected int idleAction;
    protected int deadAction;
    protected int hurtAction;
    protected int flashedAction;
    protected int flashResumeAction;
    protected int currentAction;
    public ModelAnimator modelAnimation;
    public bool hasModelAnimation = false;
    public ModelBodyAnimator modelBody;
    public bool hasModelBody = false;

    public virtual void Awake()
    {
        modelAnimation = GetComponent<ModelAnimator>();
        if (Debug.isDebugBuild && modelAnimation == null)
            Debug.LogWarning(" modelAnimation is Empty! ");
        if (modelAnimation)
        {
            hasModelAnimation = true;
        }


        modelBody = GetComponent<ModelBodyAnimator>();
        if (Debug.isDebugBuild && modelBody == null)
            Debug.LogError(" modelBody is Empty! ");
        if (modelBody)
        {
            hasModelBody = true;
        }
    }

    // Use this for initialization
    public virtual void Start()
    {
    }

    public virtual int getDirection()
    {
        if (!this.isFixDirection)
        {
            // eulerAngles.y lies in [0, 360), so 90 gives offset 1 and 270 gives 0; 180 itself
            // falls into the 0 half.
            this.animationDirection = (((0 <= transform.eulerAngles.y) && (180 > transform.eulerAngles.y)) ? 1 : 0);
        }
        return this.animationDirection;
    }

    public virtual void fixDirection(bool @fixed)
    {
        this.isFixDirection = @fixed;
    }

    public virtual String getState(int index)
    {
        // Recorded so getCurrentActionName can rebuild the name later; the direction is
        // re-evaluated there, so a rotation in between can yield the other entry.
        this.currentAction = index;
        return (((string)stateName[index + getDirection()]));
    }

    public virtual float getLength(int index)
    {
        // The index argument is not used; the result comes from the clip currently reported by
        // modelAnimation, e.g. playLength 1.2 at animationSpeed 2 gives 0.6.
        return ((this.modelAnimation.playLength / AIAnimation_Base.animationSpeed));
    }

    public virtual void setMoveAction(int action)
    {
        this.moveAction = action;
    }

    public virtual void setIdleAction(int action)
    {
        this.idleAction = action;
    }

    public virtual void setDeadAction(int action)
    {
        this.deadAction = action;
    }

    public virtual void setHurtAction(int action)
    {
        this.hurtAction = action;
    }

    public virtual void setFlashedAction(int action)
    {
        this.flashedAction = action;
    }

    public virtual int getFlashedAction()
    {
        return this.flashedAction;
    }

    public virtual void setFlashResumeAction(int action)
    {
        this.flashResumeAction = action;
    }

    public virtual int getFlashResumeAction()
    {
        return this.flashResumeAction;
    }

    public virtual int getCurrentAction()
    {
        return this.currentAction;
    }

    public virtual string getCurrentActionName()
    {
        return (((string)stateName[currentAction + getDirection()]));
    }

    public virtual void playHurt()
    {
        if (this.hurtAction != -1 && stateName.Count > 0)
        {
            // The integer Random.Range excludes its upper bound, so the offset is 0 or 1, e.g.
            // hurtAction 10 plays entry 10 or 11 at random instead of by facing direction.
            this.modelAnimation.Play((string)stateName[hurtAction + UnityEngine.Random.Range(0, 2)]);
        }
    }

    public virtual void playDeath()
    {
        if (this.deadAction != -1 && stateName.Count > 0)
        {
            this.modelAnimation.Play((string)stateName[deadAction + UnityEngine.Random.Range(0, 2)]);
        }
    }

    public virtual void CrossFadeDeath(float crossFadeTime)
    {
        // Like playDeath, -1 or an empty name list skips the death animation.
        if (this.deadAction != -1 && stateName.Count > 0)
        {
            // Same random choice of two entries as playDeath, but passes the fade time through to
            // the animator.
            this.modelAnimation.Play((string)stateName[deadAction + UnityEngine.Random.Range(0, 2)], crossFadeTime);
        }
    }

    public virtual bool isPlaying()
    {
        return (this.modelAnimation.isPlay);
    }

    public virtual bool isHurt()
    {
        return (this.modelAnimation.isHurt);
    }

    public virtual bool isPlaying(float extendTime)
    {
        // True while the elapsed play time is still below extendTime, letting callers treat an
        // action as running for a chosen duration.
        return ((this.modelAnimation.playTime < extendTime));
    }

    public virtual void SetSpeed(float speed)
    {
        if (this.minimumRunSpeed < speed)
        {
            this.Play((String)(this.stateName[this.moveAction + getDirection()]));
        }
        else
        {
            this.Play((String)(this.stateName[this.idleAction + getDirection()]));
        }
    }

    public virtual void SetStateName(String[] names)
    {
        // Writes only indices 0 to names.Length - 1, so entries already stored beyond that range
        // keep their earlier values.
        for (int index = 0; (index < names.Length); index++)
        {
            this.stateName[index] = names[index];
        }
    }

    public virtual void Play(String name)
    {
        this.modelAnimation.Play(name);
    }

    public virtual void Play(String name, bool OnOff)
    {
        this.modelAnimation.Play(name, OnOff);
    }

    public virtual void Play(String name, float blendWeight, bool immediately)
    {
        this.modelAnimation.Play(name, blendWeight, immediately);
    }

    public virtual float GetActionTime()
    {
        return (this.modelAnimation.playTime);
    }

    public virtual void SetLookAtTarget(Transform _lookAtTarget)
    {
        this.modelAnimation.SetLookAtTarget(_lookAtTarget);
    }

    public virtual void SetLookAtTarget(Transform _lookAtTarget, float _weight)
    {
        this.modelAnimation.SetLookAtTarget(_lookAtTarget, _weight);
    }

    public virtual void SetLookAtTarget(bool is_enable)
    {
        this.modelAnimation.SetLookAtTarget(is_enable);
    }

    public virtual void setAnimatorCullingModeAlways()
    {
        this.modelAnimation.setCullingModeAlways();
    }

    /// <summary>
    /// This method and the weapon methods below hand the call straight to modelBody.
    /// </summary>
    public virtual void fireLight()
    {
        this.modelBody.weaponFire();
    }

    public virtual void fireLightL()
    {
        this.modelBody.weaponFireL();
    }

    public virtual void fireLightR()
    {
        this.modelBody.weaponFireR();
    }

    public virtual void outShell()
    {
        this.modelBody.weaponOutShell();
    }

    public virtual void readyFire()
    {
        this.modelBody.weaponReadyFire();
    }

    public virtual void addBullet()
    {
        this.modelBody.weaponAddBullet();
    }

    public virtual void setTarget(Transform _target)
    {
        this.modelBody.weaponSetTarget(_target);
    }

    /// <summary>
    /// Has no effect in this class.
    /// </summary>
    public virtual void setAnimatePhysics(bool OnOff)
    {
    }

    /// <summary>
    /// is_init and _enabled are passed unchanged to the body animator's left-hand dummy.
    /// </summary>
    public virtual void setObjectToLeftHand(Transform _tf, bool _enabled, bool is_init)
    {
        this.modelBody.setObjectToLeftHandDummy(_tf, _enabled, is_init);
    }

    public virtual void setObjectToRightHand(Transform _tf, bool _enabled, bool is_init)
    {
        this.modelBody.setObjectToRightHandDummy(_tf, _enabled, is_init);
    }
}
