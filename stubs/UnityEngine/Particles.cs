// Stand-in for UnityEngine particles (ParticleSystem, legacy ParticleEmitter): nothing is drawn;
// a system keeps its play state and reports isPlaying for its duration (for ever when looping).
// Own code.
using System;

namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public float duration = 5f;
		public bool loop = true;
		public bool playOnAwake = true;

		bool m_Playing;
		float m_Start;

		public bool isPlaying
		{
			get { return m_Playing && (loop || Time.time - m_Start < duration); }
		}

		public void Play() { Play(true); }
		public void Play(bool withChildren)
		{
			foreach (ParticleSystem p in Family(withChildren)) { p.m_Playing = true; p.m_Start = Time.time; }
		}

		public void Stop() { Stop(true); }
		public void Stop(bool withChildren)
		{
			foreach (ParticleSystem p in Family(withChildren)) p.m_Playing = false;
		}

		public void Clear() { Clear(true); }
		public void Clear(bool withChildren) { }

		ParticleSystem[] Family(bool withChildren)
		{
			if (!withChildren) return new ParticleSystem[] { this };
			return GetComponentsInChildren<ParticleSystem>();
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}
}
