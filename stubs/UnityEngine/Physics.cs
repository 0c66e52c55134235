// Stand-in for the UnityEngine engine (not available here): colliders, bodies and raycasts. There
// is no physics: a raycast hits the object the input points at (Input.PointAt), and bodies keep
// the values the code sets. Triggers are felt as in the engine: each frame, a trigger collider
// whose box (its position and size) overlaps another enabled collider's, one of the two with a
// Rigidbody on its object or above, tells both objects' scripts OnTriggerEnter when they come to
// overlap and OnTriggerExit when they part.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public class Collider : Component
	{
		bool _enabled = true;
		public bool enabled { get { return _enabled; } set { _enabled = value; } }
		public bool isTrigger;
		internal virtual Bounds box { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		internal override Bounds box { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(transform.lossyScale, size)); } }
	}
	public class Rigidbody : Component
	{
		public bool isKinematic;
	}
	// Cloth simulation is not run; the colliders it is given are kept.
	public class Cloth : Component
	{
		public CapsuleCollider[] capsuleColliders = new CapsuleCollider[0];
	}
	public class SphereCollider : Collider { }
	public class CapsuleCollider : Collider { }

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics
	{
		// The hit on the pointed-at object: its enabled collider in a layer the mask lets through.
		static IEnumerable<RaycastHit> Hits(Ray ray, int layerMask)
		{
			GameObject go = Input.pointedAt;
			if (go == null || !go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) yield break;
			Collider c = go.GetComponents<Collider>().FirstOrDefault(x => x.enabled);
			if (c == null) yield break;
			Vector3 p = Input.pointedPoint ?? go.transform.position;
			yield return new RaycastHit { collider = c, point = p, distance = Vector3.Distance(ray.origin, p) };
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = Hits(ray, -1).FirstOrDefault();
			return hitInfo.collider != null;
		}
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask) { return Hits(ray, layerMask).ToArray(); }

		// The trigger and collider pairs that overlapped at the last step.
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static bool Overlap(Bounds a, Bounds b)
		{
			Vector3 d = a.center - b.center, s = (a.size + b.size) * 0.5f;
			return Mathf.Abs(d.x) < s.x && Mathf.Abs(d.y) < s.y && Mathf.Abs(d.z) < s.z;
		}

		static void Tell(Collider a, Collider b, string message)
		{
			foreach (MonoBehaviour mb in a.GetComponents<MonoBehaviour>()) if (mb.isActiveAndEnabled) mb.CallByName(message, b);
			foreach (MonoBehaviour mb in b.GetComponents<MonoBehaviour>()) if (mb.isActiveAndEnabled) mb.CallByName(message, a);
		}

		// Called by the frame loop after the objects moved.
		internal static void Step(IEnumerable<GameObject> objects)
		{
			Collider[] colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider>()).Where(c => c.enabled).ToArray();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Collider t in colliders.Where(c => c.isTrigger))
				foreach (Collider c in colliders)
					if (c != t && !now.Contains((c, t)) && (t.GetComponentInParent<Rigidbody>() != null || c.GetComponentInParent<Rigidbody>() != null) && Overlap(t.box, c.box))
						now.Add((t, c));
			foreach ((Collider, Collider) p in now.Where(p => !touching.Contains(p)).ToArray()) Tell(p.Item1, p.Item2, "OnTriggerEnter");
			foreach ((Collider, Collider) p in touching.Where(p => !now.Contains(p) && colliders.Contains(p.Item1) && colliders.Contains(p.Item2)).ToArray()) Tell(p.Item1, p.Item2, "OnTriggerExit");
			touching = now;
		}
	}
}
