// Stand-in for Unity: Camera (screen/world mapping for orthographic and perspective cameras; no rendering)
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5f, fieldOfView = 60f;
		public Color backgroundColor;

		public static Camera main
		{
			get
			{
				foreach (Camera c in FindObjectsOfType<Camera>())
					if (c.enabled && c.gameObject.tag == "MainCamera") return c;
				return null;
			}
		}

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		// Half the view height at depth z in front of the camera.
		float HalfHeight(float z) { return orthographic ? orthographicSize : z * (float)System.Math.Tan(fieldOfView * System.Math.PI / 360.0); }

		// Screen x, y in pixels and z as the distance along the camera's forward axis.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float h = HalfHeight(position.z);
			float x = (2f * position.x / Screen.width - 1f) * h * aspect, y = (2f * position.y / Screen.height - 1f) * h;
			Quaternion r = transform.rotation;
			return transform.position + r * new Vector3(x, 0f, 0f) + r * new Vector3(0f, y, 0f) + r * new Vector3(0f, 0f, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			Quaternion r = transform.rotation;
			float x = Dot(d, r * new Vector3(1f, 0f, 0f)), y = Dot(d, r * new Vector3(0f, 1f, 0f)), z = Dot(d, r * new Vector3(0f, 0f, 1f));
			float h = HalfHeight(z);
			return new Vector3((x / (h * aspect) + 1f) * 0.5f * Screen.width, (y / h + 1f) * 0.5f * Screen.height, z);
		}

		static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
	}
}
