using UnityEngine;

/// <summary>
/// Launch velocities for lobbed shots that fall under gravity and land where they are aimed.
/// </summary>
public static class FiringCalc
{
	/// <summary>
	/// The pull the shots are worked out for; the projectiles must fall at the same rate.
	/// </summary>
	public static float gravity = 9.81f;

	/// <summary>
	/// Leaves from at angle degrees above the horizontal and lands on to. A lob past straight up is
	/// taken as the same lob toward the target; a target above the line of fire cannot be reached.
	/// </summary>
	public static Vector3 VelocityForLobAngle(Vector3 from, Vector3 to, float angle)
	{
		Vector3 flat = to - from;
		flat.y = 0f;

		float distance = flat.magnitude;
		float height = to.y - from.y;

		if (angle > 90f)
			angle = 180f - angle;

		float cos = Mathf.Cos(angle * Mathf.Deg2Rad);
		float sin = Mathf.Sin(angle * Mathf.Deg2Rad);

		// From distance = v cos t and height = v sin t - g t^2 / 2.
		float speed = Mathf.Pow(gravity * distance * distance / (2f * cos * (distance * sin - height * cos)), 0.5f);

		return flat.normalized * speed * cos + Vector3.up * speed * sin;
	}

	/// <summary>
	/// Lands on to at the lowest whole angle from minAngle to maxAngle that needs no more than
	/// maxSpeed; when each needs more, at the one that needs least.
	/// </summary>
	public static Vector3 VelocityForAccurateLobAngle(Vector3 from, Vector3 to, float minAngle, float maxAngle, float maxSpeed)
	{
		Vector3 best = Vector3.zero;
		float bestSpeed = float.MaxValue;

		for (float angle = minAngle; angle <= maxAngle; angle += 1f)
		{
			Vector3 velocity = VelocityForLobAngle(from, to, angle);
			float speed = velocity.magnitude;

			if (float.IsNaN(speed))
				continue;

			if (speed <= maxSpeed)
				return velocity;

			if (speed < bestSpeed)
			{
				best = velocity;
				bestSpeed = speed;
			}
		}

		return best;
	}
}
