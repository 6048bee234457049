// The plug-in stand-ins' own helper (no real plug-in has it): on a device the billing, ad,
// offer-wall, game-service and push plug-ins answer later, from the Java side, by messages
// that their manager objects turn into listener calls. Here the stand-ins queue their answers
// and this hidden object delivers them on the next engine frame, to the listener components
// that are alive in the scene at that moment.
using System;
using System.Collections.Generic;
using UnityEngine;

public class PluginEventRunner : MonoBehaviour
{
	private static PluginEventRunner runner;

	private readonly List<KeyValuePair<int, Action>> pending = new List<KeyValuePair<int, Action>>();

	// Runs `answer` on the next frame.
	public static void Later(Action answer)
	{
		if (runner == null)
		{
			GameObject holder = new GameObject("PluginEventRunner");
			UnityEngine.Object.DontDestroyOnLoad(holder);
			runner = holder.AddComponent<PluginEventRunner>();
		}
		runner.pending.Add(new KeyValuePair<int, Action>(Time.frameCount, answer));
	}

	// Calls `call` on the next frame on every live listener of type T.
	public static void ToListeners<T>(Action<T> call) where T : MonoBehaviour
	{
		Later(delegate
		{
			foreach (UnityEngine.Object found in UnityEngine.Object.FindObjectsOfType(typeof(T)))
			{
				call((T)found);
			}
		});
	}

	public void Update()
	{
		// Only answers asked for before this frame are due; the others, and those asked for
		// while these run, wait for the next frame, as a device would answer them.
		List<Action> due = new List<Action>();
		for (int i = 0; i < pending.Count; i++)
		{
			if (pending[i].Key < Time.frameCount)
			{
				due.Add(pending[i].Value);
				pending.RemoveAt(i--);
			}
		}
		foreach (Action answer in due)
		{
			answer();
		}
	}
}
