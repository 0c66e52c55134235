// Stand-in for the UnityEngine engine (not available here): colliders, bodies and raycasts. There
// is no physics: a raycast hits the object the input points at (Input.PointAt), and bodies keep
// the values the code sets.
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
	}
	public class BoxCollider : Collider { }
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
	}
}
