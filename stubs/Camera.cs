// Stand-in for the engine's Camera: nothing is rendered, but the perspective mapping between the
// world, the viewport and the screen is computed from the camera's pose and vertical field of view.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		const float nearClipPlane = 0.3f;

		public float fieldOfView = 60f;

		/// The first enabled camera on an active object tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host._objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy)
					{
						Camera c = go.GetComponent<Camera>();
						if (c != null && c.enabled)
							return c;
					}
				return null;
			}
		}

		float aspect { get { return Screen.width / (float)Screen.height; } }

		float tanHalfFov { get { return (float)System.Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }

		/// A viewport point (0..1 across, z = distance in front of the camera) in world space.
		Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float t = tanHalfFov;
			Vector3 local = new Vector3((v.x * 2f - 1f) * t * aspect * v.z, (v.y * 2f - 1f) * t * v.z, v.z);
			return transform.position + transform.rotation * local;
		}

		/// A world point in screen pixels (origin bottom-left); z is its distance in front.
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float t = tanHalfFov;
			float x = local.x / (local.z * t * aspect), y = local.y / (local.z * t);
			return new Vector3((x + 1f) * 0.5f * Screen.width, (y + 1f) * 0.5f * Screen.height, local.z);
		}

		/// The ray from the near plane through a screen pixel.
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 near = ViewportToWorldPoint(new Vector3(p.x / Screen.width, p.y / Screen.height, nearClipPlane));
			return new Ray(near, near - transform.position);
		}
	}
}
