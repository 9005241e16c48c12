// Stand-in for the Unity engine's 3D look-ups: box colliders, rays against them and a camera with
// a plain orthographic projection.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 center, size;

		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }

		public Vector3 extents { get { return size * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 normal, point;
		public float distance;
	}

	public class Collider : Component
	{
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public override Bounds bounds
		{
			get { return new Bounds(transform.position + center, Vector3.Scale(size, transform.lossyScale)); }
		}
	}

	public static class Physics
	{
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
		{
			return RaycastAll(new Ray(origin, direction), maxDistance);
		}

		/// <summary>Slab test against every active box collider; the normal is that of the face the ray enters.</summary>
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			// Only BoxCollider objects are tested; any other 3D collider type is never hit here,
			// unlike Unity.
			foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
			{
				Bounds b = box.bounds;
				float near = 0, far = maxDistance;
				Vector3 normal = Vector3.zero;
				bool miss = false;
				for (int axis = 0; axis < 3 && !miss; axis++)
				{
					float o = Get(ray.origin, axis), d = Get(ray.direction, axis), lo = Get(b.min, axis), hi = Get(b.max, axis);
					if (Math.Abs(d) < 1e-8f)
					{
						miss = o < lo || o > hi;
						continue;
					}
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					float sign = -1;
					if (t1 > t2) { float t = t1; t1 = t2; t2 = t; sign = 1; }
					if (t1 > near)
					{
						near = t1;
						normal = Vector3.zero;
						if (axis == 0) normal.x = sign; else if (axis == 1) normal.y = sign; else normal.z = sign;
					}
					far = Math.Min(far, t2);
					miss = near > far;
				}
				// A ray that starts inside a box still hits it here, with distance 0 and a zero
				// normal, while Unity's raycasts skip colliders that contain the origin.
				if (!miss) hits.Add(new RaycastHit { collider = box, normal = normal, distance = near, point = ray.origin + ray.direction * near });
			}
			return hits.ToArray();
		}

		static float Get(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		float PixelsPerUnit { get { return Screen.height / (2 * orthographicSize); } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * PixelsPerUnit + Screen.width / 2f, (p.y - c.y) * PixelsPerUnit + Screen.height / 2f, p.z - c.z);
		}

		public Ray ScreenPointToRay(Vector3 s)
		{
			Vector3 c = transform.position;
			// The ray always points along +z and ignores the camera's rotation, as if the camera
			// were orthographic facing forward.
			return new Ray(new Vector3((s.x - Screen.width / 2f) / PixelsPerUnit + c.x, (s.y - Screen.height / 2f) / PixelsPerUnit + c.y, c.z), Vector3.forward);
		}
	}
}
