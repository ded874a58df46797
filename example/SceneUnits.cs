// The game scene's crossbows and grid units.
using System.Collections.Generic;
using UnityEngine;

static partial class Scenes
{
	/// <summary>
	/// Read by the unit-following script, which asks the activator for its navigator after R is
	/// pressed.
	/// </summary>
	public static BalistaSquad squad;
	public static ActivateOnGiantInRange activator;

	/// A crossbow squad beside the start of the path, firing bolts that fall at FiringCalc's pull.
	static BalistaSquad Crossbows(GiantSpawner spawner)
	{
		// Set before the projectile copies it below, so the bolt and the firing calculation share
		// the value 80.
		FiringCalc.gravity = 80f;
		GameObject bolt = Asset<GameObject>("Bolt");
		bolt.AddComponent<Rigidbody>();
		BalistaProjectile p = bolt.AddComponent<BalistaProjectile>();
		p.descriptor = bolt.AddComponent<UnitDescriptor>();
		p.descriptor.materializationEffect = Asset<GameObject>("BoltLaunch");
		p.fireEffect = bolt.AddComponent<ParticleEmitter>();
		p.gravity = FiringCalc.gravity;
		p.damage = 5;
		p.useRaycast = true;
		// A mask of 1 selects only layer 0; the squad's ground mask below is the same.
		p.raycastLayers = 1;
		// Clones of this impact effect are what the script's bolt watch counts.
		p.effect = Asset<GameObject>("BoltImpact");
		Make<CameraShaker>("CameraShaker");
		squad = Make<BalistaSquad>("BalistaSquad");
		squad.spawner = spawner;
		squad.groundLayers = 1;
		List<Balista> all = new List<Balista>();
		// Places three crossbows at x = 25 and z 30, 40 and 50, each firing from 2 units up, all
		// with the one bolt prefab.
		foreach (float z in new[] { 30f, 40f, 50f })
		{
			Balista b = Make<Balista>("Balista", squad.transform);
			b.transform.position = new Vector3(25, 0, z);
			b.firePosition = Make("FirePosition", b.transform).transform;
			b.firePosition.position = new Vector3(25, 2, z);
			b.projectiles = new[] { bolt };
			all.Add(b);
		}
		squad.balistas = all.ToArray();
		return squad;
	}

	/// A 4 x 4 grid of nodes 6 apart beside the second segment, a barracks that sends peasants onto it
	/// when the giant walks into its trigger, and key R's activator.
	static void GridUnits()
	{
		Grid grid = Make<Grid>("Grid");
		grid.nodes = new List<Node>();
		for (int i = 0; i < 16; i++)
		{
			// For node i, x = i % 4 and y = i / 4. Node 6, for example, gives x 2, y 1 and
			// position (2, 0, 96), linking east to 7, west to 5, north to 10 and south to 2.
			int x = i % 4, y = i / 4;
			Node n = new Node(new Vector3(-10 + x * 6, 0, 90 + y * 6), new Vector2(x, y)) { nodeIndex = i };
			n.connections = new[] { Link(x < 3, i + 1, Direction.East), Link(x > 0, i - 1, Direction.West), Link(y < 3, i + 4, Direction.N), Link(y > 0, i - 4, Direction.S) };
			grid.nodes.Add(n);
		}
		GameObject peasant = Asset<GameObject>("GridPeasant");
		peasant.AddComponent<GridMover>();
		GridNavigator nav = peasant.AddComponent<GridNavigator>();
		nav.minSpeed = 3;
		nav.maxSpeed = 5;
		PeasantBehaviour walk = peasant.AddComponent<PeasantBehaviour>();
		walk.navigator = nav;
		walk.peasantBehaviourType = PeasantBehaviour.PeasantBehaviourType.WalkNearRoad;
		nav.behaviour = walk;
		SpawnOnKaput barracks = Make<SpawnOnKaput>("Barracks");
		barracks.transform.position = new Vector3(-10, 0, 80);
		barracks.spawnTypes.Add(new SpawnType { prefab = peasant });
		// Spawned peasants start toward node 0 at (-10, 0, 90), 10 units north of the barracks.
		barracks.startingTargets.Add(grid.nodes[0]);
		SpawnOnTrigger trigger = barracks.gameObject.AddComponent<SpawnOnTrigger>();
		trigger.spawner = barracks;
		trigger.spawnTime = 5;
		trigger.spawnInterval = 2;
		BoxCollider box = barracks.gameObject.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(30, 4, 4);
		// The offset centres the trigger at (0, 0, 65), spanning x -15 to 15 and z 63 to 67, which
		// the second segment crosses near x 1.
		box.center = new Vector3(10, 0, -15);
		activator = Make<ActivateOnGiantInRange>("NavigatorActivator");
		activator.nodeRange = 30;
	}

	/// <summary>
	/// A missing neighbour gets index -1. Every link is marked available.
	/// </summary>
	static Connection Link(bool exists, int target, Direction d)
	{
		return new Connection(exists ? target : -1, d) { available = true };
	}
}
