/*
 * Adds an optional fire sound, played from FireIdx with its own priority, kind, break flag and
 * volume; when UseFire is false both fire methods do nothing, and the pooled one returns null.
 */
using System;
using UnityEngine;

[Serializable]
public class AudioDynamicObjectOnEnemy : AudioDynamicObject
{
	public bool UseFire;
	public AudioPriorityKind FireKind;
	public int FireIdx;
	public int FirePriority = 128;
	public bool FireIsBreak;
	public float FireVolume = 1;

	public override AudioSource PlayFireSound ()
	{
		return (this.UseFire ? this.PlaySound(this.FireIdx, this.FirePriority, this.FireKind, this.FireIsBreak, this.FireVolume) : null);
	}
	
	public virtual void PlayFireSound (AudioSource asobj)
	{
		if (!this.UseFire) {
			return;
		}
		asobj.volume = this.FireVolume;
		this.PlaySound(asobj, this.FireIdx, this.FirePriority, this.FireKind, this.FireIsBreak);
	}
}
