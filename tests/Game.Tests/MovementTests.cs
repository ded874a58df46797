/*
 * Builds a two-segment level and a giant prefab, then checks how the giant spawns on and follows
 * the segments, strafes beside the curve and leaves a segment; how control-point curves, Bezier
 * pieces and compounded curves give positions, derivatives and lengths; and how the speed
 * component ramps between walking, running and stopping. LevelScene supplies the camera, segments,
 * giant prefab and trigger helpers that LevelTests also uses.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// A level of two segments, A (0,0,0)-(0,0,20) and B (0,0,20)-(0,0,50), and a giant prefab that follows them.
public abstract class LevelScene : EngineTest
{
	protected LevelSegment _a, _b;
	protected Camera _cam;

	protected static LevelSegment Segment(string name, params Vector3[] pts)
	{
		LevelSegment seg = Hidden<LevelSegment>(name);
		seg.curve = seg.gameObject.AddComponent<CurveObject>();
		seg.curve.points = new List<CurveControlPoint>();
		foreach (Vector3 p in pts)
			seg.curve.points.Add(new CurveControlPoint(p, Vector3.zero));
		return seg;
	}

	protected GiantSpawner Level()
	{
		_cam = Hidden<Camera>("Camera");
		// The MainCamera tag lets Camera.main find this camera.
		_cam.gameObject.tag = "MainCamera";
		Show(_cam);
		_a = Segment("A", Vector3.zero, new Vector3(0, 0, 20));
		_b = Segment("B", new Vector3(0, 0, 20), new Vector3(0, 0, 50));
		// A leads to B both through nextSegment and through its curve's connection; A's speed is
		// 8.
		_a.nextSegment = _b; _a.curve.connection = _b.curve; _a.speed = 8;
		GameObject giant = Resources.Load<GameObject>("Giant");
		PlayerInput input = giant.AddComponent<PlayerInput>();
		input.rootTransform = giant.transform;
		giant.AddComponent<GiantSpeedProperties>();
		giant.AddComponent<Rigidbody>(); giant.AddComponent<BoxCollider>();
		GiantCombat combat = giant.AddComponent<GiantCombat>();
		combat.playerInput = input;
		GiantFollowCurve follow = giant.AddComponent<GiantFollowCurve>();
		follow.rootTransform = giant.transform; follow.giantCombat = combat; follow.playerInput = input; follow.currentSegment = _a;
		GiantSpawner spawner = Hidden<GiantSpawner>("Spawner");
		// The spawn point is the spawner's own transform unless a test replaces it.
		spawner.prefab = giant; spawner.spawnPoint = spawner.transform; spawner.firstSegment = _a;
		Show(_a, _b);
		return spawner;
	}

	protected static T Trigger<T>(string name) where T : Component
	{
		T t = Hidden<T>(name);
		t.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		// At x 500, away from the level along z, it fires only once a test moves it.
		t.transform.position = new Vector3(500, 0, 0);
		return t;
	}

	protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
	{
		// Compares the distance between the vectors, not each component, with the tolerance.
		Assert.True((expected - actual).magnitude < tolerance, "expected " + expected + " got " + actual);
	}
}

public class MovementTests : LevelScene
{
	[Fact]
	public void GiantSpawnsOnTheSplineAndWalksAlongTheSegmentsWithSidewaysInput()
	{
		GiantSpawner spawner = Level();
		// Segments are raised to y 2 while the spawn point sits at (5,9,5); the giant appearing at
		// (0,2,0) shows it spawns at the start of A.
		_a.transform.position = _b.transform.position = new Vector3(0, 2, 0);
		spawner.spawnPoint = new GameObject("SpawnPoint").transform;
		spawner.spawnPoint.position = new Vector3(5, 9, 5);
		spawner.spawnOnStart = true;
		LevelSpline spline = Hidden<LevelSpline>("Spline");
		spline.curve = _a.curve;
		GiantInput giantInput = Hidden<GiantInput>("GiantInput");
		KillSegements kill = Hidden<KillSegements>("Kill");
		kill.spawner = spawner;
		GameObject heard = null, told = null;
		System.Action<GameObject> listener = g => heard = g;
		Messenger<GameObject>.AddListener("OnGiantSpawned", listener);
		spawner.onSpawned += g => told = g;
		Show(spline, giantInput, kill, spawner);
		Host.Step();
		// Removed right after the spawn step, so the static listener does not outlive this test.
		Messenger<GameObject>.RemoveListener("OnGiantSpawned", listener);
		GameObject giant = spawner.instance;
		Assert.True(heard == giant && told == giant);
		Near(new Vector3(0, 2, 0), giant.transform.position);
		Assert.True(AudioManager.instance.GetComponentInChildren<AudioSource>().isPlaying);
		Assert.False(PlayerInput.enableInput);
		List<LevelSegment> left = new List<LevelSegment>();
		spawner.SegmentLeft += left.Add;
		kill.Begin();
		Host.RunSeconds(1.5f);
		// After 1.5 s the giant has moved 1 to 5 units along z, facing forward.
		Assert.InRange(giant.transform.position.z, 1f, 5f);
		Near(Vector3.forward, giant.transform.forward);
		Input.SetAxis("Horizontal", -0.5f);
		Host.RunSeconds(1.6f);
		Assert.True(PlayerInput.enableInput);
		// Half-left input for 1.6 s puts the giant 5 units left of the curve; releasing it brings
		// it back to x 0.
		Assert.Equal(-5f, giant.transform.position.x, 2);
		Input.SetAxis("Horizontal", 0);
		Host.RunSeconds(1f);
		// SegmentLeft reports A once, as the giant moves onto B.
		Assert.Equal(new[] { _a }, left.ToArray());
		Assert.Same(_b, giant.GetComponent<GiantFollowCurve>().currentSegment);
		Assert.Equal(0f, giant.transform.position.x, 2);
		Assert.True(giant != null);
		Host.RunSeconds(3f);
		// Unity's == reports the destroyed giant as null.
		Assert.True(giant == null);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void StrafingPutsTheMoverBesideTheCurveOnTheSideStrafedTo()
	{
		PlayerInput.enableInput = false;
		LevelSegment seg = Segment("S", Vector3.zero, new Vector3(0, 0, 20));
		PlayerInput input = Hidden<PlayerInput>("Input");
		// The root sits at z 10, halfway along the 20-unit segment.
		input.rootTransform = new GameObject("Root") { transform = { position = new Vector3(0, 0, 10) } }.transform;
		GiantFollowCurve follow = Hidden<GiantFollowCurve>("Follow");
		follow.enabled = false;
		follow.rootTransform = input.rootTransform; follow.currentSegment = seg;
		GiantStrafeAlong strafe = Hidden<GiantStrafeAlong>("Strafer");
		strafe.transform.position = input.rootTransform.position;
		strafe.giantFollowCurve = follow; strafe.playerInput = input;
		strafe.mover = Hidden<GiantMover>("Mover");
		strafe.mover.rootTransform = new GameObject("MovedRoot").transform;
		Show(seg, input, follow, strafe, strafe.mover);
		Input.SetAxis("Horizontal", 1);
		Host.RunSeconds(0.5f);
		Input.SetAxis("Horizontal", 0);
		// Full right input for 0.5 s puts the mover about 4 units right of the curve, level with
		// the root at z 10.
		Near(new Vector3(4, 0, 10), strafe.mover.transform.position, 0.3f);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void ACurveObjectBuildsEachPieceFromItsOwnPointsMovedOnceToTheObject()
	{
		CurveObject curve = Segment("S", Vector3.zero, new Vector3(0, 0, 10), new Vector3(0, 0, 20)).curve;
		curve.transform.position = new Vector3(5, 0, 0);
		curve.points[0].outRotation = Quaternion.Euler(0, 0, 90);
		// The object at x 5 shifts every point once, so point 0 reads (5,0,0), not (10,0,0).
		Near(new Vector3(5, 0, 0), curve.Get().GetPositionAlongCurve(0));
		curve.MarkDirty();
		Near(new Vector3(5, 0, 0), curve.Get().GetPositionAlongCurve(0));
		// The out rotation on point 0 bends the curve, so its tangent at t 1 points down.
		Near(Vector3.down, curve.Get().DerivativeAt(1).normalized);
		curve.circle = true;
		curve.MarkDirty();
		// With circle set, t 1 still ends at the last point, (5,0,20).
		Near(new Vector3(5, 0, 20), curve.Get().GetPositionAlongCurve(1));
		curve.transform.position = new Vector3(5, 0, 3);
		curve.Center();
		// Center leaves the mean of the three points at the object's position.
		Near(new Vector3(5, 0, 3), (curve.points[0].pos + curve.points[1].pos + curve.points[2].pos) / 3);
	}

	[Fact]
	public void BezierGivesItsPointsDerivativeAndLength()
	{
		// k is the usual handle length for a cubic Bezier approximating a quarter of a unit
		// circle.
		const float k = 0.5522847f;
		Bezier quarter = new Bezier(new Vector3(1, 0, 0), new Vector3(1, k, 0), new Vector3(k, 1, 0), new Vector3(0, 1, 0));
		Near(new Vector3(0.70711f, 0.70711f, 0), quarter.GetPositionAlongCurve(0.5f));
		// The derivative at 0 is 3 × (P1 − P0) = (0, 3k, 0), and the length is near the quarter
		// circumference π/2.
		Near(new Vector3(0, 3 * k, 0), quarter.DerivativeAt(0));
		Assert.Equal(Mathf.PI / 2, quarter.length, 2);
		// By symmetry, half the length is reached at t 0.5.
		Assert.Equal(0.5f, quarter.Reparameterize(0.5f, 4), 3);
	}

	[Fact]
	public void CompoundedCurveJoinsPieces()
	{
		CompoundedCurve c = new CompoundedCurve();
		c.Add(new Bezier(Vector3.zero, new Vector3(0, 0, 2), new Vector3(0, 0, 6), new Vector3(0, 0, 8)));
		c.Add(new Line(new Vector3(0, 0, 12), new Vector3(0, 0, 20)));
		// The Bezier covers z 0 to 8 and the line z 12 to 20; a total of 20 means the gap from 8
		// to 12 is joined in.
		Assert.Equal(20f, c.length, 2);
		// 0.6 × 20 = 12 is the start of the line; 0.8 × 20 = 16.
		Near(new Vector3(0, 0, 12), c.GetPositionAlongCurve(c.Reparameterize(0.6f, 4)), 0.05f);
		Near(new Vector3(0, 0, 16), c.GetPositionAlongCurve(c.Reparameterize(0.8f, 4)));
		Near(new Vector3(0, 0, 20), c.points.destination);
	}

	[Theory]
	[InlineData("Run", 10.25f, 12.5f)]
	[InlineData("Stop", 4f, 0f)]
	[InlineData("Walk", 8f, 8f)]
	public void SpeedRampsFromWalkingOverThreeSeconds(string call, float half, float end)
	{
		GiantSpeedProperties speed = Hidden<GiantSpeedProperties>("Giant");
		Show(speed);
		// The expected values fit walking 8 and running 12.5, changing linearly over 3 s: halfway
		// to running gives (8 + 12.5) / 2 = 10.25, halfway to stopping 4.
		speed.Walk(0);
		Host.Step();
		if (call == "Run") speed.Run(); else if (call == "Stop") speed.Stop(); else speed.Walk();
		Host.RunSeconds(1.5f);
		Assert.Equal(half, speed.speed, 1);
		Host.RunSeconds(1.6f);
		Assert.Equal(end, speed.speed);
		// moving is false only when the speed ends at 0.
		Assert.Equal(end != 0, speed.moving);
	}
}
