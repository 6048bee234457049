// Stand-in for the legacy UnityEngine.Animation component and its AnimationState/AnimationClip:
// nothing is animated, but states are kept by name and a played state "plays" for its clip's
// length (a placeholder of 1 s), its time running with Time.time and its speed. Own code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Clamp = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8
	}

	public enum AnimationBlendMode
	{
		Blend = 0,
		Additive = 1
	}

	public enum QueueMode
	{
		CompleteOthers = 0,
		PlayNow = 2
	}

	public enum PlayMode
	{
		StopSameLayer = 0,
		StopAll = 4
	}

	public class AnimationClip : Object
	{
		// placeholder: every clip lasts one second
		float m_Length = 1f;
		public WrapMode wrapMode = WrapMode.Default;
		public AnimationClip() { }
		public float length { get { return m_Length; } }
	}

	public class AnimationState
	{
		internal Animation owner;
		bool m_Enabled;
		float m_Time;        // clip time at m_Anchor
		float m_Anchor;      // Time.time when m_Time was taken
		float m_Speed = 1f;

		public string name;
		public AnimationClip clip;
		public float weight;
		public int layer;
		public WrapMode wrapMode = WrapMode.Default;
		public AnimationBlendMode blendMode = AnimationBlendMode.Blend;

		internal AnimationState(Animation owner, AnimationClip clip, string name)
		{
			this.owner = owner;
			this.clip = clip;
			this.name = name;
			if (clip != null) wrapMode = clip.wrapMode;
		}

		public float length { get { return clip != null ? clip.length : 0f; } }

		WrapMode EffectiveWrap()
		{
			if (wrapMode != WrapMode.Default) return wrapMode;
			if (owner != null && owner.wrapMode != WrapMode.Default) return owner.wrapMode;
			return WrapMode.Once;
		}

		// a state that plays once stops (and rewinds) when its time passes the clip's end
		void CheckEnd()
		{
			if (!m_Enabled) return;
			WrapMode w = EffectiveWrap();
			if (w != WrapMode.Once) return;
			float t = m_Time + (Time.time - m_Anchor) * m_Speed;
			if ((m_Speed >= 0f && t >= length) || (m_Speed < 0f && t <= 0f))
			{
				m_Enabled = false;
				m_Time = 0f;
				m_Anchor = Time.time;
			}
		}

		public bool enabled
		{
			get { CheckEnd(); return m_Enabled; }
			set
			{
				CheckEnd();
				m_Time = time;
				m_Anchor = Time.time;
				m_Enabled = value;
			}
		}

		public float time
		{
			get
			{
				CheckEnd();
				return m_Enabled ? m_Time + (Time.time - m_Anchor) * m_Speed : m_Time;
			}
			set { CheckEnd(); m_Time = value; m_Anchor = Time.time; }
		}

		public float normalizedTime
		{
			get { float l = length; return l > 0f ? time / l : 0f; }
			set { time = value * length; }
		}

		public float speed
		{
			get { return m_Speed; }
			set { float t = time; m_Time = t; m_Anchor = Time.time; m_Speed = value; }
		}

		public void AddMixingTransform(Transform mix) { }
		public void AddMixingTransform(Transform mix, bool recursive) { }
	}

	public class Animation : Behaviour, IEnumerable
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode = WrapMode.Default;

		// clips given in the inspector or by AddClip, with the names they play under
		AnimationClip[] m_Clips = new AnimationClip[0];
		string[] m_ClipNames = new string[0];

		// the live states belong to this very component (a clone builds its own from the clips)
		static readonly ConditionalWeakTable<Animation, List<AnimationState>> liveStates = new ConditionalWeakTable<Animation, List<AnimationState>>();

		List<AnimationState> States
		{
			get
			{
				List<AnimationState> list;
				if (!liveStates.TryGetValue(this, out list))
				{
					list = new List<AnimationState>();
					for (int i = 0; i < m_Clips.Length; i++)
					{
						if (Find(list, m_ClipNames[i]) == null) list.Add(new AnimationState(this, m_Clips[i], m_ClipNames[i]));
					}
					liveStates.Add(this, list);
				}
				// the default clip has a state too, even when it was set after the first look
				if (clip != null && Find(list, clip.name) == null) list.Insert(0, new AnimationState(this, clip, clip.name));
				return list;
			}
		}

		static AnimationState Find(List<AnimationState> list, string name)
		{
			foreach (AnimationState s in list) if (s.name == name) return s;
			return null;
		}

		public AnimationState this[string name] { get { return Find(States, name); } }

		public void AddClip(AnimationClip clip, string newName)
		{
			if (clip == null) return;
			AnimationClip[] c = new AnimationClip[m_Clips.Length + 1];
			string[] n = new string[m_ClipNames.Length + 1];
			Array.Copy(m_Clips, c, m_Clips.Length);
			Array.Copy(m_ClipNames, n, m_ClipNames.Length);
			c[m_Clips.Length] = clip;
			n[m_ClipNames.Length] = newName;
			m_Clips = c;
			m_ClipNames = n;
			List<AnimationState> list = States;
			AnimationState old = Find(list, newName);
			if (old != null) list.Remove(old);
			list.Add(new AnimationState(this, clip, newName));
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in States) if (s.enabled) return true;
				return false;
			}
		}

		public bool Play() { return clip != null && Play(clip.name, PlayMode.StopSameLayer); }
		public bool Play(PlayMode mode) { return clip != null && Play(clip.name, mode); }
		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }

		// an animation already playing goes on without rewinding, as in the engine
		public bool Play(string animation, PlayMode mode)
		{
			AnimationState state = this[animation];
			if (state == null) return false;
			foreach (AnimationState s in States)
			{
				if (s == state) continue;
				if (mode == PlayMode.StopAll || s.layer == state.layer) { s.enabled = false; s.time = 0f; }
			}
			if (!state.enabled) { state.time = 0f; state.enabled = true; }
			state.weight = 1f;
			return true;
		}

		public void CrossFade(string animation) { CrossFade(animation, 0.3f, PlayMode.StopSameLayer); }
		public void CrossFade(string animation, float fadeLength) { CrossFade(animation, fadeLength, PlayMode.StopSameLayer); }
		public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }

		public void Blend(string animation) { Blend(animation, 1f, 0.3f); }
		public void Blend(string animation, float targetWeight) { Blend(animation, targetWeight, 0.3f); }
		public void Blend(string animation, float targetWeight, float fadeLength)
		{
			AnimationState state = this[animation];
			if (state == null) return;
			if (!state.enabled) { state.time = 0f; state.enabled = true; }
			state.weight = targetWeight;
		}

		public void Stop()
		{
			foreach (AnimationState s in States) { s.enabled = false; s.time = 0f; }
		}

		public void Stop(string name)
		{
			AnimationState s = this[name];
			if (s != null) { s.enabled = false; s.time = 0f; }
		}

		public IEnumerator GetEnumerator() { return States.ToArray().GetEnumerator(); }

		// the engine plays the default clip when the component comes alive
		void OnEnable()
		{
			if (playAutomatically && clip != null) Play();
		}
	}
}
