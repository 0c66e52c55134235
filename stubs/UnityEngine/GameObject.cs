// Stand-in for the UnityEngine engine (not available here): the object tree of GameObjects
// holding Components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool dontDestroyOnLoad;
		internal SceneManagement.Scene scene;
		bool _activeSelf = true;

		public string tag = "Untagged";
		public int layer;

		public GameObject(string name, params Type[] components) : this(name, typeof(Transform), false)
		{
			if (components != null)
				foreach (Type t in components) AddComponent(t);
		}
		// An object with no component but its transform (of the given kind), for the copies.
		internal GameObject(string name, Type transformType, bool copy)
		{
			this.name = name;
			AddComponentInternal(transformType);
			scene = SceneManagement.SceneManager.GetActiveScene();
			EngineHost.Register(this);
		}

		// An asset (a prefab registered with Resources) is outside the scenes: it is never active
		// and its scripts never run; Instantiate makes live copies of it. Its children are assets too.
		internal bool assetRoot;
		internal bool isAsset { get { return transform.root.gameObject.assetRoot; } }

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return _activeSelf; } }
		public bool activeInHierarchy { get { return _activeSelf && (transform.parent == null ? !assetRoot : transform.parent.gameObject.activeInHierarchy); } }
		internal void SetActiveQuiet(bool value) { _activeSelf = value; }

		public void SetActive(bool value)
		{
			if (_activeSelf == value) return;
			bool was = activeInHierarchy;
			_activeSelf = value;
			bool now = activeInHierarchy;
			if (was != now) transform.HierarchyActiveChanged(now);
		}

		Component AddComponentInternal(Type t)
		{
			Component c = (Component)Activator.CreateInstance(t, true);
			c.go = this;
			c.name = name;
			components.Add(c);
			return c;
		}

		public Component AddComponent(Type t)
		{
			// The components the type requires come first, as in the engine.
			foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			if (t == typeof(RectTransform)) return UseRectTransform();
			Component c = AddComponentInternal(t);
			EngineHost.ComponentAdded(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		// A UI object's transform is a RectTransform: it takes the plain one's place and values.
		RectTransform UseRectTransform()
		{
			if (components[0] is RectTransform rt) return rt;
			Transform old = transform;
			rt = new RectTransform { go = this, name = name, localPosition = old.localPosition, localRotation = old.localRotation, localScale = old.localScale };
			rt.TakePlaceOf(old);
			components[0] = rt;
			return rt;
		}

		public Component GetComponent(Type t) { return components.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.destroyed); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed); }
		public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
		public Component[] GetComponents(Type t) { return components.Where(c => t.IsInstanceOfType(c) && !c.destroyed).ToArray(); }
		public T GetComponentInChildren<T>() { return transform.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return transform.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return transform.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return transform.GetComponentsInChildren<T>(includeInactive); }
		public Component[] GetComponentsInChildren(Type type) { return transform.SelfAndDescendants(false).SelectMany(t => t.gameObject.GetComponents(type)).ToArray(); }
		public T GetComponentInParent<T>() { return transform.GetComponentInParent<T>(); }

		public static GameObject Find(string name) { return EngineHost.Find(name); }
		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return EngineHost.AllObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		/// <summary>
		/// A message no component receives is silently ignored here; Unity's SendMessage defaults
		/// to requiring a receiver and logs an error when none has the method.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour mb) mb.CallByName(methodName, value);
		}

		internal bool destroying;
		internal override void DestroyNow()
		{
			if (destroyed) return;
			destroying = true;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
			if (activeInHierarchy)
				foreach (Component c in components.ToArray())
					if (c is Behaviour b && b.enabled && (!(c is MonoBehaviour mb) || mb.awoken)) b.CallDisable();
			Transform t = transform;
			foreach (Component c in components.ToArray()) c.DestroyNow();
			if (t.parent != null) t.parent.children.Remove(t);
			destroyed = true;
			EngineHost.Unregister(this);
		}
	}
}
