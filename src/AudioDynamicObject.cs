/*
 * Plays one of several clips through AudioAmountManager, filling in the component's Priority,
 * Kind, IsBreak, DelayTime and Volume for any argument a call leaves out. The PlayDelaySound and
 * PlaySound overloads each reduce to one full form, which checks the clip index and asks the
 * manager for a pooled source. The AudioSource overloads play instead on a source the caller
 * supplies. PlayFireSound returns null here and is overridden by subclasses.
 */
using System;
using UnityEngine;

[Serializable]
public class AudioDynamicObject : AudioObject
{
	/// <summary>
	/// Candidate clips chosen by index; overloads without idx use index 0.
	/// </summary>
	public AudioClip[] Clips;
	public int Priority = 128;
	/// <summary>
	/// Delay used by PlayDelaySound when none is passed; AudioDelay.Zero plays at once.
	/// </summary>
	public AudioDelay DelayTime = AudioDelay.Zero;
	public float Volume = 1;

	public virtual AudioSource PlayDelaySound ()
	{
		return this.PlayDelaySound(0, this.Priority, this.Kind, this.IsBreak, this.DelayTime);
	}
	
	public virtual AudioSource PlayDelaySound (bool is_break)
	{
		return this.PlayDelaySound(0, this.Priority, this.Kind, is_break, this.DelayTime);
	}
	
	public virtual AudioSource PlayDelaySound (int idx)
	{
		return this.PlayDelaySound(idx, this.Priority, this.Kind, this.IsBreak, this.DelayTime);
	}

	public virtual AudioSource PlayDelaySound (int idx, bool is_break)
	{
		return this.PlayDelaySound(idx, this.Priority, this.Kind, is_break, this.DelayTime);
	}

	public virtual AudioSource PlayDelaySound (AudioDelay delaytime)
	{
		return this.PlayDelaySound(0, this.Priority, this.Kind, this.IsBreak, delaytime);
	}

	public virtual AudioSource PlayDelaySound (int idx, AudioDelay delaytime)
	{
		return this.PlayDelaySound(idx, this.Priority, this.Kind, this.IsBreak, delaytime);
	}

	/// <summary>
	/// Plays Clips[idx] with the given delay at volume 1 and without looping, because the manager's
	/// delay overload fills those in. Returns null for an empty clip list, for an index at or past
	/// its end, or when the manager returns null.
	/// </summary>
	public virtual AudioSource PlayDelaySound (
	    int idx, 
	    int priority, 
	    AudioPriorityKind kind_, 
	    bool is_break, 
	    AudioDelay delaytime)
	{
		if (this.Clips.Length == 0) {
			return null;
		}
		if (idx >= this.Clips.Length) {
			return null;
		}
		AudioSource asobj = AudioAmountManager.Add(priority, this.Clips[idx], kind_, is_break, delaytime);
		return asobj;
	}
	
	public virtual AudioSource PlaySound ()
	{
		return this.PlaySound(0, this.Priority, this.Kind, this.IsBreak, this.Volume);
	}

	public virtual AudioSource PlaySound (bool is_break)
	{
		return this.PlaySound(0, this.Priority, this.Kind, is_break, this.Volume);
	}
	
	public virtual AudioSource PlaySound (float volume)
	{
		return this.PlaySound(0, this.Priority, this.Kind, this.IsBreak, volume);
	}

	public virtual AudioSource PlaySound (bool is_break, float volume)
	{
		return this.PlaySound(0, this.Priority, this.Kind, is_break, volume);
	}

	public virtual AudioSource PlaySound (int idx)
	{
		return this.PlaySound(idx, this.Priority, this.Kind, this.IsBreak, this.Volume);
	}
	
	public virtual AudioSource PlaySound (int idx, bool is_break)
	{
		return this.PlaySound(idx, this.Priority, this.Kind, is_break, this.Volume);
	}

	public virtual AudioSource PlaySound (int idx, float volume)
	{
		return this.PlaySound(idx, this.Priority, this.Kind, this.IsBreak, volume);
	}
	
	public virtual AudioSource PlaySound (int idx, bool is_break, float volume)
	{
		return this.PlaySound(idx, this.Priority, this.Kind, is_break, volume);
	}

	public virtual AudioSource PlaySound (int idx, int priority, AudioPriorityKind kind_, bool is_break)
	{
		// The given priority and kind_ are forwarded with the component's own Volume.
		return this.PlaySound(idx, priority, kind_, is_break, this.Volume);
	}
	
	/// <summary>
	/// Works like PlayDelaySound but with no delay and with the given volume, which the manager
	/// multiplies by its master sound level.
	/// </summary>
	public virtual AudioSource PlaySound (
	    int idx, 
	    int priority, 
	    AudioPriorityKind kind_, 
	    bool is_break, 
	    float volume)
	{
		if (this.Clips.Length == 0) {
			return null;
		}
		if (idx >= this.Clips.Length) {
			return null;
		}
		AudioSource asobj = AudioAmountManager.Add(priority, this.Clips[idx], kind_, is_break, volume);
		return asobj;
	}

	/// <summary>
	/// The base version has no fire sound and returns null.
	/// </summary>
	public virtual AudioSource PlayFireSound ()
	{
		return null;
	}

	/// <summary>
	/// The AudioSource overloads write the volume onto that source first, because the manager's
	/// play step reads the source's own volume.
	/// </summary>
	public virtual void PlaySound (AudioSource asobj)
	{
		asobj.volume = this.Volume;
		this.PlaySound(asobj, 0, this.Priority, this.Kind, this.IsBreak);
	}

	public virtual void PlaySound (AudioSource asobj, bool is_break)
	{
		asobj.volume = this.Volume;
		this.PlaySound(asobj, 0, this.Priority, this.Kind, is_break);
	}

	public virtual void PlaySound (AudioSource asobj, int idx)
	{
		asobj.volume = this.Volume;
		this.PlaySound(asobj, idx, this.Priority, this.Kind, this.IsBreak);
	}

	public virtual void PlaySound (AudioSource asobj, int idx, bool is_break)
	{
		asobj.volume = this.Volume;
		this.PlaySound(asobj, idx, this.Priority, this.Kind, is_break);
	}

	public virtual void PlaySound (AudioSource asobj, float volume)
	{
		asobj.volume = volume;
		this.PlaySound(asobj, 0, this.Priority, this.Kind, this.IsBreak);
	}

	public virtual void PlaySound (AudioSource asobj, bool is_break, float volume)
	{
		asobj.volume = volume;
		this.PlaySound(asobj, 0, this.Priority, this.Kind, is_break);
	}

	public virtual void PlaySound (AudioSource asobj, int idx, float volume)
	{
		asobj.volume = volume;
		this.PlaySound(asobj, idx, this.Priority, this.Kind, this.IsBreak);
	}

	public virtual void PlaySound (AudioSource asobj, int idx, bool is_break, float volume)
	{
		asobj.volume = volume;
		this.PlaySound(asobj, idx, this.Priority, this.Kind, is_break);
	}

	/// <summary>
	/// Plays Clips[idx] on the caller's source with no delay; priority is not applied, since the
	/// manager's AudioSource overload takes no priority argument.
	/// </summary>
	public virtual void PlaySound (AudioSource asobj, int idx, int priority, AudioPriorityKind kind_, bool is_break)
	{
		if (asobj == null) {
			return;
		}
		if (this.Clips.Length == 0) {
			return;
		}
		if (idx >= this.Clips.Length) {
			return;
		}
		AudioAmountManager.Add(asobj, this.Clips[idx], kind_, is_break);
	}
}
