// Part of the UnityEngine stand-in (own code): Object.Instantiate's deep copy of a GameObject with
// its children and components. The game's scripts are copied as the engine serializes them
// (public or [SerializeField] fields, not [NonSerialized]; arrays, List<> and [Serializable]
// classes copied anew; other containers left as the new script's constructor made them). The
// stand-ins' own components copy all their fields. References to objects inside the copied
// hierarchy point at the copy's counterparts; other references are kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class CoreClone
	{
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		const int MaxDepth = 7;

		internal static Object Instantiate(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			Component srcComp = original as Component;
			GameObject srcGo = srcComp != null ? srcComp.owner : original as GameObject;
			if (srcGo == null)
			{
				Object copy = original.ShallowCopy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<Component> sources = new List<Component>();
			GameObject clone;
			EngineLoop.SuspendWake();
			try
			{
				clone = CloneTree(srcGo.transformComponent, null, map, sources);
				clone.name = srcGo.name + "(Clone)";
				Transform t = clone.transformComponent;
				if (place)
				{
					t.localPos = position;
					t.localRot = rotation;
				}
				else if (srcGo.transformComponent.parentTransform != null)
				{
					t.localPos = srcGo.transformComponent.position;
					t.localRot = srcGo.transformComponent.rotation;
				}
				foreach (Component src in sources) CopyFields(src, (Component)map[src], map);
			}
			finally
			{
				EngineLoop.ResumeWake();
			}
			return srcComp != null ? map[srcComp] : clone;
		}

		static GameObject CloneTree(Transform src, Transform parent, Dictionary<Object, Object> map, List<Component> sources)
		{
			GameObject from = src.owner;
			GameObject go = new GameObject(from.name);
			go.tag = from.tag;
			go.layer = from.layer;
			go.activeSelfFlag = from.activeSelfFlag;
			Transform t = go.transformComponent;
			t.localPos = src.localPos;
			t.localRot = src.localRot;
			t.localScl = src.localScl;
			if (parent != null)
			{
				t.parentTransform = parent;
				parent.children.Add(t);
			}
			map[from] = go;
			map[src] = t;
			foreach (Component c in from.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.owner = go;
				if (c is Behaviour) ((Behaviour)copy).enabledFlag = ((Behaviour)c).enabledFlag;
				go.components.Add(copy);
				map[c] = copy;
				sources.Add(c);
			}
			foreach (Transform child in src.children)
			{
				if (!child.destroyed) CloneTree(child, t, map, sources);
			}
			foreach (Component c in go.components)
			{
				if (!(c is Transform)) EngineLoop.ComponentAdded(c);
			}
			return go;
		}

		static bool IsCore(Type t)
		{
			return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform);
		}

		/// <summary>The stand-ins (engine, NGUI, plug-ins) live in this assembly; the game's scripts do not.</summary>
		static bool IsStandIn(Type t)
		{
			return t.Assembly == typeof(Object).Assembly;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != null && !IsCore(t); t = t.BaseType) CopyDeclaredFields(t, src, dst, map, 0);
		}

		static void CopyDeclaredFields(Type t, object src, object dst, Dictionary<Object, Object> map, int depth)
		{
			bool strict = !IsStandIn(t);
			foreach (FieldInfo f in t.GetFields(Declared))
			{
				if (f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
				if (strict)
				{
					if (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
					if (!Serializable(f.FieldType)) continue;
				}
				object value;
				if (TryCopy(f.GetValue(src), strict, map, depth, out value)) f.SetValue(dst, value);
			}
		}

		static bool IsList(Type t)
		{
			return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
		}

		static bool CopyableClass(Type t)
		{
			if (!t.IsClass || t.IsAbstract || typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t)) return false;
			if (typeof(IEnumerable).IsAssignableFrom(t) || t.Assembly == typeof(object).Assembly) return false;
			if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
			return t.IsDefined(typeof(SerializableAttribute), false);
		}

		/// <summary>Whether the engine would serialize a field of this type.</summary>
		static bool Serializable(Type t)
		{
			if (t.IsArray || IsList(t))
			{
				if (t.IsArray && t.GetArrayRank() != 1) return false;
				Type e = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
				if (e.IsArray || IsList(e)) return false;
				return Serializable(e);
			}
			// Every struct passes here, so custom structs without [Serializable] are copied too,
			// whereas Unity's serializer leaves such fields at their default in the clone.
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType) return true;
			if (typeof(Object).IsAssignableFrom(t)) return true;
			return CopyableClass(t);
		}

		static bool TryCopy(object v, bool strict, Dictionary<Object, Object> map, int depth, out object result)
		{
			result = v;
			// A null field of a [Serializable] class type stays null in the copy, whereas Unity's
			// serializer gives the clone a fresh default instance there.
			if (v == null) return true;
			Object o = v as Object;
			if (o != null)
			{
				Object mapped;
				if (map.TryGetValue(o, out mapped)) result = mapped;
				return true;
			}
			Type vt = v.GetType();
			if (vt.IsValueType || v is string) return true;
			if (depth >= MaxDepth) return !strict;
			Array arr = v as Array;
			if (arr != null)
			{
				if (arr.Rank != 1) return !strict;
				Type e = vt.GetElementType();
				Array copy = Array.CreateInstance(e, arr.Length);
				for (int i = 0; i < arr.Length; i++)
				{
					object item;
					if (TryCopy(arr.GetValue(i), strict, map, depth + 1, out item)) copy.SetValue(item, i);
				}
				result = copy;
				return true;
			}
			if (IsList(vt))
			{
				IList copy = (IList)Activator.CreateInstance(vt);
				foreach (object x in (IList)v)
				{
					object item;
					copy.Add(TryCopy(x, strict, map, depth + 1, out item) ? item : null);
				}
				result = copy;
				return true;
			}
			if (!strict && vt.IsGenericType && v is IDictionary)
			{
				IDictionary copy = (IDictionary)Activator.CreateInstance(vt);
				foreach (DictionaryEntry de in (IDictionary)v)
				{
					object item;
					copy[de.Key] = TryCopy(de.Value, strict, map, depth + 1, out item) ? item : de.Value;
				}
				result = copy;
				return true;
			}
			// The copy keeps the value's runtime class, whereas Unity's serializer stores such a
			// field as its declared type, so a derived instance would come back as the base class.
			if (CopyableClass(vt))
			{
				object copy = vt.GetConstructor(Declared & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null
					? Activator.CreateInstance(vt, true)
					: RuntimeHelpers.GetUninitializedObject(vt);
				for (Type t = vt; t != null && t != typeof(object); t = t.BaseType) CopyDeclaredFields(t, v, copy, map, depth + 1);
				result = copy;
				return true;
			}
			return !strict;
		}
	}
}
