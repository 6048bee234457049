// Part of the UnityEngine stand-in (own code, not a Unity name): the frame loop, the scene and
// prefab registry, and the object registry. The host drives it; scripts reach it through the
// Unity API (Application.LoadLevel, Resources.Load, Destroy, StartCoroutine, Invoke...).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		/// <summary>
		/// Each frame advances by this fixed amount of scaled time, while Unity's frame time
		/// follows the real time each frame took.
		/// </summary>
		internal const float FrameSeconds = 1f / 30f;

		sealed class Life
		{
			public MethodInfo Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy, OnLevelWasLoaded;
		}

		sealed class InvokeEntry
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float rate;
		}

		sealed class DestroyEntry
		{
			public Object target;
			public double due;
		}

		sealed class LoadRequest
		{
			public string scene;
			public bool additive;
			public AsyncOperation op;
			public int frame;
		}

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<string> sceneOrder = new List<string>();
		static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		static readonly List<GameObject> sceneObjects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<DestroyEntry> destroys = new List<DestroyEntry>();
		static readonly List<LoadRequest> loads = new List<LoadRequest>();
		static readonly List<Component> pendingWake = new List<Component>();
		static readonly Dictionary<Type, Life> lives = new Dictionary<Type, Life>();

		static int suspendWake;
		static int buildingAsset;
		static bool inFrame;
		static string dataFolder;

		/// <summary>Where the PlayerPrefs file and Application.persistentDataPath live.</summary>
		public static string DataFolder
		{
			get { return dataFolder; }
			set { dataFolder = value; PlayerPrefs.Forget(); }
		}

		/// <summary>Debug.Log and its kin print only when true.</summary>
		public static bool LogEnabled;

		/// <summary>Where Debug.Log, print, Application.OpenURL and script exceptions go.</summary>
		public static TextWriter Output = Console.Out;

		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested;

		/// <summary>The name of the last scene loaded (not additively).</summary>
		public static string SceneName { get; private set; }

		internal static int SceneIndex = -1;

		// ---- registration by the host ----

		public static void RegisterScene(string name, Action build)
		{
			if (!scenes.ContainsKey(name)) sceneOrder.Add(name);
			scenes[name] = build;
		}

		public static void RegisterPrefab(string path, Func<GameObject> build)
		{
			prefabBuilders[path] = build;
			prefabs.Remove(path);
		}

		/// <summary>The registered prefab for a path (built on first use, as an asset), or null.</summary>
		internal static GameObject LoadPrefab(string path)
		{
			GameObject go;
			if (prefabs.TryGetValue(path, out go) && go != null) return go;
			Func<GameObject> build;
			if (!prefabBuilders.TryGetValue(path, out build)) return null;
			buildingAsset++;
			try { go = build(); }
			finally { buildingAsset--; }
			prefabs[path] = go;
			return go;
		}

		internal static void BeginAsset() { buildingAsset++; }

		internal static void EndAsset() { buildingAsset--; }

		// ---- scenes ----

		/// <summary>Loads a scene: at once between frames, at the end of the frame inside one.</summary>
		public static void LoadScene(string name)
		{
			if (inFrame) RequestLoad(name, false, null);
			else DoLoad(name, false, null);
		}

		/// <summary>A script's load: done at the end of the frame (the next one if between frames); an
		/// asynchronous one at the end of the frame after.</summary>
		internal static void RequestLoad(string name, bool additive, AsyncOperation op)
		{
			loads.Add(new LoadRequest { scene = name, additive = additive, op = op, frame = Time.frameCountValue });
		}

		static void DoLoad(string name, bool additive, AsyncOperation op)
		{
			Action build;
			if (name == null || !scenes.TryGetValue(name, out build))
			{
				Output.WriteLine("Level '" + name + "' couldn't be loaded because it has not been registered");
				if (op != null) op.done = true;
				return;
			}
			if (!additive)
			{
				foreach (GameObject root in new List<GameObject>(Roots))
				{
					if (!KeptOnLoad(root.transformComponent)) DestroyNow(root);
				}
				SceneName = name;
				SceneIndex = sceneOrder.IndexOf(name);
				Time.levelStart = Time.timeValue;
			}
			suspendWake++;
			try { build(); }
			catch (Exception e) { Report("scene " + name, "build", e); }
			finally { suspendWake--; }
			WakePending();
			if (!additive)
			{
				foreach (MonoBehaviour mb in behaviours.ToArray())
				{
					if (!mb.live || mb.destroyed) continue;
					MethodInfo m = LifeOf(mb).OnLevelWasLoaded;
					if (m == null) continue;
					IEnumerator r = Call(mb, m, new object[] { SceneIndex }) as IEnumerator;
					if (r != null) mb.StartCoroutine(r);
				}
			}
			if (op != null) op.done = true;
		}

		static bool KeptOnLoad(Transform t)
		{
			if (t.owner.keepOnLoad) return true;
			foreach (Transform c in t.children)
			{
				if (KeptOnLoad(c)) return true;
			}
			return false;
		}

		// ---- objects ----

		/// <summary>The scene's root objects in creation order.</summary>
		public static IEnumerable<GameObject> Roots
		{
			get
			{
				List<GameObject> list = new List<GameObject>();
				foreach (GameObject go in sceneObjects)
				{
					if (!go.destroyed && go.transformComponent.parentTransform == null) list.Add(go);
				}
				return list;
			}
		}

		internal static List<GameObject> SceneObjects()
		{
			List<GameObject> list = new List<GameObject>(sceneObjects.Count);
			foreach (GameObject go in sceneObjects)
			{
				if (!go.destroyed) list.Add(go);
			}
			return list;
		}

		internal static void Register(GameObject go)
		{
			if (buildingAsset > 0) go.isAsset = true;
			else sceneObjects.Add(go);
		}

		internal static void ComponentAdded(Component c)
		{
			if (c.owner.isAsset) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null) behaviours.Add(mb);
			Behaviour b = c as Behaviour;
			if (b == null) return;
			if (suspendWake > 0) pendingWake.Add(b);
			else RefreshBehaviour(b);
		}

		/// <summary>Holds Awake/OnEnable back (while a scene is built or a clone is filled in).</summary>
		internal static void SuspendWake() { suspendWake++; }

		internal static void ResumeWake()
		{
			suspendWake--;
			WakePending();
		}

		static void WakePending()
		{
			if (suspendWake > 0 || pendingWake.Count == 0) return;
			Component[] list = pendingWake.ToArray();
			pendingWake.Clear();
			foreach (Component c in list)
			{
				Behaviour b = c as Behaviour;
				if (b != null) RefreshBehaviour(b);
			}
		}

		/// <summary>Brings a behaviour's Awake/OnEnable/OnDisable up to date with its state.</summary>
		internal static void RefreshBehaviour(Behaviour b)
		{
			GameObject go = b.owner;
			if (b.destroyed || go == null || go.isAsset || go.destroyed) return;
			if (!b.awoken && suspendWake > 0)
			{
				if (!pendingWake.Contains(b)) pendingWake.Add(b);
				return;
			}
			MonoBehaviour mb = b as MonoBehaviour;
			if (!b.awoken)
			{
				if (!go.activeInHierarchy) return;
				b.awoken = true;
				if (mb != null) Call(mb, LifeOf(mb).Awake, null);
				if (b.destroyed) return;
			}
			bool act = go.activeInHierarchy;
			bool want = act && b.enabledFlag;
			if (want && !b.live)
			{
				b.live = true;
				if (mb != null)
				{
					if (!mb.startQueued)
					{
						mb.startQueued = true;
						startQueue.Add(mb);
					}
					Call(mb, LifeOf(mb).OnEnable, null);
				}
			}
			else if (!want && b.live)
			{
				b.live = false;
				if (mb != null) Call(mb, LifeOf(mb).OnDisable, null);
			}
			if (!act && mb != null) StopRoutines(mb, null, null);
		}

		/// <summary>Refreshes every behaviour under a transform (after an active-state or parent change).</summary>
		internal static void RefreshTree(Transform t)
		{
			foreach (Component c in t.owner.components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b != null) RefreshBehaviour(b);
			}
			foreach (Transform child in t.children.ToArray()) RefreshTree(child);
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			destroys.Add(new DestroyEntry { target = obj, due = Time.timeValue + delay });
		}

		/// <summary>Destroys at once: OnDisable, OnDestroy, then the object is gone (== null).</summary>
		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				List<GameObject> tree = new List<GameObject>();
				Collect(go.transformComponent, tree);
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.components.ToArray()) Disable(c);
				}
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.components.ToArray()) CallOnDestroy(c);
				}
				Transform p = go.transformComponent.parentTransform;
				if (p != null)
				{
					p.children.Remove(go.transformComponent);
					go.transformComponent.parentTransform = null;
				}
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.components) Forget(c);
					g.destroyed = true;
					sceneObjects.Remove(g);
				}
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				// A Transform cannot be destroyed and is left as is without any message, whereas
				// Unity logs an error for it.
				if (comp is Transform) return;
				Disable(comp);
				CallOnDestroy(comp);
				Forget(comp);
				if (comp.owner != null) comp.owner.components.Remove(comp);
				return;
			}
			obj.destroyed = true;
		}

		static void Collect(Transform t, List<GameObject> list)
		{
			list.Add(t.owner);
			foreach (Transform c in t.children) Collect(c, list);
		}

		static void Disable(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || !b.live || b.destroyed) return;
			b.live = false;
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb != null) Call(mb, LifeOf(mb).OnDisable, null);
		}

		static void CallOnDestroy(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || !mb.awoken || mb.destroyed) return;
			Call(mb, LifeOf(mb).OnDestroy, null);
		}

		static void Forget(Component c)
		{
			c.destroyed = true;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			behaviours.Remove(mb);
			startQueue.Remove(mb);
			StopRoutines(mb, null, null);
			CancelInvokes(mb, null);
		}

		// ---- calling scripts ----

		static Life LifeOf(MonoBehaviour mb)
		{
			Type t = mb.GetType();
			Life l;
			if (lives.TryGetValue(t, out l)) return l;
			Type[] none = Type.EmptyTypes;
			l = new Life
			{
				Awake = CoreTypes.FindLifecycle(t, "Awake", none),
				OnEnable = CoreTypes.FindLifecycle(t, "OnEnable", none),
				Start = CoreTypes.FindLifecycle(t, "Start", none),
				Update = CoreTypes.FindLifecycle(t, "Update", none),
				LateUpdate = CoreTypes.FindLifecycle(t, "LateUpdate", none),
				FixedUpdate = CoreTypes.FindLifecycle(t, "FixedUpdate", none),
				OnDisable = CoreTypes.FindLifecycle(t, "OnDisable", none),
				OnDestroy = CoreTypes.FindLifecycle(t, "OnDestroy", none),
				OnLevelWasLoaded = CoreTypes.FindLifecycle(t, "OnLevelWasLoaded", new Type[] { typeof(int) }),
			};
			lives[t] = l;
			return l;
		}

		/// <summary>Calls a script method; an exception is printed and the loop goes on, as the engine does.</summary>
		internal static object Call(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			if (m == null) return null;
			try
			{
				return m.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				Report(mb.GetType().Name, m.Name, e.InnerException ?? e);
			}
			catch (Exception e)
			{
				Report(mb.GetType().Name, m.Name, e);
			}
			return null;
		}

		static void Report(string where, string method, Exception e)
		{
			string at = "";
			if (e.StackTrace != null)
			{
				string first = e.StackTrace.Split('\n')[0].Trim();
				if (first.Length > 0) at = " (" + first + ")";
			}
			// Only the exception's type, message and first stack line are written, and to Output,
			// while Unity logs the full stack trace.
			Output.WriteLine("Exception in " + where + "." + method + ": " + e.GetType().Name + ": " + e.Message + at);
		}

		// ---- coroutines ----

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			routines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			object current;
			try
			{
				if (!c.routine.MoveNext())
				{
					Finish(c);
					return;
				}
				current = c.routine.Current;
			}
			catch (Exception e)
			{
				Report(c.owner.GetType().Name, RoutineName(c), e);
				Finish(c);
				return;
			}
			c.yieldFrame = Time.frameCountValue;
			c.waitFor = null;
			c.endOfFrame = false;
			// WaitForFixedUpdate and any other value not tested here resume in the next frame's
			// ordinary pass after Update, while Unity resumes WaitForFixedUpdate right after
			// FixedUpdate.
			if (current is WaitForSeconds)
			{
				c.waitFor = current;
				c.resumeTime = Time.timeValue + ((WaitForSeconds)current).seconds;
			}
			else if (current is WaitForEndOfFrame) c.endOfFrame = true;
			else if (current is Coroutine || current is AsyncOperation) c.waitFor = current;
			else if (current is IEnumerator) c.waitFor = StartRoutine(c.owner, (IEnumerator)current, null);
		}

		static string RoutineName(Coroutine c)
		{
			if (c.methodName != null) return c.methodName;
			string n = c.routine.GetType().Name;
			int a = n.IndexOf('<'), b = n.IndexOf('>');
			return a >= 0 && b > a ? n.Substring(a + 1, b - a - 1) : n;
		}

		static void Finish(Coroutine c)
		{
			if (c.done) return;
			c.done = true;
			routines.Remove(c);
			foreach (Coroutine w in routines.ToArray())
			{
				if (!w.done && w.waitFor == c) Advance(w);
			}
		}

		static bool Ready(Coroutine c)
		{
			if (c.waitFor is Coroutine) return ((Coroutine)c.waitFor).done;
			if (c.waitFor is AsyncOperation) return ((AsyncOperation)c.waitFor).done;
			if (Time.frameCountValue <= c.yieldFrame) return false;
			if (c.waitFor is WaitForSeconds) return Time.timeValue + 1e-5 >= c.resumeTime;
			return true;
		}

		static void RunRoutines(bool endOfFrame)
		{
			foreach (Coroutine c in routines.ToArray())
			{
				if (c.done) continue;
				MonoBehaviour o = c.owner;
				if (o.destroyed || o.owner == null || !o.owner.activeInHierarchy)
				{
					c.done = true;
					routines.Remove(c);
					continue;
				}
				if (c.endOfFrame != endOfFrame) continue;
				if (endOfFrame || Ready(c)) Advance(c);
			}
		}

		internal static void StopRoutines(MonoBehaviour owner, string methodName, IEnumerator routine)
		{
			foreach (Coroutine c in routines.ToArray())
			{
				if (c.owner != owner) continue;
				if (methodName != null && c.methodName != methodName) continue;
				if (routine != null && c.routine != routine) continue;
				c.done = true;
				routines.Remove(c);
			}
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate)
		{
			invokes.Add(new InvokeEntry { owner = owner, method = method, due = Time.timeValue + delay, rate = rate });
		}

		internal static void CancelInvokes(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(e => e.owner == owner && (method == null || e.method == method));
		}

		internal static bool IsInvoking(MonoBehaviour owner, string method)
		{
			return invokes.Exists(e => e.owner == owner && (method == null || e.method == method));
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in invokes.ToArray())
			{
				if (!invokes.Contains(e)) continue;
				if (e.owner.destroyed)
				{
					invokes.Remove(e);
					continue;
				}
				if (Time.timeValue + 1e-5 < e.due) continue;
				if (e.rate > 0f) e.due += e.rate;
				else invokes.Remove(e);
				MethodInfo m = CoreTypes.FindMessageMethod(e.owner.GetType(), e.method);
				if (m == null || m.GetParameters().Length != 0)
				{
					Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
					continue;
				}
				Call(e.owner, m, null);
			}
		}

		// ---- the frame ----

		/// <summary>Runs whole frames of 1/30 s (scaled by Time.timeScale).</summary>
		public static void Step(int frames)
		{
			for (int i = 0; i < frames && !QuitRequested; i++) Frame();
		}

		/// <summary>Runs frames for that many (unscaled) seconds.</summary>
		public static void RunSeconds(float seconds)
		{
			Step((int)Math.Ceiling(seconds / FrameSeconds - 1e-4));
		}

		static void Frame()
		{
			inFrame = true;
			try
			{
				Time.Advance();
				Input.BeginFrame();
				RunStarts();
				// Fixed steps catch up with no upper bound, unlike Unity, which caps a frame's
				// catch-up at Time.maximumDeltaTime.
				while (Time.fixedValue + Time.fixedDeltaTime <= Time.timeValue + 1e-6)
				{
					Time.fixedValue += Time.fixedDeltaTime;
					Time.inFixed = true;
					try { RunAll(l => l.FixedUpdate); }
					finally { Time.inFixed = false; }
				}
				// Bodies move once per frame by the whole frame's delta, after every fixed step
				// has run, whereas Unity simulates physics inside each fixed step by
				// fixedDeltaTime.
				Physics.StepBodies(Time.deltaTime);
				Physics.StepTriggers();
				RunAll(l => l.Update);
				RunRoutines(false);
				RunInvokes();
				RunAll(l => l.LateUpdate);
				// End-of-frame routines resume after LateUpdate and before the queued destroys and
				// loads, since nothing is rendered here, while Unity resumes them after rendering
				// the frame.
				RunRoutines(true);
				RunDestroys();
				RunLoads();
			}
			finally
			{
				inFrame = false;
			}
		}

		static void RunStarts()
		{
			for (int i = 0; i < startQueue.Count; i++)
			{
				MonoBehaviour mb = startQueue[i];
				if (mb.destroyed || mb.started)
				{
					startQueue.RemoveAt(i--);
					continue;
				}
				if (!mb.live) continue;
				mb.started = true;
				startQueue.RemoveAt(i--);
				IEnumerator r = Call(mb, LifeOf(mb).Start, null) as IEnumerator;
				if (r != null && !mb.destroyed) mb.StartCoroutine(r);
			}
		}

		static void RunAll(Func<Life, MethodInfo> pick)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (!mb.live || !mb.started || mb.destroyed) continue;
				MethodInfo m = pick(LifeOf(mb));
				if (m != null) Call(mb, m, null);
			}
		}

		static void RunDestroys()
		{
			foreach (DestroyEntry e in destroys.ToArray())
			{
				if (Time.timeValue + 1e-5 < e.due) continue;
				destroys.Remove(e);
				DestroyNow(e.target);
			}
		}

		static void RunLoads()
		{
			foreach (LoadRequest r in loads.ToArray())
			{
				// An asynchronous load waits only until a later frame, so it completes within
				// about a frame of its request, while Unity's takes as many frames as the loading
				// itself needs.
				if (r.op != null && r.frame >= Time.frameCountValue) continue;
				loads.Remove(r);
				DoLoad(r.scene, r.additive, r.op);
			}
		}

		/// <summary>Runs the Starts that are due, as a frame does before any input reaches the scripts.</summary>
		public static void RunDueStarts()
		{
			inFrame = true;
			try { RunStarts(); }
			finally { inFrame = false; }
		}

		/// <summary>An engine message (OnApplicationPause, OnApplicationQuit) to every live behaviour.</summary>
		static void SendToLive(string message, params object[] args)
		{
			Type[] types = Array.ConvertAll(args, a => a.GetType());
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.live && !mb.destroyed) Call(mb, CoreTypes.FindLifecycle(mb.GetType(), message, types), args);
			}
		}

		/// <summary>The game sent to the background (true) or brought back (false).</summary>
		public static void ApplicationPause(bool paused) { SendToLive("OnApplicationPause", paused); }

		/// <summary>The engine's quit: OnApplicationQuit, then every object destroyed (OnDisable,
		/// OnDestroy), then PlayerPrefs written.</summary>
		public static void Shutdown()
		{
			SendToLive("OnApplicationQuit");
			foreach (GameObject root in Roots) DestroyNow(root);
			PlayerPrefs.Save();
		}

		// ---- input from the host ----

		public static void TouchDown(float x, float y) { Input.Feed(TouchPhase.Began, x, y); }
		public static void TouchMove(float x, float y) { Input.Feed(TouchPhase.Moved, x, y); }
		public static void TouchUp() { Input.Feed(TouchPhase.Ended, 0f, 0f); }
		public static void PressKey(KeyCode key) { Input.FeedKey(key); }

		/// <summary>Clears scenes, prefabs, objects, saved-prefs cache, time and input for a fresh start.</summary>
		public static void Reset()
		{
			scenes.Clear();
			sceneOrder.Clear();
			prefabBuilders.Clear();
			prefabs.Clear();
			foreach (GameObject go in sceneObjects)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			sceneObjects.Clear();
			behaviours.Clear();
			startQueue.Clear();
			routines.Clear();
			invokes.Clear();
			destroys.Clear();
			loads.Clear();
			pendingWake.Clear();
			suspendWake = 0;
			buildingAsset = 0;
			inFrame = false;
			QuitRequested = false;
			SceneName = null;
			SceneIndex = -1;
			Resources.Forget();
			PlayerPrefs.Forget();
			Time.Reset();
			Input.Reset();
			Physics.ResetState();
			Random.Reseed();
		}
	}
}
