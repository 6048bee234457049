// Stand-in for UnityEngine.Resources, own code. A path gives the prefab that the host registered
// (EngineLoop.RegisterPrefab), else a blank placeholder asset of the asked type named after the path.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>();

		/// <summary>
		/// Without a type the asked kind is read from the top folder: Controllers/ holds animator
		/// controllers, GUI/ textures, Sound/ and Audio/ clips; anything else is a GameObject.
		/// </summary>
		public static Object Load(string path)
		{
			GameObject prefab = EngineLoop.LoadPrefab(path);
			if (prefab != null) return prefab;
			string top = path.IndexOf('/') > 0 ? path.Substring(0, path.IndexOf('/')).ToLowerInvariant() : "";
			Type type = typeof(GameObject);
			if (top == "controllers") type = typeof(RuntimeAnimatorController);
			else if (top == "gui") type = typeof(Texture2D);
			else if (top == "sound" || top == "sounds" || top == "audio") type = typeof(AudioClip);
			return Placeholder(path, type);
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (systemTypeInstance == null) return Load(path);
			GameObject prefab = EngineLoop.LoadPrefab(path);
			if (prefab != null)
			{
				if (systemTypeInstance.IsInstanceOfType(prefab)) return prefab;
				if (typeof(Component).IsAssignableFrom(systemTypeInstance)) return prefab.GetComponent(systemTypeInstance);
			}
			return Placeholder(path, systemTypeInstance);
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		static Object Placeholder(string path, Type type)
		{
			string key = type.FullName + "|" + path;
			Object o;
			if (placeholders.TryGetValue(key, out o) && o != null) return o;
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				GameObject go;
				EngineLoop.BeginAsset();
				try
				{
					go = new GameObject(name);
					if (typeof(Component).IsAssignableFrom(type) && type != typeof(Transform)) go.AddComponent(type);
				}
				finally { EngineLoop.EndAsset(); }
				o = typeof(Component).IsAssignableFrom(type) ? (Object)go.GetComponent(type) : go;
			}
			else
			{
				Type concrete = type;
				if (concrete.IsAbstract && type == typeof(Texture)) concrete = typeof(Texture2D);
				if (concrete.IsAbstract) return null;
				o = (Object)Activator.CreateInstance(concrete, true);
				o.name = name;
			}
			placeholders[key] = o;
			return o;
		}

		public static void UnloadAsset(Object assetToUnload) { }

		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.done = true;
			return op;
		}

		internal static void Forget() { placeholders.Clear(); }
	}
}
