// Stand-in for the UnityEngine engine (not available here): Components, Behaviours and the
// MonoBehaviour life cycle (Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable,
// OnDestroy), coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go != null ? go.name : base.name; } set { if (go != null) go.name = value; else base.name = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return transform.FindInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return transform.FindInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return transform.AllInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return transform.AllInChildren<T>(includeInactive); }
		/// <summary>
		/// This stub looks through inactive objects too; Unity's GetComponentInParent without
		/// includeInactive returns only components on active objects.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}
		/// <summary>
		/// Inactive parents are included here; Unity's GetComponentsInParent skips them unless
		/// includeInactive is true.
		/// </summary>
		public T[] GetComponentsInParent<T>()
		{
			List<T> list = new List<T>();
			for (Transform t = transform; t != null; t = t.parent) list.AddRange(t.gameObject.GetComponents<T>());
			return list.ToArray();
		}
		/// <summary>
		/// Any string is just compared here; Unity reports an error for a tag that is not defined.
		/// </summary>
		public bool CompareTag(string t) { return go.tag == t; }

		// A script destroyed on its own is disabled first; one destroyed with its object was
		// disabled by the object. OnDestroy runs for scripts that woke.
		internal override void DestroyNow()
		{
			if (destroyed) return;
			if (this is MonoBehaviour mb)
			{
				if (!go.destroying && mb.enabled && mb.awoken && go.activeInHierarchy) mb.CallDisable();
				mb.StopAllCoroutines();
				if (mb.awoken) mb.CallDestroy();
			}
			go.components.Remove(this);
			destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (go == null || !go.activeInHierarchy || EngineHost.suspendWake > 0) return;
				if (value) CallEnable(); else CallDisable();
			}
		}
		public bool isActiveAndEnabled { get { return _enabled && go != null && go.activeInHierarchy; } }
		internal virtual void CallEnable() { }
		internal virtual void CallDisable() { }
	}

	public sealed class Coroutine
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal readonly MonoBehaviour owner;
		internal object waiting;
		internal float waitUntil;
		// A frame wait (yield null and the like) resumes in the coroutine pass of this frame.
		internal int resumeFrame;
		internal bool done;
		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }
	}

	public class YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}
	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return !predicate(); } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal readonly List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>>();

		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> messages = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

		// The most derived method of that name (with at most one parameter), looked up once per type.
		static MethodInfo Message(Type type, string method)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, method);
			if (messages.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(AnyInstance | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1 && !x.IsGenericMethod);
			return messages[key] = found;
		}

		// Calls a message method (Awake, Start, Update...) by name, as the engine does.
		internal bool CallByName(string method, object arg = null)
		{
			MethodInfo m = Message(GetType(), method);
			if (m == null) return false;
			object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
			object result;
			try { result = m.Invoke(this, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return true; }
			if (result is IEnumerator routine) StartCoroutine(routine);
			return true;
		}

		// An animation event: the method gets the event's string, or its type's default value.
		internal void CallEvent(string method, string stringParameter)
		{
			MethodInfo m = Message(GetType(), method);
			if (m == null) return;
			ParameterInfo[] ps = m.GetParameters();
			object arg = ps.Length == 0 ? null : ps[0].ParameterType == typeof(string) ? stringParameter : ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null;
			CallByName(method, arg);
		}

		internal void CallAwake() { if (awoken) return; awoken = true; CallByName("Awake"); }
		internal override void CallEnable() { if (awoken) CallByName("OnEnable"); }
		internal override void CallDisable() { CallByName("OnDisable"); }
		internal void CallDestroy() { CallByName("OnDestroy"); }

		// As in the engine, a coroutine cannot start on an inactive object.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(this, routine);
			coroutines.Add(c);
			EngineHost.Step(c);
			return c;
		}
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = GetType().GetMethods(AnyInstance).First(x => x.Name == methodName && x.GetParameters().Length == 1);
			return StartCoroutine((IEnumerator)m.Invoke(this, new[] { value }));
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null) { routine.done = true; coroutines.Remove(routine); } }
		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in coroutines.Where(c => c.stack.Contains(routine)).ToArray()) StopCoroutine(c);
		}
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in coroutines.Where(c => c.stack.Last().GetType().Name.Contains("<" + methodName + ">")).ToArray()) StopCoroutine(c);
		}
		public void StopAllCoroutines() { foreach (Coroutine c in coroutines.ToArray()) StopCoroutine(c); }

		public void Invoke(string methodName, float time) { invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time)); }
		public void CancelInvoke() { invokes.Clear(); }
		public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.Key == methodName); }
	}
}
