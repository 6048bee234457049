// Stand-in for UnityEngine.Animator (Mecanim) and its state/transition infos: nothing is animated
// and no state machine runs; the animator keeps its parameters, layer weights and speed, and its
// current state on every layer is an unnamed placeholder state of 1 s whose normalized time runs
// with Time.time, so code that waits for a named state falls back on its own time-outs. Own code.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;

namespace UnityEngine
{
	public enum AnimatorCullingMode
	{
		AlwaysAnimate = 0,
		BasedOnRenderers = 1,
		CullUpdateTransforms = 1
	}

	public class RuntimeAnimatorController : Object
	{
		public RuntimeAnimatorController() { }
	}

	public struct AnimatorStateInfo
	{
		internal int m_NameHash;
		internal float m_NormalizedTime;
		internal float m_Length;
		internal bool m_Loop;

		public int nameHash { get { return m_NameHash; } }
		public float normalizedTime { get { return m_NormalizedTime; } }
		public float length { get { return m_Length; } }
		public bool loop { get { return m_Loop; } }
		// "Layer.State" names are hashed whole, as Animator.StringToHash does
		public bool IsName(string name) { return m_NameHash != 0 && Animator.StringToHash(name) == m_NameHash; }
	}

	public struct AnimatorTransitionInfo
	{
		internal int m_NameHash;
		internal float m_NormalizedTime;

		public int nameHash { get { return m_NameHash; } }
		public float normalizedTime { get { return m_NormalizedTime; } }
		public bool IsName(string name) { return m_NameHash != 0 && Animator.StringToHash(name) == m_NameHash; }
	}

	public class Animator : Behaviour
	{
		// the placeholder controllers hold a base layer and two more: the layers 0..2 that the
		// project's animator data names
		const int PlaceholderLayers = 3;
		const float PlaceholderStateLength = 1f;

		public RuntimeAnimatorController runtimeAnimatorController;
		public AnimatorCullingMode cullingMode = AnimatorCullingMode.AlwaysAnimate;

		float m_Speed = 1f;
		float m_StateTime;      // state time (in state seconds) at m_Anchor
		float m_Anchor;

		class Live
		{
			public readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
			public readonly float[] layerWeights = new float[PlaceholderLayers];
			public Vector3 lookAtPosition;
			public float lookAtWeight;
		}

		// parameters belong to this very component (a clone starts with its own)
		static readonly ConditionalWeakTable<Animator, Live> liveParams = new ConditionalWeakTable<Animator, Live>();
		Live State
		{
			get
			{
				Live l;
				if (!liveParams.TryGetValue(this, out l))
				{
					l = new Live();
					l.layerWeights[0] = 1f;
					liveParams.Add(this, l);
				}
				return l;
			}
		}

		public float speed
		{
			get { return m_Speed; }
			set { m_StateTime = StateTime(); m_Anchor = Time.time; m_Speed = value; }
		}

		float StateTime() { return m_StateTime + (Time.time - m_Anchor) * m_Speed; }

		public int layerCount { get { return PlaceholderLayers; } }

		public void SetLayerWeight(int layerIndex, float weight)
		{
			if (layerIndex > 0 && layerIndex < PlaceholderLayers) State.layerWeights[layerIndex] = weight;
		}

		public static int StringToHash(string name)
		{
			// a plain 32-bit FNV-1a hash of the UTF-8 text
			unchecked
			{
				uint h = 2166136261;
				foreach (byte b in Encoding.UTF8.GetBytes(name ?? "")) { h ^= b; h *= 16777619; }
				return (int)h;
			}
		}

		T Get<T>(string name, T fallback)
		{
			object v;
			if (State.parameters.TryGetValue(StringToHash(name), out v) && v is T) return (T)v;
			return fallback;
		}

		void Set(string name, object value) { State.parameters[StringToHash(name)] = value; }

		public bool GetBool(string name) { return Get(name, false); }
		public void SetBool(string name, bool value) { Set(name, value); }
		public float GetFloat(string name) { return Get(name, 0f); }
		public void SetFloat(string name, float value) { Set(name, value); }
		public void SetInteger(string name, int value) { Set(name, value); }
		public void SetVector(string name, Vector3 value) { Set(name, value); }

		public void SetLookAtPosition(Vector3 lookAtPosition) { State.lookAtPosition = lookAtPosition; }
		public void SetLookAtWeight(float weight) { State.lookAtWeight = weight; }
		public void SetLookAtWeight(float weight, float bodyWeight, float headWeight, float eyesWeight, float clampWeight) { State.lookAtWeight = weight; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			AnimatorStateInfo info = new AnimatorStateInfo();
			info.m_Length = PlaceholderStateLength;
			info.m_NormalizedTime = Math.Max(0f, StateTime()) / PlaceholderStateLength;
			return info;
		}

		public AnimatorTransitionInfo GetAnimatorTransitionInfo(int layerIndex) { return new AnimatorTransitionInfo(); }
	}
}
