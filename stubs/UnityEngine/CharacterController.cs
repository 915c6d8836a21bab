// Stand-in for Unity: CharacterController, a box (2*radius wide, height tall) moved against other solid boxes
namespace UnityEngine
{
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class CharacterController : Collider
	{
		public float height = 2f, radius = 0.5f;
		public Vector3 center = Vector3.zero;
		public bool isGrounded { get; private set; }

		const float cSkin = 0.001f;

		internal override void LocalBox(out Vector3 c, out Vector3 s) { c = center; s = new Vector3(2f * radius, height, 2f * radius); }

		// Moves by the motion, one axis at a time (y, x, z), stopping at the faces of solid boxes on other objects.
		public CollisionFlags Move(Vector3 motion)
		{
			CollisionFlags flags = CollisionFlags.None;
			var solids = Physics.Colliders(~0).FindAll(c => !c.isTrigger && c.gameObject != gameObject);
			float[] m = { motion.y, motion.x, motion.z };
			int[] order = { 1, 0, 2 };
			for (int k = 0; k < 3; k++)
			{
				int ax = order[k];
				float d = m[k];
				if (d == 0f) continue;
				WorldBox(out Vector3 min, out Vector3 max);
				foreach (Collider c in solids)
				{
					c.WorldBox(out Vector3 bmin, out Vector3 bmax);
					if (!Across(ax, min, max, bmin, bmax)) continue;
					if (d > 0f && At(max, ax) <= At(bmin, ax) + cSkin && At(max, ax) + d > At(bmin, ax))
					{ d = At(bmin, ax) - At(max, ax); flags |= ax == 1 ? CollisionFlags.Above : CollisionFlags.Sides; }
					else if (d < 0f && At(min, ax) >= At(bmax, ax) - cSkin && At(min, ax) + d < At(bmax, ax))
					{ d = At(bmax, ax) - At(min, ax); flags |= ax == 1 ? CollisionFlags.Below : CollisionFlags.Sides; }
				}
				Vector3 p = transform.position;
				transform.position = new Vector3(p.x + (ax == 0 ? d : 0f), p.y + (ax == 1 ? d : 0f), p.z + (ax == 2 ? d : 0f));
			}
			// Grounded when the box ends resting on a solid box below.
			WorldBox(out Vector3 lo, out Vector3 hi);
			isGrounded = solids.Exists(c =>
			{
				c.WorldBox(out Vector3 bmin, out Vector3 bmax);
				return Across(1, lo, hi, bmin, bmax) && lo.y >= bmax.y - cSkin && lo.y <= bmax.y + cSkin;
			});
			return flags;
		}

		static float At(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }

		// True when the two boxes overlap on both axes other than ax.
		static bool Across(int ax, Vector3 min, Vector3 max, Vector3 bmin, Vector3 bmax)
		{
			for (int i = 0; i < 3; i++)
				if (i != ax && (At(min, i) >= At(bmax, i) || At(bmin, i) >= At(max, i))) return false;
			return true;
		}
	}
}
