using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shorthands the game's scripts call on engine types, lists and attack directions.
/// </summary>
public static class ExtensionMethods
{
	/// <summary>
	/// Sets the object and every object below it active or inactive, so children switched off on
	/// their own come back on too.
	/// </summary>
	public static void DeepActive(this GameObject go, bool active)
	{
		go.SetActive(active);

		Transform trans = go.transform;
		for (int i = 0; i < trans.childCount; i++)
		{
			trans.GetChild(i).gameObject.DeepActive(active);
		}
	}

	/// <summary>
	/// Any one item of the list, each as likely; the list must not be empty.
	/// </summary>
	public static T RandomFromList<T>(this List<T> list)
	{
		return list[Random.Range(0, list.Count)];
	}

	/// <summary>
	/// Steps from from toward to by at most maxDistance; within reach it lands exactly on to.
	/// </summary>
	public static Vector3 Towards(this Vector3 from, Vector3 to, float maxDistance)
	{
		Vector3 delta = to - from;
		float distance = delta.magnitude;

		if (distance <= maxDistance || distance == 0f)
			return to;

		return from + delta / distance * maxDistance;
	}

	extension(AttackDirection direction)
	{
		/// <summary>
		/// The direction in the giant's own frame: front is forward, back is backward.
		/// </summary>
		public Vector3 dir
		{
			get
			{
				switch (direction)
				{
					case AttackDirection.Left: return Vector3.left;
					case AttackDirection.Right: return Vector3.right;
					case AttackDirection.back: return Vector3.back;
					default: return Vector3.forward;
				}
			}
		}

		/// <summary>
		/// Hand and club both strike along the attack's direction; only their reach differs.
		/// </summary>
		public Vector3 handDir { get { return direction.dir; } }
		public Vector3 clubDir { get { return direction.dir; } }
	}
}
