// Stand-in for the UnityEngine engine (not available here): UnityEvent and UnityAction. The
// listeners added from code run in the order they were added, after the persistent calls (the
// calls a scene or prefab holds, which a copy made by Instantiate keeps, pointed at the copy).
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase
	{
		internal readonly List<System.Delegate> persistent = new List<System.Delegate>();
	}

	public class UnityEvent : UnityEventBase
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke()
		{
			foreach (UnityAction a in persistent.ToArray()) a();
			foreach (UnityAction a in listeners.ToArray()) a();
		}

		// Instantiate: the calls to objects (the scene file's persistent calls) go with the copy,
		// those to an object of the copied tree turned to its copy; other listeners stay behind.
		internal void CopyTo(UnityEvent copy, Dictionary<object, object> map)
		{
			foreach (UnityAction a in listeners)
				if (a.Target is Object o)
					copy.listeners.Add(map.TryGetValue(o, out object c) ? (UnityAction)System.Delegate.CreateDelegate(typeof(UnityAction), c, a.Method) : a);
		}
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> a in persistent.ToArray()) a(arg0);
			foreach (UnityAction<T0> a in listeners.ToArray()) a(arg0);
		}
	}

}

namespace UnityEditor.Events
{
	using UnityEngine.Events;

	// As the editor's UnityEventTools: a call the scene data holds, on a method of a component.
	public static class UnityEventTools
	{
		public static void AddPersistentListener(UnityEvent e, UnityAction call) { e.persistent.Add(call); }
		public static void AddPersistentListener<T0>(UnityEvent<T0> e, UnityAction<T0> call) { e.persistent.Add(call); }
	}
}
