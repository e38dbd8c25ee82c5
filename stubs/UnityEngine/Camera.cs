// Stand-in for the engine (UnityEngine): a camera that looks straight down (-y).
namespace UnityEngine
{
	/// <summary>Screen x maps to world x, screen y to world z, the screen centre to the camera's x,z.</summary>
	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		public float aspect => Screen.width / (float)Screen.height;

		/// <summary>The first active, enabled camera whose object is tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (var c in PlayerLoop.comps)
					if (c is Camera cam && cam.enabled && cam.go.activeInHierarchy && cam.tag == "MainCamera") return cam;
				return null;
			}
		}

		// World units per pixel at the given depth below the camera.
		float Unit(float depth) => (orthographic ? 2f * orthographicSize : 2f * depth * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad)) / Screen.height;

		/// <summary>v.z is the depth below the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 v)
		{
			Vector3 p = transform.position;
			float u = Unit(v.z);
			return new Vector3(p.x + (v.x - Screen.width * 0.5f) * u, p.y - v.z, p.z + (v.y - Screen.height * 0.5f) * u);
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 p = transform.position;
			float d = p.y - w.y, u = Unit(d);
			return new Vector3(Screen.width * 0.5f + (w.x - p.x) / u, Screen.height * 0.5f + (w.z - p.z) / u, d);
		}
	}
}
