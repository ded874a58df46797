/*
 * Tests crossbow bolts in a simulated scene. Crossbow builds a launcher whose shared bolt prefab
 * gets its projectile parts fitted once. Giant lays a ground plane and places the giant target.
 * Each test fires, runs the host for a few seconds, then finds landed bolts by their
 * "Impact(Clone)" objects. Some tests raise FiringCalc.gravity to 80, so Dispose puts it back to
 * 9.81 before the base reset, and later tests start from the default.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Random = UnityEngine.Random;

public class CrossbowTests : EngineTest, IDisposable
{
	/// <summary>
	/// These are layer numbers, not masks. The bolt's raycast mask combines both, so with 8 and 9
	/// it is (1&lt;&lt;8)|(1&lt;&lt;9) = 768.
	/// </summary>
	const int Ground = 8, Body = 9;

	/// <summary>
	/// The class lists IDisposable again, so interface calls land on this hiding method. It
	/// restores gravity first and then lets the base reset the host.
	/// </summary>
	public new void Dispose() { FiringCalc.gravity = 9.81f; base.Dispose(); }

	static Balista Crossbow(float x, float z)
	{
		GameObject bolt = Resources.Load<GameObject>("Bolt");
		// Resources.Load can hand back the same prefab on a later call. Checking for
		// BalistaProjectile keeps a second Crossbow call from adding every component twice.
		if (bolt.GetComponent<BalistaProjectile>() == null)
		{
			bolt.AddComponent<Rigidbody>();
			BalistaProjectile p = bolt.AddComponent<BalistaProjectile>();
			p.descriptor = bolt.AddComponent<UnitDescriptor>();
			p.descriptor.materializationEffect = Resources.Load<GameObject>("Launch");
			p.fireEffect = bolt.AddComponent<ParticleEmitter>();
			// The bolt copies FiringCalc.gravity when it is first fitted, so tests set gravity
			// before their first Crossbow call.
			p.gravity = FiringCalc.gravity; p.damage = 10; p.useRaycast = true;
			p.raycastLayers = (1 << Ground) | (1 << Body);
			p.effect = Resources.Load<GameObject>("Impact");
		}
		Balista b = new GameObject("Balista").AddComponent<Balista>();
		b.firePosition = new GameObject("Fire").transform;
		// The fire point sits 2 units above the ground at the given x and z.
		b.firePosition.position = new Vector3(x, 2, z);
		b.projectiles = new[] { bolt };
		return b;
	}

	static Vector3[] Impacts()
	{
		// Each landed bolt leaves one Impact clone, so the array length is the number of hits.
		return UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name == "Impact(Clone)").Select(t => t.position).ToArray();
	}

	static GameObject Giant(bool withCollider = false)
	{
		GameObject ground = new GameObject("Ground") { layer = Ground };
		ground.AddComponent<BoxCollider>().size = new Vector3(200, 1, 200);
		// The 1-unit-thick box is centred at y -0.5, which puts its top face at y 0.
		ground.transform.position = new Vector3(0, -0.5f, 0);
		new GameObject("Camera").AddComponent<CameraShaker>();
		// The giant stays inactive until SetActive(true), so its tag, layer and components are all
		// set before its scripts wake.
		GameObject giant = Hidden("Giant");
		giant.tag = "Giant";
		giant.layer = Body;
		giant.transform.position = new Vector3(0, 0, 20);
		if (withCollider)
		{
			giant.AddComponent<BoxCollider>().size = new Vector3(2, 8, 2);
			giant.AddComponent<Health>();
			giant.AddComponent<GiantHealth>();
		}
		giant.SetActive(true);
		return giant;
	}

	[Fact]
	public void SquadVolleyLandsAroundTheGiant()
	{
		FiringCalc.gravity = 80f;
		// A fixed seed makes the squad's volley repeatable. Four crossbows stand at x -12 to 12
		// and z 36, which is 16 units behind the giant at z 20.
		Random.InitState(13);
		GameObject giant = Giant();
		BalistaSquad squad = Hidden<BalistaSquad>("Squad");
		squad.spawner = new GameObject("Spawner").AddComponent<GiantSpawner>();
		squad.groundLayers = 1 << Ground;
		squad.balistas = new[] { Crossbow(-12, 36), Crossbow(-4, 36), Crossbow(4, 36), Crossbow(12, 36) };
		Show(squad);
		squad.Begin();
		Host.RunSeconds(30);
		Vector3[] hits = Impacts();
		Assert.Equal(4, hits.Length);
		Assert.All(hits, p => Assert.InRange(Vector3.Distance(p, giant.transform.position), 0f, 10f));
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData(45f, 11f)]
	[InlineData(100f, 6f)]
	public void LobbedBoltLandsOnTheAimPoint(float angle, float distance)
	{
		FiringCalc.gravity = 80f;
		Giant();
		Balista b = Crossbow(0, 0);
		Vector3 aim = new Vector3(0, 0, distance);
		// Two cases are tested: 45° aimed 11 units out, and 100°, past vertical, aimed 6 units
		// out. After 2.2 s exactly one impact must lie within 2 units of the aim point.
		b.Fire(FiringCalc.VelocityForLobAngle(b.firePosition.position, aim, angle));
		Host.RunSeconds(2.2f);
		Assert.InRange(Vector3.Distance(Impacts().Single(), aim), 0f, 2f);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void BoltDamagesWhatItHitsThroughUnitOrHealth(bool unit)
	{
		GameObject giant = Giant(true);
		if (unit)
			giant.AddComponent<Unit>();
		Balista b = Crossbow(0, 10);
		// One step lets the giant's Health and GiantHealth start before the bolt is fired at a
		// point 3 units up its 8-unit-high box.
		Host.Step();
		b.Fire(FiringCalc.VelocityForLobAngle(b.firePosition.position, giant.transform.position + Vector3.up * 3, 20));
		Host.RunSeconds(2.5f);
		Assert.Equal(90, giant.GetComponent<GiantHealth>().health);
		// Both cases, with or without Unit, expect health 90 after one bolt of damage 10. The 18
		// to 20 range covers the box's near face at z 19.
		Assert.InRange(Impacts().Single().z, 18f, 20f);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void BodyThrowersThrowForwardThenBack()
	{
		BodyThrowers show = new GameObject("Show").AddComponent<BodyThrowers>();
		show.player = show.gameObject.AddComponent<AudioPlayer>();
		show.gameObject.AddComponent<AudioSource>();
		show.clubSound = Resources.Load<AudioAsset>("Club");
		show.clubSound.clip = Resources.Load<AudioClip>("Club");
		show.balistas = new[] { Crossbow(0, 0), Crossbow(10, 0) };
		show.targets = new[] { new GameObject("T0").transform, new GameObject("T1").transform };
		show.targets[0].position = new Vector3(0, 0, 10);
		show.targets[1].position = new Vector3(10, 0, 14);
		Giant();
		Host.Step();
		show.BeginShow();
		Host.RunSeconds(5f);
		// Targets sit at z 10 and 14. Truncating the impact z values to int gives two 9s and two
		// 13s, which means each target is hit twice just short of it.
		Assert.Equal(new[] { 9, 9, 13, 13 }, Impacts().Select(p => (int)p.z).OrderBy(z => z));
		Assert.Empty(Host.errors);
	}
}
