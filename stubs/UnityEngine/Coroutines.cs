// Stand-in for UnityEngine's coroutine types (YieldInstruction, WaitForSeconds, WaitForEndOfFrame,
// WaitForFixedUpdate, Coroutine, AsyncOperation), own code. EngineLoop resumes the routines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	/// <summary>A running routine: a stack of enumerators owned by one script.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal bool done;
		internal int yieldFrame;
		internal double resumeTime;
		internal object waitFor;
		internal bool endOfFrame;

		internal Coroutine() { }

		internal void Stop()
		{
			done = true;
		}
	}

	/// <summary>A scene load in progress; done once the scene is loaded.</summary>
	public class AsyncOperation : YieldInstruction
	{
		internal bool done;

		public bool isDone { get { return done; } }

		public float progress { get { return done ? 1f : 0f; } }

		public int priority { get; set; }

	}
}
