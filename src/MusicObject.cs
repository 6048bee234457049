/*
 * Starts music on AudioAmountManager's single music source. Awake, which replaces the base
 * behaviour, plays Clips[0] when playOnAwake is set; otherwise Update counts timeToPlay down and
 * plays Clips[0] once it reaches zero. PlayMusic plays another clip chosen by index and ignores an
 * index at or past the end.
 */
using System;
using UnityEngine;

[Serializable]
public class MusicObject : AudioObject
{
    public AudioClip[]      Clips;
    public int              Priority;
    public bool             Loop    =false;
    public bool             playOnAwake = true;
    public float            Volume  = 1;

    public float            timeToPlay = 0;
    
	public override void Awake ()
	{
		if(playOnAwake){
            AudioAmountManager.AddMusic(this.Clips[0],this.Kind, this.IsBreak, this.Loop, this.Priority, this.Volume);
        }
	}

	public virtual void PlayMusic (int idx)
	{
		this.PlayMusic (idx, this.Loop);
	}

	public virtual void PlayMusic (int idx, bool loop)
	{
		if (idx >= this.Clips.Length) {
			return;
		}
		AudioAmountManager.AddMusic(this.Clips[idx], this.Kind, this.IsBreak, loop, this.Priority, this.Volume);
	}
	
	public virtual void StopMusic ()
	{
		AudioAmountManager.StopMusic();
	}
	
	public virtual void PauseMusic ()
	{
		AudioAmountManager.PauseMusic();
	}
	
	public virtual void Update ()
	{
		// The countdown runs only while timeToPlay is positive, so the delayed start happens once.
		if (!this.playOnAwake && this.timeToPlay > 0) {
			this.timeToPlay -= Time.deltaTime;
			if (this.timeToPlay <= 0) {
				AudioAmountManager.AddMusic (this.Clips [0], this.Kind, this.IsBreak, this.Loop, this.Priority, this.Volume);
			}
		}
	}
}
