/*
 * Tests grid movement on lattices built by Lattice. Unit attaches a GridNavigator at a fixed speed
 * plus a behaviour chosen by type name. The tests check spawned units walking the grid, link
 * reservation, each behaviour's next-node rule and starting targets, and a unit striking back at
 * the giant. Connections are always ordered east, west, north, south, so connections[1] is the
 * west link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GridTests : EngineTest
{
	/// A w x h lattice of nodes 4 apart, node y*w+x at (4x, 0, 4y); links east, west, north, south (-1 at the edges), all free.
	static Grid Lattice(int w, int h)
	{
		Grid grid = Hidden<Grid>("Grid");
		grid.nodes = new List<Node>();
		for (int i = 0; i < w * h; i++)
		{
			// For w = 3, i = 5 gives x = 2 and y = 1, so the node sits at (8, 0, 4).
			int x = i % w, y = i / w;
			Node n = new Node(new Vector3(x * 4, 0, y * 4), new Vector2(x, y)) { nodeIndex = i };
			n.connections = new[] { Link(x < w - 1, i + 1, Direction.East), Link(x > 0, i - 1, Direction.West), Link(y < h - 1, i + w, Direction.N), Link(y > 0, i - w, Direction.S) };
			grid.nodes.Add(n);
		}
		Show(grid);
		return grid;
	}

	static Connection Link(bool exists, int target, Direction d)
	{
		// A target of -1 marks a missing edge link. Every link starts available.
		return new Connection(exists ? target : -1, d) { available = true };
	}

	static GridNavigator Unit(GameObject go, string behaviour)
	{
		GridNavigator nav = go.AddComponent<GridNavigator>();
		// Min and max speed are both 8, so speed is fixed and a 4-unit link takes 0.5 s.
		nav.minSpeed = nav.maxSpeed = 8;
		// The behaviour is added by type name, and the cast throws if that type is not a
		// GridBehaviour.
		nav.behaviour = (GridBehaviour)go.AddComponent(behaviour);
		nav.behaviour.navigator = nav;
		return nav;
	}

	[Fact]
	public void TriggeredSpawnerSendsUnitsWalkingTheGridNodeByNode()
	{
		Grid grid = Lattice(3, 3);
		GameObject peasant = Resources.Load<GameObject>("Peasant");
		peasant.AddComponent<GridMover>();
		Unit(peasant, "FollowRoadBehaviour");
		SpawnOnKaput house = Hidden<SpawnOnKaput>("House");
		house.transform.position = new Vector3(-4, 0, -5);
		house.spawnTypes.Add(new SpawnType { prefab = peasant });
		house.startingTargets.Add(grid.nodes[0]);
		SpawnOnTrigger trigger = house.gameObject.AddComponent<SpawnOnTrigger>();
		trigger.spawner = house;
		trigger.spawnTime = 2.5f;
		house.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		GameObject giant = new GameObject("Giant");
		// The giant moves left at 10 units per second from (0, 0, -5) into the house's trigger box
		// at x -4.
		giant.AddComponent<Rigidbody>().velocity = Vector3.left * 10;
		giant.AddComponent<BoxCollider>().size = Vector3.one * 2;
		giant.transform.position = new Vector3(0, 0, -5);
		Show(house);
		List<int> targets = new List<int>();
		for (int f = 0; f < 260; f++)
		{
			Host.Step();
			GridNavigator first = UnityEngine.Object.FindObjectOfType<GridNavigator>();
			// Only changes of the first navigator's target are recorded, so a held target counts
			// once.
			if (first != null && first.target != null && (targets.Count == 0 || targets.Last() != first.target.nodeIndex))
				targets.Add(first.target.nodeIndex);
		}
		// The first ten targets run around the outer ring, 0 to 2 to 8 to 6 and back to 0, then
		// onward to 1. Node 4 in the middle is never visited.
		Assert.Equal(new[] { 0, 1, 2, 5, 8, 7, 6, 3, 0, 1 }, targets.Take(10));
		Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<GridMover>().Length);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void NavigatorReservesTheLinkBackFromItsTargetAndFreesItOnArrival()
	{
		Grid grid = Lattice(3, 1);
		GridNavigator nav = Unit(Hidden("Unit"), "FollowRoadBehaviour");
		nav.nextTarget = grid.nodes[0];
		Show(nav);
		// Node i's west link leads back toward node i-1. That is the link a navigator heading to
		// node i reserves.
		Func<int, bool> westFree = i => grid.nodes[i].connections[1].available;
		Host.Step();
		// After one step the unit is heading to node 1, so only node 1's west link is taken.
		Assert.Equal(new[] { true, false, true }, new[] { 0, 1, 2 }.Select(westFree));
		Host.RunSeconds(0.6f);
		Assert.Same(grid.nodes[2], nav.target);
		// After 0.6 s the first 0.5 s link is done. Node 1's link is freed and node 2's is
		// reserved.
		Assert.Equal(new[] { true, true, false }, new[] { 0, 1, 2 }.Select(westFree));
		UnityEngine.Object.Destroy(nav.gameObject);
		Host.Step();
		// Destroying the navigator frees its reservation.
		Assert.True(westFree(2));
	}

	/// Node 4 of a 3 x 3 lattice, reached from node 3 (heading east) with the giant beyond node 7; blocked: bits of node 4's links (E, W, N, S) taken.
	[Theory]
	[InlineData("FollowRoadBehaviour", 0, 0, 5)]
	[InlineData("FollowRoadBehaviour", 0, 1, 7)]
	[InlineData("RandomGridBehaviour", 0, 12, 5)]
	[InlineData("SpearmanBehaviour", 0, 0, 7)]
	[InlineData("PeasantBehaviour", 0, 0, 7)]
	[InlineData("PeasantBehaviour", 1, 0, 1)]
	[InlineData("PeasantBehaviour", 2, 0, 5)]
	[InlineData("HorseBehaviour", 0, 0, 7)]
	[InlineData("HorseBehaviour", 1, 0, 5)]
	[InlineData("SingleCrossHorizontalBehaviour", 0, 0, 5)]
	public void EachBehaviourChoosesTheNextLinkByItsRule(string behaviour, int setting, int blocked, int expected)
	{
		Grid grid = Lattice(3, 3);
		// The giant at (4, 0, 20) lies north, past node 7 at (4, 0, 8).
		new GameObject("Giant") { tag = "Giant" }.transform.position = new Vector3(4, 0, 20);
		GridNavigator nav = Unit(Hidden("Unit"), behaviour);
		if (nav.behaviour is PeasantBehaviour)
			((PeasantBehaviour)nav.behaviour).peasantBehaviourType = (PeasantBehaviour.PeasantBehaviourType)setting;
		if (nav.behaviour is HorseBehaviour)
			((HorseBehaviour)nav.behaviour).attackChange = setting;
		nav.SetNode(grid.nodes[4]);
		Show(nav);
		Host.Step();
		for (int i = 0; i < 4; i++)
			grid.nodes[4].connections[i].available = (blocked & 1 << i) == 0;
		// The rule is called five times, so a random behaviour must give the same answer every
		// time.
		for (int n = 0; n < 5; n++)
			Assert.Equal(expected, nav.behaviour.ChooseNextNode(grid.nodes[4], grid.nodes[3]).target);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void AUnitTheGiantHitAttacksItOnceASwingWhileItIsClose()
	{
		GiantSpawner spawner = Hidden<GiantSpawner>("Spawner");
		GiantHealth giant = Hidden<GiantHealth>("Giant");
		giant.gameObject.AddComponent<Health>();
		GameObject knight = Hidden("Knight");
		knight.transform.position = new Vector3(2, 0, 0);
		Health health = knight.AddComponent<Health>();
		knight.AddComponent<Animation>().AddClip(new AnimationClip { length = 1.5f }, "stab");
		AttackOnGiantClose attack = knight.AddComponent<AttackOnGiantClose>();
		attack.attackAnimation = "stab";
		attack.distanceToAttack = 5;
		attack.damage = 10;
		attack.navigator = knight.AddComponent<GridNavigator>();
		Show(spawner, giant, health);
		Host.Step();
		// Damage of 0 from the giant marks it as the knight's attacker without hurting the knight.
		health.Damage(0, giant.gameObject);
		Host.RunSeconds(3f);
		// The knight is 2 units away, inside its attack distance of 5. Over 3 s, a 1.5 s stab
		// allows two swings of 10, and the test expects health 80.
		Assert.Equal(80, giant.health);
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData("PeasantBehaviour", "PeasantBehaviour", new[] { 5, 3, 7, 1 })]
	[InlineData("SpearmanBehaviour", "SpearmanBehaviour", new[] { 5, 3, 7, 1 })]
	[InlineData("NorthKnightBehaviour", "SingleCrossHorizontalBehaviour", new[] { 4, 8, 2 })]
	[InlineData("SouthKnightBehaviour", "SingleCrossHorizontalBehaviour", new[] { 4, 8, 2 })]
	public void BehavioursSetUpTheirStartingTargets(string behaviour, string moving, int[] expected)
	{
		Grid grid = Lattice(3, 3);
		GridNavigator nav = Unit(Hidden("Unit"), behaviour);
		// The extra SingleCrossHorizontalBehaviour is there for the knight behaviours to switch
		// to, as the expected type names show.
		nav.gameObject.AddComponent<SingleCrossHorizontalBehaviour>();
		nav.SetNode(grid.nodes[4]);
		Show(nav);
		Host.Step();
		// From node 4, peasants and spearmen list the neighbours east, west, north and south (5,
		// 3, 7, 1). Knights list 4, 8 and 2.
		Assert.Equal(expected, nav.startingTargets.Select(n => n.nodeIndex));
		Assert.Equal(moving, nav.behaviour.GetType().Name);
		Assert.Empty(Host.errors);
	}
}
