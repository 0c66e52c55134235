// Stand-in for the UnityEngine engine (not available here): the Transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;

		public Transform parent { get { return _parent; } set { SetParent(value); } }
		public Transform root { get { Transform t = this; while (t._parent != null) t = t._parent; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public int GetSiblingIndex() { return _parent == null ? 0 : _parent.children.IndexOf(this); }
		public void SetSiblingIndex(int index)
		{
			if (_parent == null) return;
			_parent.children.Remove(this);
			_parent.children.Insert(Math.Max(0, Math.Min(index, _parent.children.Count)), this);
		}
		public void SetAsFirstSibling() { SetSiblingIndex(0); }
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == _parent) return;
			bool was = gameObject.activeInHierarchy;
			if (_parent != null) _parent.children.Remove(this);
			_parent = p;
			if (p != null) { p.children.Add(this); gameObject.scene = p.gameObject.scene; }
			bool now = gameObject.activeInHierarchy;
			if (was != now) HierarchyActiveChanged(now);
		}
		public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t._parent) if (t == p) return true; return false; }
		public void DetachChildren() { foreach (Transform c in children.ToArray()) c.SetParent(null); }

		// Finds a child by name, or by a path of names separated by '/'.
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string n) { return Find(n); }

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		internal IEnumerable<Transform> SelfAndDescendants(bool includeInactive)
		{
			if (!includeInactive && !gameObject.activeInHierarchy) yield break;
			yield return this;
			foreach (Transform c in children.ToArray())
				foreach (Transform d in c.SelfAndDescendants(includeInactive)) yield return d;
		}
		internal T FindInChildren<T>(bool includeInactive)
		{
			foreach (Transform t in SelfAndDescendants(includeInactive))
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}
		internal T[] AllInChildren<T>(bool includeInactive) { return SelfAndDescendants(includeInactive).SelectMany(t => t.gameObject.GetComponents<T>()).ToArray(); }

		// Runs OnEnable/OnDisable down the tree when the tree's active state changes.
		internal void HierarchyActiveChanged(bool active)
		{
			foreach (Component c in gameObject.components.ToArray())
			{
				if (!(c is Behaviour b) || !b.enabled) continue;
				if (active)
				{
					if (c is MonoBehaviour mb && !mb.awoken) mb.CallAwake();
					b.CallEnable();
				}
				else b.CallDisable();
			}
			foreach (Transform child in children.ToArray())
				if (child.gameObject.activeSelf) child.HierarchyActiveChanged(active);
		}
	}
}
