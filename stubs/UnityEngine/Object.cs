// Stand-in for the Unity engine: UnityEngine.Object, with Unity's "destroyed compares == null",
// Instantiate (a deep copy whose inner references point into the copy), Destroy and the finders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name = "";

		public virtual string name { get { return _name; } set { _name = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !(o == null); }

		public override bool Equals(object other) { return ReferenceEquals(this, other); }

		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		/// <summary>
		/// Gives the bare name here, while Unity's Object.ToString adds the type in brackets after
		/// the name, as "Cube (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name; }

		/// <summary>
		/// Empty body: there is no scene loading here for the object to survive, so nothing is kept
		/// or moved as Unity does.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }

		public static void Destroy(Object obj)
		{
			if (obj != null) EngineHost.destroyQueue.Add(obj);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			T[] all = FindObjectsOfType<T>();
			return all.Length > 0 ? all[0] : null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in EngineHost.objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				if (go is T) found.Add(go as T);
				foreach (Component c in go.components)
					if (c is T) found.Add(c as T);
			}
			return found.ToArray();
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return Instantiate(original, null);
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			GameObject source = original is Component ? (original as Component).gameObject : original as GameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<KeyValuePair<Component, Component>> copies = new List<KeyValuePair<Component, Component>>();
			EngineHost.deferDepth++;
			GameObject copy;
			try
			{
				copy = CloneTree(source, parent, map, copies);
				copy.name = source.name + "(Clone)";
				foreach (KeyValuePair<Component, Component> pair in copies) CopyFields(pair.Key, pair.Value, map);
			}
			finally
			{
				EngineHost.deferDepth--;
			}
			EngineHost.FlushDeferred();
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> copies)
		{
			GameObject go = new GameObject(src.name, src.activeSelf);
			go.tag = src.tag;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.SetParent(parent, false);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localScale = src.transform.localScale;
			go.transform.localEulerAngles = src.transform.localEulerAngles;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component nc = go.AddComponent(c.GetType());
				map[c] = nc;
				copies.Add(new KeyValuePair<Component, Component>(c, nc));
			}
			foreach (Transform child in src.transform.children.ToArray())
				CloneTree(child.gameObject, go.transform, map, copies);
			return go;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			bool engineType = src.GetType().Namespace != null && src.GetType().Namespace.StartsWith("UnityEngine");
			// The walk stops before Behaviour, so the enabled flag is not copied and every clone
			// starts enabled, while Unity's Instantiate keeps a disabled component disabled.
			for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Backing fields of auto-properties count as serialized here, while Unity's
					// serializer skips them unless marked with [field: SerializeField].
					bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), false) || f.Name.Contains("k__BackingField");
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || !(engineType || serialized)) continue;
					f.SetValue(dst, Remap(f.GetValue(src), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!ReferenceEquals(o, null)) return map.TryGetValue(o, out Object m) ? m : o;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList && value.GetType().IsGenericType)
			{
				IList list = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value) list.Add(Remap(item, map));
				return list;
			}
			return value;
		}
	}
}
