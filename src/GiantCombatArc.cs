/*
 * Shows in the scene view the arc the giant attacks over and the points its hand and club reach.
 * It also keeps the combat's hand-raising threshold tied to the arc width. Update stores the
 * direction of each held click from PlayerInput. OnDrawGizmos draws a pie slice of arcAngle
 * degrees around the live click, or around that stored direction after release, and cubes at the
 * hand and club points. GiantSweepRange converts to an int sweep kind by comparing the heights of
 * its two ends.
 */
using UnityEngine;

public partial class GiantCombatArc : MonoBehaviour
{
	/// <summary>
	/// Where a sweep goes: from start to end, reaching reach units. A sweep whose end lies above its
	/// start is a jump sweep, any other an attack sweep.
	/// </summary>
	public partial struct GiantSweepRange
	{
		public const int SweepAttackRange = 0;
		public const int SweepJumpRange = 1;

		public Vector3 start;
		public Vector3 end;
		public float reach;

		public static implicit operator int(GiantSweepRange range)
		{
			// For example, start.y 0 and end.y 2 gives SweepJumpRange (1). Equal heights count as
			// an attack sweep (0).
			return range.end.y > range.start.y ? SweepJumpRange : SweepAttackRange;
		}
	}

	public PlayerInput playerInput;
	public GiantFollowCurve giantCurve;
	public GiantCombat giantCombat;

	private Transform _trans;
	public float arcAngle;
	public float handRange;
	public float clubRange;

	private AttackDirection currentDir;

	/// <summary>
	/// The arc arms the giant's combat; a sweep disarms it while it lasts.
	/// </summary>
	public bool arming
	{
		get { return giantCombat.arming; }
		set { giantCombat.arming = value; }
	}

	private void Update()
	{
		// The threshold is 35% of the arc, so a 90 degree arc gives 31.5. Abs keeps it positive
		// for a negative arcAngle.
		giantCombat.putHandUpThreshold = Mathf.Abs(arcAngle * 0.35f);

		if (playerInput.mouseDown)
		{
			// Only frames with the button held update the stored direction, so the gizmo keeps the
			// last click's direction after release.
			currentDir = playerInput.clickedDirection;
		}
	}

	private void OnDrawGizmos()
	{
		// No other method of this class sets _trans, so it is fetched here on first use.
		if (!_trans) { _trans = transform; }

		if (playerInput.mouseDown)
		{
			// Rotating the offset by plus and minus half the arc gives the slice's two edges,
			// centred on the clicked point.
			DrawPieSlice(
				new Color(1.0f, 1.0f, 0.0f, 0.5f),
				giantCurve.Rotate(playerInput.clickedPosition - _trans.position, arcAngle * 0.5f),
				giantCurve.Rotate(playerInput.clickedPosition - _trans.position, -arcAngle * 0.5f));
		}
		else
		{
			DrawPieSlice(
				new Color(1.0f, 1.0f, 0.0f, 0.5f),
				giantCurve.Rotate(currentDir.dir, arcAngle * 0.5f),
				giantCurve.Rotate(currentDir.dir, -arcAngle * 0.5f));
		}

		Vector3 box = new Vector3(0.2f, 0.2f, 0.2f);
		Gizmos.color = new Color(0.0f, 0.0f, 1.0f, 0.5f);
		Gizmos.DrawCube(_trans.position + currentDir.handDir * handRange, box);

		Gizmos.color = new Color(1.0f, 0.0f, 1.0f, 0.5f);
		Gizmos.DrawCube(_trans.position + currentDir.clubDir * clubRange, box);
	}

	/// <summary>
	/// Draws both radii from the object's position, then the arc between them as straight segments.
	/// Each point is slerped toward rhs and becomes the start of the next step.
	/// </summary>
	private void DrawPieSlice(Color c, Vector3 lhs, Vector3 rhs)
	{
		const int divisions = 10;

		Gizmos.color = c;
		Gizmos.DrawLine(_trans.position, _trans.position + lhs);

		for (int i = 0; i < divisions; ++i)
		{
			float t = (float)i / divisions;
			Vector3 dir = Vector3.Slerp(lhs, rhs, t);

			Gizmos.DrawLine(_trans.position + lhs, _trans.position + dir);

			lhs = dir;
		}

		Gizmos.DrawLine(_trans.position, _trans.position + rhs);
		// t only reaches 0.9 in the loop, so this last segment closes the gap to rhs.
		Gizmos.DrawLine(_trans.position + lhs, _trans.position + rhs);
	}
}
