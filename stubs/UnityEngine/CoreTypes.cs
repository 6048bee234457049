// Part of the UnityEngine stand-in (own code): finding script types and methods by name, as the
// engine does for AddComponent("Name"), GetComponent("Name"), SendMessage and lifecycle methods.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class CoreTypes
	{
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static readonly Dictionary<string, Type> typesByName = new Dictionary<string, Type>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>A component class by its short name (global namespace first, then UnityEngine).</summary>
		internal static Type Find(string name)
		{
			Type found;
			if (typesByName.TryGetValue(name, out found)) return found;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = a.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type t in types)
				{
					if (t == null || t.Name != name || !typeof(Component).IsAssignableFrom(t)) continue;
					if (found == null || t.Namespace == null) found = t;
				}
			}
			typesByName[name] = found;
			return found;
		}

		/// <summary>The most derived method of that name taking no argument or one (any access).</summary>
		internal static MethodInfo FindMessageMethod(Type type, string name)
		{
			string key = type.FullName + "|" + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(Declared))
				{
					if (m.Name != name || m.IsGenericMethodDefinition || m.GetParameters().Length > 1) continue;
					if (found == null || m.GetParameters().Length == 0) found = m;
				}
				if (found != null) break;
			}
			methods[key] = found;
			return found;
		}

		/// <summary>A lifecycle method (Awake, Update, ...) with exactly the given parameters.</summary>
		internal static MethodInfo FindLifecycle(Type type, string name, Type[] parameters)
		{
			string key = type.FullName + "|" + name + "|" + parameters.Length;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(name, Declared, null, parameters, null);
				if (m != null && !m.IsGenericMethodDefinition) found = m;
			}
			methods[key] = found;
			return found;
		}

		/// <summary>A list as an array typed after the asked type (so `as T[]` works on it).</summary>
		internal static Component[] ToArray(List<Component> list, Type type)
		{
			if (!typeof(Component).IsAssignableFrom(type)) type = typeof(Component);
			Array arr = Array.CreateInstance(type, list.Count);
			for (int i = 0; i < list.Count; i++) arr.SetValue(list[i], i);
			return (Component[])arr;
		}
	}
}
