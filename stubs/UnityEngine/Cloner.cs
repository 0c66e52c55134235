// Stand-in for the UnityEngine engine (not available here): Instantiate. As the engine does, it
// copies an object, its children and their components with their serialized field values (the
// public fields of the game's scripts, all the state of the engine's own components); a
// reference to an object inside the copied tree points to its copy, other references stay. Fields
// that the engine does not serialize keep the values the new component starts with.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Assembly engine = typeof(Object).Assembly;

		internal static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject ?? (original as Component)?.gameObject;
			Vector3 p = go != null ? go.transform.position : Vector3.zero;
			Quaternion r = go != null ? go.transform.rotation : Quaternion.identity;
			return Instantiate(original, p, r);
		}

		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
			{
				Object copy = original is Material m ? new Material(m) : (Object)CopyPlain(original, new Dictionary<object, object>());
				copy.name = original.name + "(Clone)";
				return copy;
			}

			// Objects first, then components, so every reference in the tree has its copy.
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject root = CopyObjects(source, null, map);
			root.name = source.name + "(Clone)";
			foreach (var pair in map.ToArray())
				if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
			root.transform.localPosition = position;
			root.transform.localRotation = rotation;

			// Then the copies wake, as a scene object added to the scene does.
			if (EngineHost.suspendWake == 0 && root.activeInHierarchy) EngineHost.Wake(root);
			return (Object)map[original];
		}

		static GameObject CopyObjects(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name, source.transform.GetType(), true);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.SetActiveQuiet(source.activeSelf);
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (parent != null) { copy.transform.parentQuiet = parent; }
			foreach (Component c in source.components.Skip(1))
			{
				if (c.destroyed) continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.go = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children)
				CopyObjects(child.gameObject, copy.transform, map);
			return copy;
		}

		// The engine's own state that belongs to one object and is not copied.
		static readonly HashSet<string> engineOwn = new HashSet<string> { "go", "destroyed", "children", "_parent", "awoken", "started", "coroutines", "invokes" };

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					if (f.IsInitOnly || f.IsLiteral || engineOwn.Contains(f.Name)) continue;
					if (t.Assembly != engine && !Serialized(f)) continue;
					if (TryCopy(f.GetValue(from), f.FieldType, map, out object v)) f.SetValue(to, v);
				}
		}

		static bool Serialized(FieldInfo f)
		{
			return f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute), false);
		}

		static bool SerializableType(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.Assembly == engine && (t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false))) return true;
			// Otherwise the game's own [Serializable] classes and structs (the framework's, such as
			// dictionaries, are not serialized by the engine).
			return t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(t) && !t.IsGenericType;
		}

		static bool TryCopy(object value, Type declared, Dictionary<object, object> map, out object result)
		{
			result = null;
			Type elem = declared.IsArray ? declared.GetElementType() : declared.IsGenericType && declared.GetGenericTypeDefinition() == typeof(List<>) ? declared.GetGenericArguments()[0] : null;
			if (elem != null)
			{
				if (!SerializableType(elem) || elem.IsArray) return false;
				if (value == null) return true;
				IList src = (IList)value;
				IList dst = declared.IsArray ? Array.CreateInstance(elem, src.Count) : (IList)Activator.CreateInstance(declared);
				for (int i = 0; i < src.Count; i++)
				{
					TryCopy(src[i], elem, map, out object v);
					if (declared.IsArray) dst[i] = v; else dst.Add(v);
				}
				result = dst;
				return true;
			}
			if (value is Events.UnityEventBase e)
			{
				// The persistent calls go with the copy; a call on a component inside the copied
				// tree calls that component's copy.
				Events.UnityEventBase ce = (Events.UnityEventBase)Activator.CreateInstance(value.GetType());
				foreach (Delegate d in e.persistent)
					ce.persistent.Add(d.Target == null ? d : Delegate.CreateDelegate(d.GetType(), Retarget(d.Target, map), d.Method));
				if (e is Events.UnityEvent ev) ev.CopyTo((Events.UnityEvent)ce, map);
				result = ce;
				return true;
			}
			if (!SerializableType(declared)) return false;
			if (value == null) return true;
			if (value is Object o) { result = map.TryGetValue(o, out object c) ? c : o; return true; }
			if (declared.IsValueType || value is string) { result = value; return true; }
			result = CopyPlain(value, map);
			return true;
		}

		// The object a persistent call calls: the copy of a component in the copied tree, or, for a
		// call with its arguments (a lambda), a copy of them that names the copies.
		static object Retarget(object target, Dictionary<object, object> map)
		{
			if (map.TryGetValue(target, out object mapped)) return mapped;
			if (!target.GetType().IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute), false)) return target;
			object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(target.GetType());
			foreach (FieldInfo f in target.GetType().GetFields(Fields))
				f.SetValue(copy, f.GetValue(target) == null ? null : Retarget(f.GetValue(target), map));
			return copy;
		}

		// A serializable plain class (or an engine asset) copied field by field.
		static object CopyPlain(object value, Dictionary<object, object> map)
		{
			Type type = value.GetType();
			object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Fields))
					if (!f.IsLiteral) f.SetValue(copy, TryCopy(f.GetValue(value), f.FieldType, map, out object v) ? v : f.GetValue(value));
			return copy;
		}
	}
}
