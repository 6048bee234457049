// Stand-in for UnityEngine.GameObject (components, tag, layer, active state, finding, messages), own code.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1,
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal Transform transformComponent;
		internal bool activeSelfFlag = true;
		internal bool isAsset;
		internal bool keepOnLoad;
		string tagName = "Untagged";

		/// <summary>
		/// Any int is stored as the layer with no check, whereas Unity accepts only layers 0 to 31
		/// and logs an error for a value outside that range.
		/// </summary>
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			objectName = name;
			transformComponent = new Transform();
			transformComponent.owner = this;
			components.Add(transformComponent);
			EngineLoop.Register(this);
		}

		public Transform transform { get { return transformComponent; } }

		public GameObject gameObject { get { return this; } }

		public string tag
		{
			get { return tagName; }
			// Any string is taken as the tag here, and null becomes "Untagged", while Unity throws
			// when the tag is not defined in the project's tag list.
			set { tagName = value ?? "Untagged"; }
		}

		public bool CompareTag(string tag) { return tagName == tag; }

		// ---- active state ----

		public bool activeSelf { get { return activeSelfFlag; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transformComponent; t != null; t = t.parentTransform)
				{
					if (!t.owner.activeSelfFlag) return false;
				}
				return true;
			}
		}

		/// <summary>Unity 4's old flag: reads as activeInHierarchy, writes as SetActive.</summary>
		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			activeSelfFlag = value;
			EngineLoop.RefreshTree(transformComponent);
		}

		public void SetActiveRecursively(bool state)
		{
			SetFlagRecursively(transformComponent, state);
			EngineLoop.RefreshTree(transformComponent);
		}

		static void SetFlagRecursively(Transform t, bool state)
		{
			t.owner.activeSelfFlag = state;
			foreach (Transform c in t.children) SetFlagRecursively(c, state);
		}

		// ---- components ----

		public Component AddComponent(Type componentType)
		{
			if (componentType == null) return null;
			foreach (object a in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				RequireComponent r = (RequireComponent)a;
				foreach (Type need in new Type[] { r.m_Type0, r.m_Type1, r.m_Type2 })
				{
					if (need != null && need != componentType && GetComponent(need) == null) AddComponent(need);
				}
			}
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.owner = this;
			components.Add(c);
			EngineLoop.ComponentAdded(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(string className)
		{
			Type t = CoreTypes.Find(className);
			if (t == null)
			{
				Debug.LogError("AddComponent: no script named " + className);
				return null;
			}
			return AddComponent(t);
		}

		internal static bool Matches(Component c, Type type)
		{
			return !c.destroyed && type.IsInstanceOfType(c);
		}

		internal static bool Matches(Component c, string typeName)
		{
			if (c.destroyed) return false;
			for (Type t = c.GetType(); t != null; t = t.BaseType)
			{
				if (t.Name == typeName) return true;
			}
			return false;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (Matches(c, type)) return c;
			}
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
			{
				if (Matches(c, type)) return c;
			}
			return null;
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> list = new List<Component>();
			foreach (Component c in components)
			{
				if (Matches(c, type)) list.Add(c);
			}
			return CoreTypes.ToArray(list, type);
		}

		public T[] GetComponents<T>() where T : Component
		{
			return (T[])GetComponents(typeof(T));
		}

		public Component GetComponentInChildren(Type type)
		{
			return FindInChildren(transformComponent, type);
		}

		static Component FindInChildren(Transform t, Type type)
		{
			if (!t.owner.activeInHierarchy) return null;
			Component c = t.owner.GetComponent(type);
			if (c != null) return c;
			foreach (Transform child in t.children)
			{
				c = FindInChildren(child, type);
				if (c != null) return c;
			}
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return (T)GetComponentInChildren(typeof(T));
		}

		public Component[] GetComponentsInChildren(Type type)
		{
			return GetComponentsInChildren(type, false);
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> list = new List<Component>();
			CollectInChildren(transformComponent, type, includeInactive, list);
			return CoreTypes.ToArray(list, type);
		}

		static void CollectInChildren(Transform t, Type type, bool includeInactive, List<Component> list)
		{
			if (!includeInactive && !t.owner.activeInHierarchy) return;
			foreach (Component c in t.owner.components)
			{
				if (Matches(c, type)) list.Add(c);
			}
			foreach (Transform child in t.children) CollectInChildren(child, type, includeInactive, list);
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return (T[])GetComponentsInChildren(typeof(T), false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			return (T[])GetComponentsInChildren(typeof(T), includeInactive);
		}

		// ---- shortcuts to common components ----

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		// ---- finding ----

		/// <summary>An active object by name, or by path "a/b/c" ("/a/b" from a root).</summary>
		public static GameObject Find(string name)
		{
			if (name == null) return null;
			if (name.IndexOf('/') >= 0)
			{
				bool fromRoot = name.StartsWith("/");
				string[] parts = name.Trim('/').Split('/');
				foreach (GameObject go in EngineLoop.SceneObjects())
				{
					if (go.name != parts[0] || !go.activeInHierarchy) continue;
					if (fromRoot && go.transformComponent.parentTransform != null) continue;
					Transform t = go.transformComponent;
					for (int i = 1; i < parts.Length && t != null; i++) t = t.Find(parts[i]);
					if (t != null && t.owner.activeInHierarchy) return t.owner;
				}
				return null;
			}
			foreach (GameObject go in EngineLoop.SceneObjects())
			{
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag that is not defined just finds nothing here, as it also does in
			// FindGameObjectsWithTag, whereas Unity throws for a tag not defined in the project.
			foreach (GameObject go in EngineLoop.SceneObjects())
			{
				if (go.tagName == tag && go.activeInHierarchy) return go;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in EngineLoop.SceneObjects())
			{
				if (go.tagName == tag && go.activeInHierarchy) list.Add(go);
			}
			return list.ToArray();
		}

		// ---- messages ----

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool got = Deliver(methodName, value);
			if (!got && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			List<GameObject> targets = new List<GameObject>();
			CollectTree(transformComponent, targets);
			bool got = false;
			foreach (GameObject go in targets) got |= go.Deliver(methodName, parameter);
			if (!got && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		static void CollectTree(Transform t, List<GameObject> list)
		{
			list.Add(t.owner);
			foreach (Transform c in t.children) CollectTree(c, list);
		}

		public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, object value) { SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }

		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			bool got = false;
			for (Transform t = transformComponent; t != null; t = t.parentTransform) got |= t.owner.Deliver(methodName, value);
			if (!got && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessageUpwards " + methodName + " has no receiver!");
		}

		/// <summary>Calls the named method on each script of this object (disabled ones too); not on inactive objects.</summary>
		internal bool Deliver(string methodName, object value)
		{
			if (destroyed || !activeInHierarchy) return false;
			bool got = false;
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed) continue;
				MethodInfo m = CoreTypes.FindMessageMethod(c.GetType(), methodName);
				if (m == null) continue;
				got = true;
				object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
				object result = EngineLoop.Call(mb, m, args);
				if (result is System.Collections.IEnumerator) mb.StartCoroutine((System.Collections.IEnumerator)result);
			}
			return got;
		}
	}
}
