// Stand-in for the UnityEngine engine (not available here): the engine's frame loop. The start
// (Player) and the tests drive it with RunFrame; it calls the scripts as the engine would.
// What the start has in place of the engine's editor and devices: SceneManager.Register (the
// scenes), FillSerializedFields (scene data), Resources.AddPrefab (prefabs), Input.Press, Click,
// Scroll, Move and PointAt (keyboard and mouse for one frame), EventSystem.Click (a click on the
// UI), InputField.EndEdit (leaving a field), Application.quitRequested (the game asked to quit).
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
		// A name ending in "#n" is the n-th active object of that name (from 1), for the copies that
		// a screen makes of one template; in a path, the n-th such child of the path before it.
		public static GameObject Find(string name)
		{
			int hash = name.LastIndexOf('#');
			if (hash > 0 && int.TryParse(name.Substring(hash + 1), out int n))
			{
				string path = name.Substring(0, hash);
				int slash = path.LastIndexOf('/');
				GameObject parent = slash > 0 ? Find(path.Substring(0, slash)) : null;
				if (slash > 0 && parent == null) return null;
				string last = path.Substring(slash + 1);
				System.Collections.Generic.IEnumerable<GameObject> all = parent != null
					? parent.transform.Cast<Transform>().Select(t => t.gameObject) : AllObjects();
				return all.Where(o => o.name == last && o.activeInHierarchy).ElementAtOrDefault(n - 1);
			}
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

		// While above zero (a scene being built and filled), added components and activated
		// objects do not wake yet; Wake wakes them afterwards.
		internal static int suspendWake;

		// A component added to an active object wakes at once, as in the engine.
		internal static void ComponentAdded(Component c)
		{
			if (suspendWake > 0) return;
			if (c is MonoBehaviour mb && c.gameObject.activeInHierarchy)
			{
				mb.CallAwake();
				if (mb.enabled && !mb.destroyed) mb.CallEnable();
			}
		}

		// Awake, then OnEnable, for each script of the active objects under root that has not woken.
		internal static void Wake(GameObject root)
		{
			foreach (Transform t in root.transform.SelfAndDescendants(false).ToArray())
				foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToArray())
				{
					if (mb.awoken || mb.destroyed || !t.gameObject.activeInHierarchy) continue;
					mb.CallAwake();
					if (mb.enabled && !mb.destroyed) mb.CallEnable();
				}
		}

		// Stand-in for scene data: gives every null public field of the components under root the
		// value a scene file would: a field of a Component type of the game the component of that
		// type the loading scene holds (made by the start under the roots filled, or one on the way
		// up the tree, so it never recurses for ever; a scene file cannot point into another
		// scene, so objects kept from an earlier one are not taken), else a child object (named after
		// the field) holding a new one; a field of an engine Component type, or a GameObject field,
		// a child object; art (a sprite, texture, material, clip...) a blank placeholder; a string
		// ""; an array or list an empty one; a serializable class a new instance; a layer mask
		// that holds no layer every layer. A field hidden from the editor gets no object. The new children are filled too. Scripts of objects made
		// here wake when the fill is over (when a scene loads, with the rest of the scene).
		public static void FillSerializedFields(GameObject root)
		{
			Fill(new[] { root });
			if (suspendWake == 0 && root.activeInHierarchy) Wake(root);
		}

		static List<Component> sceneComponents;
		static readonly HashSet<(Component, string)> leftEmpty = new HashSet<(Component, string)>();

		// Stand-in for a reference the scene file leaves at None: the fill passes these fields by.
		public static void LeaveEmpty(Component c, params string[] fields)
		{
			foreach (string f in fields) leftEmpty.Add((c, f));
		}

		internal static void Fill(GameObject[] roots)
		{
			sceneComponents = roots.SelectMany(r => r.GetComponentsInChildren<Component>(true)).ToList();
			suspendWake++;
			try
			{
				Queue<Component> todo = new Queue<Component>(roots.SelectMany(r => r.GetComponentsInChildren<Component>(true)));
				while (todo.Count > 0)
				{
					Component c = todo.Dequeue();
					if (c.destroyed || c is Transform) continue;
					for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
						foreach (System.Reflection.FieldInfo f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly))
						{
							if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
							// A mask left at nothing is set to everything, as a picking mask in a scene is.
							if (f.FieldType == typeof(LayerMask) && ((LayerMask)f.GetValue(c)).value == 0) f.SetValue(c, (LayerMask)(-1));
							if (f.GetValue(c) != null || leftEmpty.Contains((c, f.Name))) continue;
							if (typeof(Object).IsAssignableFrom(f.FieldType) && f.IsDefined(typeof(HideInInspector), false)) continue;
							object v = SceneValue(c, f.Name, f.FieldType, todo, 0);
							if (v != null) f.SetValue(c, v);
						}
				}
			}
			finally { suspendWake--; sceneComponents = null; }
		}

		// A blank placeholder for a piece of art (sprite, texture, material, clip...).
		static Object Art(Type type, string field)
		{
			Object art;
			if (type == typeof(Sprite)) art = Sprite.Create(new Texture2D(1, 1) { name = field }, new Rect(0f, 0f, 1f, 1f), new Vector2(0.5f, 0.5f));
			else if (type == typeof(Texture) || type == typeof(Texture2D)) art = new Texture2D(1, 1);
			else if (type == typeof(RenderTexture)) art = new RenderTexture(1, 1, 16);
			else if (type == typeof(Material)) art = new Material((Shader)null);
			else if (!type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null) art = (Object)Activator.CreateInstance(type);
			else return null;
			art.name = field;
			return art;
		}

		static object SceneValue(Component owner, string field, Type type, Queue<Component> todo, int depth)
		{
			if (type == typeof(string)) return "";
			if (type.IsArray) return type.GetArrayRank() == 1 ? Array.CreateInstance(type.GetElementType(), 0) : null;
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
			if (type == typeof(GameObject))
			{
				GameObject g = new GameObject(field);
				g.transform.SetParent(owner.transform, false);
				return g;
			}
			// The engine's own components keep their art unset (as the editor makes them).
			if (typeof(Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type))
				return owner.GetType().Assembly != typeof(Object).Assembly ? Art(type, field) : null;
			if (typeof(Component).IsAssignableFrom(type))
			{
				if (type.Assembly != typeof(Object).Assembly)
				{
					Component existing = sceneComponents.FirstOrDefault(x => x.GetType() == type && !x.destroyed) ?? sceneComponents.FirstOrDefault(x => type.IsInstanceOfType(x) && !x.destroyed);
					for (Transform t = owner.transform; existing == null && t != null; t = t.parent) existing = t.gameObject.GetComponent(type);
					if (existing != null) return existing;
				}
				if (type.IsAbstract) return null;
				GameObject child = new GameObject(field);
				child.transform.SetParent(owner.transform, false);
				// A UI control as the editor makes it: with the image it shows.
				if (typeof(UI.Selectable).IsAssignableFrom(type)) child.AddComponent<UI.Image>();
				Component made = type == typeof(Transform) ? child.transform : child.AddComponent(type);
				if (made is UI.Selectable s) s.targetGraphic = child.GetComponent<UI.Image>();
				foreach (Component c in child.components) todo.Enqueue(c);
				return made;
			}
			if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly == owner.GetType().Assembly && !typeof(Delegate).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null && depth < 5)
			{
				object o = Activator.CreateInstance(type);
				foreach (System.Reflection.FieldInfo f in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
					if (!f.IsInitOnly && f.GetValue(o) == null && !typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType != typeof(GameObject))
						f.SetValue(o, SceneValue(owner, f.Name, f.FieldType, todo, depth + 1));
				return o;
			}
			return null;
		}

		// Advances a coroutine until it next waits. Returns when it is done or waiting.
		internal static void Step(Coroutine c)
		{
			if (Time.frameCount < c.resumeFrame) return;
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
				c.resumeFrame = inFrame ? Time.frameCount + 1 : Time.frameCount;
				return; // null, a frame wait or anything else: resume next frame
			}
		}

		static IEnumerable<MonoBehaviour> LiveBehaviours()
		{
			return objects.ToArray().Where(o => !o.destroyed && o.activeInHierarchy)
				.SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray())
				.Where(b => !b.destroyed && b.enabled);
		}

		// Whether a frame is running (scene loads asked for then wait for its end).
		internal static bool inFrame;
		static readonly List<Action> endOfFrame = new List<Action>();
		static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
		internal static void AtEndOfFrame(Action a) { endOfFrame.Add(a); }
		internal static void AddOperation(AsyncOperation op) { operations.Add(op); }

		// Runs one frame: Start for new scripts, FixedUpdate, Update, the agents' walk, coroutines
		// and Invoke, LateUpdate, OnGUI, then the destroys that were asked for and the scene loads.
		public static void RunFrame()
		{
			inFrame = true;
			try
			{
				Time.Advance(frameTime);
				foreach (MonoBehaviour b in LiveBehaviours())
					if (!b.started && !b.destroyed && b.isActiveAndEnabled) { b.started = true; b.CallByName("Start"); }
				foreach (MonoBehaviour b in LiveBehaviours()) if (b.started && !b.destroyed && b.isActiveAndEnabled) b.CallByName("FixedUpdate");
				Physics2D.Simulate(Time.deltaTime);
				foreach (MonoBehaviour b in LiveBehaviours()) if (b.started && !b.destroyed && b.isActiveAndEnabled) b.CallByName("Update");
				foreach (GameObject o in objects.ToArray().Where(o => !o.destroyed && o.activeInHierarchy))
					foreach (NavMeshAgent agent in o.GetComponents<NavMeshAgent>()) if (agent.enabled) agent.Walk(Time.deltaTime);
				Physics.Step(AllObjects());
				// Coroutines run on while their object is active, even with the script disabled.
				foreach (MonoBehaviour b in objects.ToArray().Where(o => !o.destroyed).SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray()))
				{
					foreach (Coroutine c in b.coroutines.ToArray()) if (!c.done && !b.destroyed && b.gameObject.activeInHierarchy) Step(c);
					foreach (var inv in b.invokes.Where(i => i.Value <= Time.time).ToArray())
					{
						if (b.destroyed || !b.invokes.Remove(inv)) continue;
						b.CallByName(inv.Key);
					}
				}
				foreach (GameObject o in objects.ToArray().Where(o => !o.destroyed && o.activeInHierarchy))
					foreach (Animator a in o.GetComponents<Animator>()) if (a.enabled && !a.destroyed) a.FireEvents();
				foreach (MonoBehaviour b in LiveBehaviours()) if (b.started && !b.destroyed && b.isActiveAndEnabled) b.CallByName("LateUpdate");
				foreach (MonoBehaviour b in LiveBehaviours()) if (b.started && !b.destroyed && b.isActiveAndEnabled) b.CallByName("OnGUI");
				GUI.EndFrame();
				Input.EndFrame();
				foreach (var td in timedDestroy.Where(t => t.Value <= Time.time).ToArray()) { timedDestroy.Remove(td); destroyQueue.Add(td.Key); }
				FlushDestroys();
			}
			finally { inFrame = false; }
			foreach (Action a in endOfFrame.ToArray()) { endOfFrame.Remove(a); a(); }
			foreach (AsyncOperation op in operations.ToArray()) if (op.TryComplete()) operations.Remove(op);
			// What a scene's scripts destroyed while it loaded goes before the next frame.
			FlushDestroys();
			Time.frameCount++;
		}

		internal static void FlushDestroys()
		{
			while (destroyQueue.Count > 0)
			{
				Object[] due = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in due) o.DestroyNow();
			}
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
			endOfFrame.Clear();
			operations.Clear();
		}
	}
}
