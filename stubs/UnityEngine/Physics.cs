// Stand-in for Unity: 3D/2D physics queries and trigger messages against axis-aligned collider boxes
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public static class Physics
	{
		const int DefaultRaycastLayers = ~(1 << 2);
		static readonly Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		static readonly List<(Collider a, Collider b)> pairs = new List<(Collider a, Collider b)>();

		// Enabled colliders whose gameObject's layer is in the mask.
		internal static List<Collider> Colliders(int layerMask)
		{
			var list = new List<Collider>();
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
				if (c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0) list.Add(c);
			return list;
		}

		static float At(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }

		// Slab test; a ray starting inside a box does not hit it.
		static bool Cast(Ray ray, Collider c, float maxDistance, out RaycastHit hit)
		{
			hit = new RaycastHit();
			c.WorldBox(out Vector3 min, out Vector3 max);
			float tin = float.NegativeInfinity, tout = float.PositiveInfinity;
			int axis = -1;
			for (int i = 0; i < 3; i++)
			{
				float o = At(ray.origin, i), d = At(ray.direction, i), lo = At(min, i), hi = At(max, i);
				if (d == 0f) { if (o < lo || o > hi) return false; continue; }
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				if (t1 > tin) { tin = t1; axis = i; }
				if (t2 < tout) tout = t2;
			}
			if (axis < 0 || tin > tout || tin < 0f || tin > maxDistance) return false;
			float sign = At(ray.direction, axis) > 0f ? -1f : 1f;
			hit.normal = new Vector3(axis == 0 ? sign : 0f, axis == 1 ? sign : 0f, axis == 2 ? sign : 0f);
			hit.point = ray.origin + ray.direction * tin; hit.distance = tin; hit.collider = c;
			return true;
		}

		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
		{
			var hits = new List<RaycastHit>();
			foreach (Collider c in Colliders(layerMask))
				if (Cast(ray, c, maxDistance, out RaycastHit h)) hits.Add(h);
			return hits.ToArray();
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool any = false;
			foreach (RaycastHit h in RaycastAll(ray, maxDistance, layerMask))
				if (!any || h.distance < hitInfo.distance) { hitInfo = h; any = true; }
			return any;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers); }

		public static bool Raycast(Ray ray, float maxDistance, int layerMask) { return RaycastAll(ray, maxDistance, layerMask).Length > 0; }

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			var found = new List<Collider>();
			foreach (Collider c in Colliders(layerMask))
			{
				c.WorldBox(out Vector3 min, out Vector3 max);
				float dx = Out(position.x, min.x, max.x), dy = Out(position.y, min.y, max.y), dz = Out(position.z, min.z, max.z);
				if (dx * dx + dy * dy + dz * dz <= radius * radius) found.Add(c);
			}
			return found.ToArray();
		}

		static float Out(float v, float lo, float hi) { return v < lo ? lo - v : v > hi ? v - hi : 0f; }

		public static bool CheckSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, DefaultRaycastLayers).Length > 0; }

		internal static bool Overlap(Collider a, Collider b)
		{
			a.WorldBox(out Vector3 amin, out Vector3 amax); b.WorldBox(out Vector3 bmin, out Vector3 bmax);
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}

		// Called once a frame: moves rigid bodies, then sends OnTriggerEnter/OnTriggerExit to both sides
		// of each overlap (at least one side a trigger) that starts or ends.
		public static void Simulate(float step)
		{
			// Every Rigidbody here gets gravity and moves with no collision response, unlike
			// Unity, which honours useGravity and isKinematic and resolves contacts.
			foreach (Rigidbody r in Object.FindObjectsOfType<Rigidbody>())
			{
				r.velocity += gravity * step;
				r.transform.position += r.velocity * step;
			}
			List<Collider> all = Colliders(~0);
			var now = new List<(Collider a, Collider b)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					// Unlike Unity, this stub needs no Rigidbody on either side of a trigger pair,
					// and it never sends OnTriggerStay.
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Overlap(a, b)) now.Add((a, b));
				}
			foreach (var p in pairs)
				if (!now.Exists(q => Same(p, q))) Send(p, "OnTriggerExit");
			var old = new List<(Collider a, Collider b)>(pairs);
			pairs.Clear(); pairs.AddRange(now);
			foreach (var p in now)
				if (!old.Exists(q => Same(p, q))) Send(p, "OnTriggerEnter");
		}

		static bool Same((Collider a, Collider b) p, (Collider a, Collider b) q)
		{
			return (ReferenceEquals(p.a, q.a) && ReferenceEquals(p.b, q.b)) || (ReferenceEquals(p.a, q.b) && ReferenceEquals(p.b, q.a));
		}

		static void Send((Collider a, Collider b) p, string message)
		{
			if (p.a) p.a.gameObject.SendMessage(message, p.b, SendMessageOptions.DontRequireReceiver);
			if (p.b) p.b.gameObject.SendMessage(message, p.a, SendMessageOptions.DontRequireReceiver);
		}
	}

	public static class Physics2D
	{
		public static Collider2D OverlapPoint(Vector2 point) { return OverlapPoint(point, ~(1 << 2)); }

		// Of several boxes holding the point, the one with the lowest z is returned.
		public static Collider2D OverlapPoint(Vector2 point, int layerMask)
		{
			Collider2D best = null;
			foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
			{
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				c.WorldBox(out Vector2 min, out Vector2 max);
				if (point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y
					&& (best == null || c.transform.position.z < best.transform.position.z)) best = c;
			}
			return best;
		}
	}
}
