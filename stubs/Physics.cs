// Stand-in for the engine's physics, plain: colliders are boxes and spheres in world space, rays hit
// them, triggers fire by overlap of their bounds, and a rigidbody's velocity moves its transform.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask)
		{
			return mask.value;
		}

		public static implicit operator LayerMask(int value)
		{
			return new LayerMask { value = value };
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		/// The world-space box around the collider.
		public abstract Bounds bounds { get; }

		/// The rigidbody it belongs to: on its object or a parent.
		internal Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }

		/// A ray from outside hits its bounds; the normal is the side it enters.
		internal virtual bool Cast(Ray ray, out float distance, out Vector3 normal)
		{
			Bounds b = bounds;
			normal = Vector3.zero;
			if (b.Contains(ray.origin) || !b.IntersectRay(ray, out distance))
			{
				distance = 0f;
				return false;
			}
			Vector3 d = ray.GetPoint(distance) - b.center;
			float x = Mathf.Abs(d.x / b.extents.x), y = Mathf.Abs(d.y / b.extents.y), z = Mathf.Abs(d.z / b.extents.z);
			normal = x >= y && x >= z ? new Vector3(Mathf.Sign(d.x), 0f, 0f) : y >= z ? new Vector3(0f, Mathf.Sign(d.y), 0f) : new Vector3(0f, 0f, Mathf.Sign(d.z));
			return true;
		}

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			float distance;
			Vector3 normal;
			hitInfo = new RaycastHit();
			if (!enabled || !Cast(ray, out distance, out normal) || distance > maxDistance)
				return false;
			hitInfo = new RaycastHit { point = ray.GetPoint(distance), normal = normal, distance = distance, collider = this };
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		/// The box turned and scaled with its transform, and the axis-aligned box around that.
		public override Bounds bounds
		{
			get
			{
				Vector3 ls = transform.lossyScale, s = new Vector3(ls.x * size.x, ls.y * size.y, ls.z * size.z) * 0.5f;
				Quaternion r = transform.rotation;
				Vector3 ax = r * new Vector3(s.x, 0f, 0f), ay = r * new Vector3(0f, s.y, 0f), az = r * new Vector3(0f, 0f, s.z);
				Vector3 e = new Vector3(Mathf.Abs(ax.x) + Mathf.Abs(ay.x) + Mathf.Abs(az.x), Mathf.Abs(ax.y) + Mathf.Abs(ay.y) + Mathf.Abs(az.y), Mathf.Abs(ax.z) + Mathf.Abs(ay.z) + Mathf.Abs(az.z));
				return new Bounds(transform.TransformPoint(center), e * 2f);
			}
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		float worldRadius
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
			}
		}

		public override Bounds bounds
		{
			get { return new Bounds(transform.TransformPoint(center), Vector3.one * worldRadius * 2f); }
		}

		internal override bool Cast(Ray ray, out float distance, out Vector3 normal)
		{
			Vector3 c = transform.TransformPoint(center), oc = ray.origin - c;
			float r = worldRadius, b = Vector3.Dot(oc, ray.direction), cc = Vector3.Dot(oc, oc) - r * r, disc = b * b - cc;
			distance = -b - (float)System.Math.Sqrt(Mathf.Max(disc, 0f));
			normal = (ray.GetPoint(distance) - c) / r;
			return cc > 0f && disc >= 0f && distance >= 0f;
		}
	}

	public static class Physics
	{
		/// Trigger pairs overlapping at the last physics step.
		internal static HashSet<(Collider, Collider)> _touching = new HashSet<(Collider, Collider)>();

		/// The nearest enabled collider on an active object of the mask's layers that the ray hits.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool hit = false;
			foreach (Collider c in Colliders())
			{
				RaycastHit h;
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.Raycast(ray, out h, maxDistance) && (!hit || h.distance < hitInfo.distance))
				{
					hitInfo = h;
					hit = true;
				}
			}
			return hit;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
		}

		static List<Collider> Colliders()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject go in Host._objects)
				if (go.activeInHierarchy)
					foreach (Component c in go._components)
						if (c is Collider && ((Collider)c).enabled)
							all.Add((Collider)c);
			return all;
		}

		/// For the frame loop: rigidbodies move by their velocity; then each
		/// pair of overlapping colliders, one a trigger and one with a rigidbody, gets
		/// OnTriggerEnter, OnTriggerStay while it lasts, and OnTriggerExit.
		internal static void Step()
		{
			foreach (GameObject go in Host._objects.ToArray())
			{
				Rigidbody rb = go.activeInHierarchy ? go.GetComponent<Rigidbody>() : null;
				if (rb != null)
					go.transform.position += rb.velocity * Time.deltaTime;
			}
			List<Collider> all = Colliders();
			Bounds[] bounds = all.ConvertAll(c => c.bounds).ToArray();
			Rigidbody[] bodies = all.ConvertAll(c => c.attachedRigidbody).ToArray();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if ((all[i].isTrigger || all[j].isTrigger) && (bodies[i] != null || bodies[j] != null) && bodies[i] != bodies[j] && bounds[i].Intersects(bounds[j]))
						now.Add((all[i], all[j]));
			foreach ((Collider, Collider) pair in now)
				Touch(pair, _touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach ((Collider, Collider) pair in _touching)
				if (!now.Contains(pair) && pair.Item1 != null && pair.Item2 != null)
					Touch(pair, "OnTriggerExit");
			_touching = now;
		}

		/// The message goes to each collider's object (and its rigidbody's object) with the other.
		static void Touch((Collider, Collider) pair, string message)
		{
			Send(pair.Item1, pair.Item2, message);
			Send(pair.Item2, pair.Item1, message);
		}

		static void Send(Collider to, Collider other, string message)
		{
			if (to == null || other == null)
				return;
			to.gameObject.SendMessage(message, other);
			Rigidbody rb = to.attachedRigidbody;
			if (rb != null && rb.gameObject != to.gameObject)
				rb.gameObject.SendMessage(message, other);
		}
	}
}
