// The game scene, as its scene file would hold it: camera rig, terrain, two level segments with their
// curves, the giant's spawner and prefab, the level's phases, the screens and the HUD.
using System.Collections.Generic;
using UnityEngine;

static partial class Scenes
{
	public static GameScreen gameScreen;
	public static GiantSpawner spawner;
	public static List<LevelPhase> phases;
	static GameObject giantPrefab;

	public static void Game()
	{
		CameraControl control = Make<CameraControl>("CameraControl");
		control.mainCamera = MainCamera();
		control.layers = new List<CameraLayer>();
		CameraFollowGiantCurve follow = Make<CameraFollowGiantCurve>("FollowCamera");
		follow.settings = new CameraFollowGiantCurve.CameraSettings();
		control.mainScript = follow;

		BoxCollider terrain = Make<BoxCollider>("Terrain");
		terrain.size = new Vector3(400, 1, 400);
		terrain.center = new Vector3(0, -0.5f, 150);

		LevelSegment first = Segment("Segment1", new Vector3(0, 0, 0), new Vector3(0, 0, 60));
		LevelSegment second = Segment("Segment2", new Vector3(0, 0, 60), new Vector3(20, 0, 140));
		first.nextSegment = second;
		first.curve.connection = second.curve;

		spawner = Make<GiantSpawner>("GiantSpawner");
		spawner.spawnPoint = Make("SpawnPoint").transform;
		spawner.firstSegment = first;
		spawner.prefab = GiantPrefab(first);
		follow.giantSpawner = spawner;
		spawner.gameObject.AddComponent<GiantSpeedProperties>();
		KillSegements kill = spawner.gameObject.AddComponent<KillSegements>();
		kill.spawner = spawner;
		Make("GiantInput").AddComponent<GiantInput>();

		SpawnManager spawns = Make<SpawnManager>("SpawnManager");
		spawns.firstSegment = first;
		spawns.spawner = spawner;

		InitPhase init = Make<InitPhase>("InitPhase");
		init.giantSpawner = spawner;
		init.spawnManager = spawns;
		init.killSegs = kill;
		init.firstSegmentName = first.name;
		GamePhase game = Make<GamePhase>("GamePhase");
		phases = new List<LevelPhase> { init, game };
		foreach (LevelPhase p in phases)
		{
			p.unlocks = new List<LevelPhase>();
			p.deactivates = new List<LevelPhase>();
			p.unlockOnFailure = new List<LevelPhase>();
		}
		init.unlocks.Add(game);
		game.gameObject.SetActive(false);
		built.Remove(game.gameObject);
		LevelSetup setup = Make<LevelSetup>("LevelSetup");
		setup.phases = phases;

		gameScreen = Make<GameScreen>("GameScreen");
		gameScreen.screen = global::Screens.game;
		gameScreen.pauseIcon = Texture("pauseIcon", 64, 64);
		gameScreen.clickSound = Sound("click", 0.2f);
		PauseScreen pause = Make<PauseScreen>("PauseScreen");
		pause.screen = global::Screens.pause;
		pause.playIcon = Texture("playIcon", 64, 64);
		pause.dialogBackground = Texture("dialog", 1080, 400);
		pause.titleStyle = Style("pauseTitle", "");
		pause.buttonsStyle = Style("pauseButtons", "");
		pause.clickSound = gameScreen.clickSound;
		Screens(gameScreen, pause);

		ScoreDisplay score = Make<ScoreDisplay>("ScoreDisplay");
		score.scoring = spawner.prefab.GetComponent<Scoring>();
		score.textStyle = Style("scoreText", "");
		score.scoreStyle = Style("scoreNumber", "");
		Finish();
	}

	static LevelSegment Segment(string name, Vector3 from, Vector3 to)
	{
		LevelSegment segment = Make<LevelSegment>(name);
		segment.curve = Make<CurveObject>(name + "Curve", segment.transform);
		segment.curve.points = new List<CurveControlPoint>();
		foreach (Vector3 p in new[] { from, to })
			segment.curve.points.Add(new CurveControlPoint(p, Vector3.forward) { pos = p });
		segment.entities = new SpawnEntity[0];
		return segment;
	}

	/// The giant's prefab: a root that walks the curves and takes the player's input.
	static GameObject GiantPrefab(LevelSegment first)
	{
		if (giantPrefab != null)
		{
			giantPrefab.GetComponent<GiantFollowCurve>().currentSegment = first;
			return giantPrefab;
		}
		giantPrefab = Resources.Load<GameObject>("Giant");
		giantPrefab.tag = "Giant";
		giantPrefab.AddComponent<Rigidbody>();
		giantPrefab.AddComponent<Animation>();
		giantPrefab.AddComponent<GiantSpeedProperties>();
		PlayerInput input = giantPrefab.AddComponent<PlayerInput>();
		input.rootTransform = giantPrefab.transform;
		GiantCombat combat = giantPrefab.AddComponent<GiantCombat>();
		combat.playerInput = input;
		combat.animator = giantPrefab.GetComponent<Animation>();
		GiantFollowCurve walk = giantPrefab.AddComponent<GiantFollowCurve>();
		walk.rootTransform = giantPrefab.transform;
		walk.playerInput = input;
		walk.giantCombat = combat;
		walk.currentSegment = first;
		giantPrefab.AddComponent<GiantHealth>();
		giantPrefab.AddComponent<Scoring>();
		return giantPrefab;
	}
}
