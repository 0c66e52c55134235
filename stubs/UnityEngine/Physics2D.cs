// Stand-in for the UnityEngine engine (not available here): 2D physics. Once a frame, after
// FixedUpdate, the bodies move: a dynamic body takes gravity and the forces added since the last
// step, and every body (a kinematic one too) moves by its velocity. Then two colliders whose bounds
// (a box, or the box around a circle) come to overlap, one of them on a body, send
// OnTriggerEnter2D when either is a trigger, else OnCollisionEnter2D when a body is dynamic, to the
// scripts of both objects. Bodies are not pushed apart.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		internal static readonly List<Collider2D> all = new List<Collider2D>();
		public Collider2D() { all.Add(this); }

		public bool isTrigger;
		internal virtual Vector2 extent { get { return Vector2.zero; } }
		internal Rigidbody2D body { get { return GetComponentInParent<Rigidbody2D>(); } }

		internal bool Overlaps(Collider2D other)
		{
			Vector2 a = transform.position, b = other.transform.position;
			Vector3 sa = transform.lossyScale, sb = other.transform.lossyScale;
			return Mathf.Abs(a.x - b.x) * 2f < Mathf.Abs(extent.x * sa.x) + Mathf.Abs(other.extent.x * sb.x)
				&& Mathf.Abs(a.y - b.y) * 2f < Mathf.Abs(extent.y * sa.y) + Mathf.Abs(other.extent.y * sb.y);
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);
		internal override Vector2 extent { get { return size; } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override Vector2 extent { get { return new Vector2(radius * 2f, radius * 2f); } }
	}

	public class Rigidbody2D : Component
	{
		internal static readonly List<Rigidbody2D> all = new List<Rigidbody2D>();
		public Rigidbody2D() { all.Add(this); }

		public Vector2 velocity;
		public bool isKinematic;
		Vector2 force;

		// A force acts for one fixed step of the engine.
		public void AddForce(Vector2 force) { this.force += force; }

		internal void Step(float dt)
		{
			if (!isKinematic) velocity += Physics2D.gravity * dt + force * Time.fixedDeltaTime;
			force = Vector2.zero;
			transform.position += (Vector3)(velocity * dt);
		}
	}

	public class Collision2D { }

	public static class Physics2D
	{
		internal static readonly Vector2 gravity = new Vector2(0f, -9.81f);

		static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		internal static void Simulate(float dt)
		{
			Rigidbody2D.all.RemoveAll(b => b.destroyed);
			Collider2D.all.RemoveAll(c => c.destroyed);
			foreach (Rigidbody2D b in Rigidbody2D.all.Where(b => b.gameObject.activeInHierarchy).ToArray()) b.Step(dt);
			Collider2D[] colliders = Collider2D.all.Where(c => c.enabled && c.gameObject.activeInHierarchy).ToArray();
			touching.RemoveWhere(p => p.Item1.destroyed || p.Item2.destroyed || !colliders.Contains(p.Item1) || !colliders.Contains(p.Item2));
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					Rigidbody2D ba = a.body, bb = b.body;
					if ((ba == null && bb == null) || ba == bb) continue;
					if (!a.Overlaps(b)) { touching.Remove((a, b)); continue; }
					if (!touching.Add((a, b))) continue;
					if (a.isTrigger || b.isTrigger)
					{
						Send(a, "OnTriggerEnter2D", b);
						Send(b, "OnTriggerEnter2D", a);
					}
					else if ((ba != null && !ba.isKinematic) || (bb != null && !bb.isKinematic))
					{
						Send(a, "OnCollisionEnter2D", new Collision2D());
						Send(b, "OnCollisionEnter2D", new Collision2D());
					}
				}
		}

		static void Send(Collider2D to, string message, object arg)
		{
			if (to.destroyed) return;
			foreach (MonoBehaviour mb in to.gameObject.GetComponents<MonoBehaviour>())
				if (mb.enabled && !mb.destroyed) mb.CallByName(message, arg);
		}
	}
}
