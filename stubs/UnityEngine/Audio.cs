// Stand-in for UnityEngine audio (AudioClip, AudioSource, AudioListener): nothing is heard, but a
// source keeps its clip and settings and reports isPlaying for the clip's length (measured with
// Time.time), or for ever when looping. Own code.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		// placeholder: every clip lasts one second
		float m_Length = 1f;
		public AudioClip() { }
		public float length { get { return m_Length; } }
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool playOnAwake = true;
		public int priority = 128;
		public bool bypassEffects;

		bool m_Playing;
		bool m_Paused;
		float m_Start;          // Time.time when the clip's time 0 was (or would have been)
		float m_PausedAt;       // clip time at the pause
		float m_OneShotEnd = float.NegativeInfinity;

		float ClipLength(AudioClip c)
		{
			if (c == null) return 0f;
			float p = Math.Abs(pitch);
			return p > 0f ? c.length / p : float.PositiveInfinity;
		}

		public bool isPlaying
		{
			get
			{
				if (m_Paused) return false;
				float now = Time.time;
				if (now < m_OneShotEnd) return true;
				if (!m_Playing || clip == null) return false;
				if (loop || now < m_Start) return true;
				if (now - m_Start < ClipLength(clip)) return true;
				m_Playing = false;
				return false;
			}
		}

		public float time
		{
			get
			{
				if (clip == null) return 0f;
				if (m_Paused) return m_PausedAt;
				if (!isPlaying || !m_Playing) return 0f;
				float t = Math.Max(0f, (Time.time - m_Start) * Math.Abs(pitch));
				return loop && clip.length > 0f ? t % clip.length : Math.Min(t, clip.length);
			}
			set
			{
				float p = Math.Abs(pitch) > 0f ? Math.Abs(pitch) : 1f;
				if (m_Paused) m_PausedAt = value; else m_Start = Time.time - value / p;
			}
		}

		// a paused source resumes where it was; otherwise the clip starts from the beginning
		public void Play()
		{
			float p = Math.Abs(pitch) > 0f ? Math.Abs(pitch) : 1f;
			m_Start = m_Paused ? Time.time - m_PausedAt / p : Time.time;
			m_Playing = clip != null;
			m_Paused = false;
		}

		// the delay counts samples at 44100 Hz; the source reports playing while it waits
		public void Play(ulong delay)
		{
			Play();
			m_Start = Time.time + delay / 44100f;
		}

		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip == null) return;
			m_OneShotEnd = Math.Max(m_OneShotEnd, Time.time + ClipLength(clip));
		}

		public void Stop()
		{
			m_Playing = false;
			m_Paused = false;
			m_OneShotEnd = float.NegativeInfinity;
		}

		public void Pause()
		{
			if (!isPlaying || !m_Playing) return;
			m_PausedAt = time;
			m_Paused = true;
		}

		// the engine loop wakes behaviours with OnEnable: a source set to play on awake starts here
		void OnEnable()
		{
			if (playOnAwake && clip != null) Play();
		}
	}
}
