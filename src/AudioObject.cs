/*
 * Awake plays the attached AudioSource's clip through AudioAmountManager with this Kind and
 * IsBreak; a missing clip logs an error in debug builds.
 */
using System;
using UnityEngine;

[Serializable]
public class AudioObject : MonoBehaviour
{
	public AudioPriorityKind Kind;
	public bool IsBreak;

    public virtual void Awake ()
	{
		if (audio) {
			if (audio.clip != null) {
				AudioAmountManager.Add(audio, audio.clip, this.Kind, this.IsBreak);
			} else if (Debug.isDebugBuild) {
				Debug.LogError(" *audio.clip  is  Empty !");
			}
		}
	}
}
