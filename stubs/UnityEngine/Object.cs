// Stand-in for the UnityEngine engine (not available here): the base of every engine object.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name = "";

		public virtual string name { get { return _name; } set { _name = value; } }

		/// <summary>
		/// Runtime hash codes can repeat, so two live objects may share an ID here, while Unity's
		/// instance IDs are unique.
		/// </summary>
		public int GetInstanceID() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object other) { return other is Object o ? this == o : (other == null && this == null); }
		public override int GetHashCode() { return GetInstanceID(); }
		/// <summary>
		/// Uses the short type name, while Unity prints the full one, such as
		/// UnityEngine.GameObject.
		/// </summary>
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			if (t <= 0f) EngineHost.QueueDestroy(obj);
			else EngineHost.QueueDestroyAt(obj, Time.time + t);
		}
		public static void DestroyImmediate(Object obj) { if (obj != null) obj.DestroyNow(); }
		public static void DestroyObject(Object obj) { Destroy(obj); }

		// A copy of the object; for a GameObject or Component, of its whole tree (see Cloner).
		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Instantiate(original); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Cloner.Instantiate(original, position, rotation); }

		// Live objects in the loaded scenes (active ones only, as in the engine).
		public static Object FindObjectOfType(Type type) { return Found(type).FirstOrDefault(); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object[] FindObjectsOfType(Type type)
		{
			Object[] found = Found(type).ToArray();
			Array typed = Array.CreateInstance(type, found.Length);
			Array.Copy(found, typed, found.Length);
			return (Object[])typed;
		}
		public static T[] FindObjectsOfType<T>() where T : Object { return (T[])FindObjectsOfType(typeof(T)); }
		static IEnumerable<Object> Found(Type type)
		{
			foreach (GameObject go in EngineHost.AllObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) yield return go;
				foreach (Component c in go.components.ToArray())
					if (type.IsInstanceOfType(c) && !c.destroyed && (!(c is Behaviour b) || b.enabled)) yield return c;
			}
		}
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// A child object marks its root here, while Unity applies this only to root objects
			// and warns for a child.
			if (go != null) go.transform.root.gameObject.dontDestroyOnLoad = true;
		}

		internal virtual void DestroyNow() { destroyed = true; }
	}
}
