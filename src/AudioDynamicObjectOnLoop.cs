/*
 * Replays a sound at intervals while UseLoop is set. Update adds frame time, and once LoopTime is
 * reached it requests a sound only while MyASObject is null, then restarts the counter at a random
 * head start.
 */
using System;
using UnityEngine;

[Serializable]
public class AudioDynamicObjectOnLoop : AudioDynamicObject
{
	private float LoopTimeCnt;

	public bool UseLoop;
	public AudioPriorityKind LoopKind;
	public int LoopIdx;
	public int LoopIdxAmount;
	public int LoopPriority = 128;
	public bool LoopIsBreak;
	public float LoopTime = 5;
	public float LoopRandSeed = 3;

	private AudioSource MyASObject;

	/// <summary>
	/// Starting one second short of LoopTime makes the first play come one second after startup.
	/// </summary>
	public override void Awake ()
	{
		this.LoopTimeCnt = (this.LoopTime - 1);
	}

	public override AudioSource PlayFireSound ()
	{
		if (!this.UseLoop) {
			return null;
		}
		return (this.LoopIdxAmount <= 1 ? 
		        this.PlaySound(this.LoopIdx, this.LoopPriority, this.LoopKind, this.LoopIsBreak) : 
		        this.PlaySound(this.LoopIdx + UnityEngine.Random.Range(0, this.LoopIdxAmount), this.LoopPriority, this.LoopKind, this.LoopIsBreak));
	}

	public virtual void Update ()
	{
		if (!this.UseLoop) {
			return;
		}
		this.LoopTimeCnt += Time.deltaTime;
		if (this.LoopTimeCnt < this.LoopTime) {
			return;
		}
		if (this.MyASObject == null) {
			this.MyASObject = this.PlayFireSound();
		}
		// Example: LoopTime 5 and LoopRandSeed 3 restart the counter between 0 and 3, so the next
		// wait is 2 to 5 seconds.
		if (this.LoopRandSeed > 0) {
			this.LoopTimeCnt = UnityEngine.Random.Range(0, this.LoopRandSeed);
		} else {
			this.LoopTimeCnt = 0;
		}
	}
}
