// Stand-in for the UnityEngine engine (not available here): the engine's frame loop. The start
// (Player) and the tests drive it with RunFrame; it calls the scripts as the engine would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class EngineHost
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<KeyValuePair<Object, float>> timedDestroy = new List<KeyValuePair<Object, float>>();

		// Seconds that one frame lasts.
		public static float frameTime = 1f / 30f;

		internal static void Register(GameObject go) { objects.Add(go); }
		internal static void Unregister(GameObject go) { objects.Remove(go); }
		internal static void QueueDestroy(Object o) { destroyQueue.Add(o); }
		internal static void QueueDestroyAt(Object o, float t) { timedDestroy.Add(new KeyValuePair<Object, float>(o, t)); }

		public static IEnumerable<GameObject> AllObjects() { return objects.Where(o => !o.destroyed && !o.isAsset).ToList(); }
		public static IEnumerable<GameObject> RootObjects() { return AllObjects().Where(o => o.transform.parent == null); }

		// Finds an active object by name, or by a path "/Root/Child" from a root object.
		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (GameObject root in RootObjects().Where(r => r.name == parts[0] && r.activeInHierarchy))
				{
					Transform t = parts.Length > 1 ? root.transform.Find(parts[1]) : root.transform;
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			return AllObjects().FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		// A component added to an active object wakes at once, as in the engine.
		internal static void ComponentAdded(Component c)
		{
			if (c is MonoBehaviour mb && c.gameObject.activeInHierarchy)
			{
				mb.CallAwake();
				if (mb.enabled && !mb.destroyed) mb.CallEnable();
			}
		}

		// Advances a coroutine until it next waits. Returns when it is done or waiting.
		internal static void Step(Coroutine c)
		{
			while (!c.done)
			{
				if (c.waiting is Coroutine inner && !inner.done) return;
				if (c.waiting is IEnumerator custom && custom.MoveNext()) return;
				if (c.waiting is WaitForSeconds && Time.time < c.waitUntil) return;
				c.waiting = null;
				if (c.stack.Count == 0) { c.done = true; c.owner.coroutines.Remove(c); return; }
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); c.done = true; c.owner.coroutines.Remove(c); return; }
				if (!more) { c.stack.Pop(); continue; }
				object y = top.Current;
				if (y is CustomYieldInstruction cy) { c.waiting = cy; if (cy.keepWaiting) return; c.waiting = null; continue; }
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				if (y is Coroutine co) { c.waiting = co; if (!co.done) return; continue; }
				if (y is WaitForSeconds w) { c.waiting = w; c.waitUntil = Time.time + w.seconds; return; }
				return; // null, a frame wait or anything else: resume next frame
			}
		}

		static IEnumerable<MonoBehaviour> LiveBehaviours()
		{
			return objects.ToArray().Where(o => !o.destroyed && o.activeInHierarchy)
				.SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray())
				.Where(b => !b.destroyed && b.enabled);
		}

		// Runs one frame: Start for new scripts, FixedUpdate, Update, coroutines and Invoke,
		// LateUpdate, then the destroys that were asked for.
		public static void RunFrame()
		{
			Time.Advance(frameTime);
			foreach (MonoBehaviour b in LiveBehaviours())
				if (!b.started && !b.destroyed) { b.started = true; b.CallByName("Start"); }
			foreach (MonoBehaviour b in LiveBehaviours()) if (!b.destroyed) b.CallByName("FixedUpdate");
			foreach (MonoBehaviour b in LiveBehaviours()) if (!b.destroyed) b.CallByName("Update");
			foreach (GameObject o in objects.ToArray().Where(o => !o.destroyed && o.activeInHierarchy))
				foreach (NavMeshAgent agent in o.GetComponents<NavMeshAgent>()) if (agent.enabled) agent.Walk(Time.deltaTime);
			foreach (MonoBehaviour b in objects.ToArray().Where(o => !o.destroyed).SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray()))
			{
				foreach (Coroutine c in b.coroutines.ToArray()) if (!c.done && b.isActiveAndEnabled) Step(c);
				foreach (var inv in b.invokes.Where(i => i.Value <= Time.time).ToArray())
				{
					if (b.destroyed || !b.invokes.Remove(inv)) continue;
					if (b.repeatRates.TryGetValue(inv.Key, out float rate)) b.invokes.Add(new KeyValuePair<string, float>(inv.Key, Time.time + rate));
					b.CallByName(inv.Key);
				}
			}
			foreach (MonoBehaviour b in LiveBehaviours()) if (!b.destroyed) b.CallByName("LateUpdate");
			Input.EndFrame();
			foreach (var td in timedDestroy.Where(t => t.Value <= Time.time).ToArray()) { timedDestroy.Remove(td); destroyQueue.Add(td.Key); }
			foreach (Object o in destroyQueue.ToArray()) o.DestroyNow();
			destroyQueue.Clear();
			Time.frameCount++;
		}

		public static void RunFrames(int n) { for (int i = 0; i < n; i++) RunFrame(); }

		// Runs frames until the condition holds or the frames run out; tells whether it held.
		public static bool RunUntil(Func<bool> condition, int maxFrames)
		{
			for (int i = 0; i < maxFrames; i++) { if (condition()) return true; RunFrame(); }
			return condition();
		}

		// Destroys every object (for a new session of the tests).
		public static void Reset()
		{
			foreach (GameObject o in objects.ToArray()) o.DestroyNow();
			objects.Clear();
			destroyQueue.Clear();
			timedDestroy.Clear();
		}
	}
}
