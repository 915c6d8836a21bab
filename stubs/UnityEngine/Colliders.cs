// Stand-in for Unity: colliders and rigid bodies (every collider is an axis-aligned box in world space)
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		// Local box (centre, size) before the transform's scale; a plain collider is a unit box.
		internal virtual void LocalBox(out Vector3 center, out Vector3 size) { center = Vector3.zero; size = Vector3.one; }

		// World box: centre and size scaled by lossyScale, placed at transform.position (rotation ignored).
		internal void WorldBox(out Vector3 min, out Vector3 max)
		{
			LocalBox(out Vector3 c, out Vector3 s);
			Vector3 sc = transform.lossyScale, p = transform.position;
			Vector3 mid = new Vector3(p.x + c.x * sc.x, p.y + c.y * sc.y, p.z + c.z * sc.z);
			Vector3 half = new Vector3(Mathf.Abs(s.x * sc.x), Mathf.Abs(s.y * sc.y), Mathf.Abs(s.z * sc.z)) * 0.5f;
			min = mid - half; max = mid + half;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
		internal override void LocalBox(out Vector3 c, out Vector3 s) { c = center; s = size; }
	}

	// No meshes here: a mesh collider is the unit box of its transform.
	public class MeshCollider : Collider { }

	public class Collider2D : Behaviour
	{
		internal virtual void WorldBox(out Vector2 min, out Vector2 max) { min = max = new Vector2(transform.position.x, transform.position.y); }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 offset = new Vector2(0f, 0f), size = new Vector2(1f, 1f);
		internal override void WorldBox(out Vector2 min, out Vector2 max)
		{
			Vector3 sc = transform.lossyScale, p = transform.position;
			float cx = p.x + offset.x * sc.x, cy = p.y + offset.y * sc.y;
			float hx = Mathf.Abs(size.x * sc.x) * 0.5f, hy = Mathf.Abs(size.y * sc.y) * 0.5f;
			min = new Vector2(cx - hx, cy - hy); max = new Vector2(cx + hx, cy + hy);
		}
	}

	public enum ForceMode { Impulse = 1 }

	// Mass 1, moved by Physics.Simulate under gravity.
	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public void AddForce(float x, float y, float z, ForceMode mode) { velocity += new Vector3(x, y, z); }
	}
}
