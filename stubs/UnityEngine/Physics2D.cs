// Stand-in for the Unity engine's 2D physics, enough for falling sugar: bodies fall under gravity,
// land on solid colliders and ride along when those move; trigger overlaps raise OnTriggerEnter2D.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public bool simulated = true;
		public bool isKinematic;
		public float gravityScale = 1;
		public Vector2 velocity;
		[NonSerialized] internal Collider2D support;
		[NonSerialized] internal Vector3 supportPosition;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;

		public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }

		internal virtual Rect WorldRect { get { return new Rect(transform.position.x, transform.position.y, 0, 0); } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;

		internal override Rect WorldRect
		{
			get
			{
				Vector3 s = transform.lossyScale;
				float w = Math.Abs(size.x * s.x), h = Math.Abs(size.y * s.y);
				Vector3 c = transform.position + new Vector3(offset.x * s.x, offset.y * s.y, 0);
				return new Rect(c.x - w / 2, c.y - h / 2, w, h);
			}
		}
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		static HashSet<long> touching = new HashSet<long>();

		internal static void Clear() { touching = new HashSet<long>(); }

		internal static void Simulate(float dt)
		{
			List<Collider2D> live = new List<Collider2D>();
			foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
			{
				Rigidbody2D body = c.attachedRigidbody;
				if (c.enabled && (body == null || body.simulated)) live.Add(c);
			}
			if (dt > 0)
				foreach (Collider2D c in live)
				{
					Rigidbody2D body = c.GetComponent<Rigidbody2D>();
					if (body != null && !body.isKinematic && !c.isTrigger) Move(body, c, live, dt);
				}
			Triggers(live);
		}

		static bool IsSolid(Collider2D c, Collider2D self)
		{
			if (c.isTrigger || ReferenceEquals(c, self)) return false;
			Rigidbody2D body = c.attachedRigidbody;
			// Dynamic bodies are never solid to each other here, so two falling bodies pass
			// through one another, unlike Unity's 2D physics.
			return body == null || body.isKinematic;
		}

		/// <summary>A body resting on a solid collider (its bottom on the collider's top) rides along with it; otherwise it falls until it lands on one.</summary>
		static void Move(Rigidbody2D body, Collider2D self, List<Collider2D> live, float dt)
		{
			Rect r = self.WorldRect;
			Collider2D support = body.support;
			if (support != null && live.Contains(support) && Overlaps(r.xMin, r.xMax, support.WorldRect) && Math.Abs(r.yMin - support.WorldRect.yMax) < 0.01f)
			{
				body.transform.position += support.transform.position - body.supportPosition;
				body.supportPosition = support.transform.position;
				return;
			}
			body.support = null;
			body.velocity = body.velocity + gravity * (body.gravityScale * dt);
			Vector3 step = new Vector3(body.velocity.x * dt, body.velocity.y * dt, 0);
			float bottom = r.yMin;
			foreach (Collider2D c in live)
			{
				if (!IsSolid(c, self)) continue;
				Rect s = c.WorldRect;
				// Only landing from above is handled; sideways movement into a solid collider is
				// not blocked here, while Unity stops it.
				if (Overlaps(r.xMin + step.x, r.xMax + step.x, s) && bottom >= s.yMax - 0.01f && bottom + step.y < s.yMax)
				{
					step.y = s.yMax - bottom;
					body.velocity = Vector2.zero;
					body.support = c;
					body.supportPosition = c.transform.position;
				}
			}
			body.transform.position += step;
		}

		static bool Overlaps(float xMin, float xMax, Rect s) { return xMax > s.xMin && xMin < s.xMax; }

		static void Triggers(List<Collider2D> live)
		{
			HashSet<long> now = new HashSet<long>();
			for (int i = 0; i < live.Count; i++)
			{
				Collider2D a = live[i];
				Rigidbody2D bodyA = a.attachedRigidbody;
				Rect ra = a.WorldRect;
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider2D b = live[j];
					if (!(a.isTrigger || b.isTrigger) || (bodyA == null && b.attachedRigidbody == null)) continue;
					if (ReferenceEquals(a.gameObject, b.gameObject) || !ra.Overlaps(b.WorldRect)) continue;
					long key = ((long)a.GetHashCode() << 32) ^ (uint)b.GetHashCode();
					now.Add(key);
					if (touching.Contains(key)) continue;
					// Only OnTriggerEnter2D is raised here; OnTriggerStay2D, OnTriggerExit2D and
					// the OnCollision*2D messages that Unity sends are never sent.
					Enter(a, b);
					Enter(b, a);
				}
			}
			touching = now;
		}

		static void Enter(Collider2D self, Collider2D other)
		{
			if (self == null || other == null || !self.gameObject.activeInHierarchy) return;
			foreach (Component c in self.gameObject.components.ToArray())
				if (c is MonoBehaviour) EngineHost.Send((MonoBehaviour)c, "OnTriggerEnter2D", other);
		}
	}
}
