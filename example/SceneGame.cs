// The game scene, as its scene file would hold it: camera rig, terrain, two level segments with their
// curves, the giant's spawner and prefab, the level's phases, the screens and the HUD.
using System.Collections.Generic;
using UnityEngine;

static partial class Scenes
{
	/// <summary>
	/// Public statics read by Program's watches and by the attack script. giantPrefab is cached
	/// across builds of this scene.
	/// </summary>
	public static GameScreen gameScreen;
	public static GiantSpawner spawner;
	public static List<LevelPhase> phases;
	public static PlayMusic music;
	static GameObject giantPrefab;

	/// <summary>
	/// Creates every object inactive through Make and wires their references, then Finish activates
	/// everything still listed as built. The phases after the first and the result screen are taken
	/// off that list, so they stay inactive.
	/// </summary>
	public static void Game()
	{
		CameraControl control = Make<CameraControl>("CameraControl");
		control.mainCamera = MainCamera();
		control.layers = new List<CameraLayer>();
		CameraFollowGiantCurve follow = Make<CameraFollowGiantCurve>("FollowCamera");
		follow.settings = new CameraFollowGiantCurve.CameraSettings();
		control.mainScript = follow;

		// A box 400 × 1 × 400 centred at (0, -0.5, 150) has its top face at y = 0 and spans x -200
		// to 200 and z -50 to 350, which covers the whole path from z 0 to 240.
		BoxCollider terrain = Make<BoxCollider>("Terrain");
		terrain.size = new Vector3(400, 1, 400);
		terrain.center = new Vector3(0, -0.5f, 150);

		// Each segment is a straight two-point curve whose end equals the next one's start. The
		// third has no next segment and ends the path at z 240.
		LevelSegment first = Segment("Segment1", new Vector3(0, 0, 0), new Vector3(0, 0, 60));
		LevelSegment second = Segment("Segment2", new Vector3(0, 0, 60), new Vector3(20, 0, 140));
		LevelSegment third = Segment("Segment3", new Vector3(20, 0, 140), new Vector3(20, 0, 240));
		// Both the segment chain and the curve chain are linked, so segments and curves each lead
		// on to the next.
		first.nextSegment = second;
		first.curve.connection = second.curve;
		second.nextSegment = third;
		second.curve.connection = third.curve;

		spawner = Make<GiantSpawner>("GiantSpawner");
		// The spawn point is a fresh object, left at the origin where the first segment begins.
		spawner.spawnPoint = Make("SpawnPoint").transform;
		spawner.firstSegment = first;
		// When the scene is built again, this returns the cached prefab with its segment repointed
		// to the new first segment.
		spawner.prefab = GiantPrefab(first);
		follow.giantSpawner = spawner;
		// This GiantSpeedProperties sits on the spawner's object, separate from the one on the
		// giant prefab.
		spawner.gameObject.AddComponent<GiantSpeedProperties>();
		KillSegements kill = spawner.gameObject.AddComponent<KillSegements>();
		kill.spawner = spawner;
		Make("GiantInput").AddComponent<GiantInput>();

		SpawnManager spawns = Make<SpawnManager>("SpawnManager");
		spawns.firstSegment = first;
		spawns.spawner = spawner;

		Cutscene cutscene = Make<Cutscene>("IntroCutscene");
		CameraFixedSpot spot = Make<CameraFixedSpot>("IntroShot");
		spot.transform.position = new Vector3(30, 15, -20);
		spot.targetPosition = Vector3.zero;
		// The intro has a single 1.5-second shot from (30, 15, -20) looking at the origin.
		cutscene.shots = new List<CameraShot> { new CameraShot { cameraScript = spot, layer = 0, shotDuration = 1.5f } };
		control.layers.Add(new CameraLayer(null, 0));
		music = Make<PlayMusic>("Music");
		music.gameObject.AddComponent<AudioSource>();
		// Three songs, each 90 seconds long, with a one-second fade. The music manager shares the
		// music object and is handed to the intro phase.
		music.assets = new[] { Sound("song0", 90f), Sound("song1", 90f), Sound("song2", 90f) };
		music.fadeDuration = 1f;
		IngameMusicManager musicManager = music.gameObject.AddComponent<IngameMusicManager>();

		InitPhase init = Make<InitPhase>("InitPhase");
		init.giantSpawner = spawner;
		init.spawnManager = spawns;
		init.killSegs = kill;
		// The init phase gets the first segment's name, "Segment1", as a string rather than the
		// segment itself.
		init.firstSegmentName = first.name;
		IntroCutscenePhase intro = Make<IntroCutscenePhase>("IntroCutscenePhase");
		intro.cutscene = cutscene;
		intro.giant = Make("IntroGiant");
		intro.ingameMusicManager = musicManager;
		// E interrupts the intro.
		intro.interruptKeys = new[] { KeyCode.E };
		BalistaPhase balista = Make<BalistaPhase>("BalistaPhase");
		balista.squad = Crossbows(spawner);
		GamePhase game = Make<GamePhase>("GamePhase");
		FinalCutscenePhase final = Make<FinalCutscenePhase>("FinalCutscenePhase");
		final.cutscene = cutscene;
		// The order of this list is the unlock chain set up below.
		phases = new List<LevelPhase> { init, intro, balista, game, final };
		// Every phase gets fresh empty lists. Each phase from the second on is unlocked by the one
		// before it and is taken off the built list, so after Finish only InitPhase is active:
		// init unlocks intro, intro unlocks balista, then game, then final.
		for (int i = 0; i < phases.Count; i++)
		{
			phases[i].unlocks = new List<LevelPhase>();
			phases[i].deactivates = new List<LevelPhase>();
			phases[i].unlockOnFailure = new List<LevelPhase>();
			if (i > 0)
			{
				phases[i - 1].unlocks.Add(phases[i]);
				built.Remove(phases[i].gameObject);
			}
		}
		// The final phase also switches off the game phase.
		final.deactivates.Add(game);
		// z 58 lies past the crossbows at z 30–50 and just before the first segment ends at z 60.
		Trigger<CompleteBalistaPhase>("PastCrossbows", new Vector3(0, 0, 58)).phase = balista;
		// z 230 lies on the third segment, past both spikes and 10 short of the path's end.
		Trigger<CompleteGamePhase>("LevelEnd", new Vector3(20, 0, 230)).phase = game;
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
		ResultScreen result = Make<ResultScreen>("ResultScreen");
		// Kept off the built list, so the result screen stays inactive after Finish.
		built.Remove(result.gameObject);
		result.screen = global::Screens.Result;
		result.dialogBackground = pause.dialogBackground;
		result.titleStyle = Style("resultTitle", "");
		result.scoreStyle = Style("resultScore", "");
		result.statsStyle = Style("resultStats", "");
		result.descriptionStyle = Style("resultDescription", "");
		result.buttonsStyle = Style("resultButtons", "");
		result.clickSound = gameScreen.clickSound;
		result.scoreRollingSound = Sound("scoreRolling", 1.5f);
		// One jingle serves for the screen's appearance and for both outcomes.
		result.onAppearSound = result.achievedSound = result.notAchievedSound = Sound("resultJingle", 1f);
		result.audioPlayer = result.gameObject.AddComponent<AudioPlayer>();
		SendEndData endData = result.gameObject.AddComponent<SendEndData>();
		// Reads the Scoring on the prefab object rather than on a spawned instance; the score
		// display below does the same.
		endData.scoring = spawner.prefab.GetComponent<Scoring>();
		endData.targets = new[] { UnitDescriptor.UnitType.Peasant };
		endData.animals = new[] { UnitDescriptor.UnitType.Cow };
		endData.buildings = new[] { UnitDescriptor.UnitType.HouseSmall, UnitDescriptor.UnitType.spike };
		// Each rule pairs an index, a trigger type, one unit type, a value and a score. For
		// example, index 0 pairs Eaten with Peasant, value 2 and score 500.
		endData.achievements = new[]
		{
			Achievement(0, SendEndData.Achievement.TriggerType.Eaten, UnitDescriptor.UnitType.Peasant, 2, 500),
			Achievement(1, SendEndData.Achievement.TriggerType.Destroyed, UnitDescriptor.UnitType.HouseSmall, 3, 200),
			Achievement(2, SendEndData.Achievement.TriggerType.Eaten, UnitDescriptor.UnitType.Cow, 1, 100),
			Achievement(3, SendEndData.Achievement.TriggerType.Killed, UnitDescriptor.UnitType.Spearman, 1, 100)
		};
		result.gameObject.AddComponent<ResultScreenAnim>().throwers = new BodyThrowers[0];
		// One ScreenManager holds the game, pause and result screens.
		Screens(gameScreen, pause, result);

		Make("GameStats").AddComponent<GameStats>();
		// Peasant1 and Peasant2 sit beside the first segment, the cow and the house beside the
		// second, and the spikes near x = 20 on the third. The attack script finds them by these
		// names.
		Unit("Peasant1", new Vector3(4, 0, 40), UnitDescriptor.UnitType.Peasant, Interactible.Interaction.Edible);
		Unit("Peasant2", new Vector3(-4, 0, 52), UnitDescriptor.UnitType.Peasant, Interactible.Interaction.Edible);
		Unit("Cow", new Vector3(5, 0, 70), UnitDescriptor.UnitType.Cow, Interactible.Interaction.Edible);
		Unit("House", new Vector3(2, 0, 85), UnitDescriptor.UnitType.HouseSmall, Interactible.Interaction.Smashable);
		Spike("Spike1", new Vector3(24, 0, 180));
		Spike("Spike2", new Vector3(16, 0, 200));

		GridUnits();

		ScoreDisplay score = Make<ScoreDisplay>("ScoreDisplay");
		score.scoring = spawner.prefab.GetComponent<Scoring>();
		score.textStyle = Style("scoreText", "");
		score.scoreStyle = Style("scoreNumber", "");
		RageBar rageBar = Make<RageBar>("RageBar");
		rageBar.spawner = spawner;
		rageBar.border = Texture("rageBorder", 256, 64);
		rageBar.portrait = Texture("ragePortrait", 64, 64);
		rageBar.glowTex = Texture("rageGlow", 256, 64);
		rageBar.fireMaterial = new Material(Shader.Find("GUI/Fire"));
		rageBar.background = new Material(Shader.Find("GUI/Background"));
		GiantProgressDisplay progress = Make<GiantProgressDisplay>("ProgressDisplay");
		progress.spawner = spawner;
		progress.progressBarMat = new Material(Shader.Find("GUI/Progress"));
		progress.castle = Texture("castle", 64, 64);
		progress.pointer = Texture("pointer", 32, 32);
		// The mute button's two textures are named soundOn and soundOff, which are the names the
		// script clicks by.
		MuteButton mute = Make<MuteButton>("MuteButton");
		mute.onTexture = Texture("soundOn", 128, 32);
		mute.offTexture = Texture("soundOff", 128, 32);
		mute.clickSound = gameScreen.clickSound;
		Notifications notifications = Make<Notifications>("Notifications");
		notifications.background = Texture("notification", 512, 128);
		notifications.textStyle = Style("notificationText", "");
		notifications.titleStyle = Style("notificationTitle", "");
		// A trigger at z 30 shows two messages of 1.5 seconds each when crossed.
		NotificationOnTrigger village = Trigger<NotificationOnTrigger>("VillageTrigger", new Vector3(0, 0, 30));
		village.messages = new[] { new Notifications.MessageInfo("Peasants ahead: eat them!", "VILLAGE", 1.5f), new Notifications.MessageInfo("Smash the houses.", "TIP", 1.5f) };
		// Activates everything still listed as built, in the order it was made, now that all
		// fields are set.
		Finish();
	}

	/// A spiked barrier: smashing it hurts the giant.
	static void Spike(string name, Vector3 at)
	{
		// Passes false so the spike keeps its graphic. Instead, it swaps to the SpikeBroken model
		// and deals 60 damage with a hit.
		GameObject s = Unit(name, at, UnitDescriptor.UnitType.spike, Interactible.Interaction.Smashable, false);
		DamageOnKaput d = s.AddComponent<DamageOnKaput>();
		d.damage = 60;
		d.playHit = true;
		s.AddComponent<KaputOnImpactModelSwap>().kaputPrefab = Asset<GameObject>("SpikeBroken");
	}

	/// <summary>
	/// Wraps the single unit type in a one-element array.
	/// </summary>
	static SendEndData.Achievement Achievement(int index, SendEndData.Achievement.TriggerType trigger, UnitDescriptor.UnitType type, float value, int score)
	{
		return new SendEndData.Achievement { index = index, types = new[] { type }, triggerType = trigger, triggerValue = value, score = score };
	}

	/// A wall across the path that tells its script when something walks through it.
	static T Trigger<T>(string name, Vector3 at) where T : Component
	{
		T t = Make<T>(name);
		t.transform.position = at;
		BoxCollider box = t.gameObject.AddComponent<BoxCollider>();
		box.isTrigger = true;
		// The box centre defaults to the object's position. A trigger at z 58 therefore spans x
		// -30 to 30 and z 57 to 59, wide enough for the segments' x range of 0 to 20.
		box.size = new Vector3(60, 10, 2);
		return t;
	}

	/// <summary>
	/// Adds the curve as a child of the segment with a forward tangent at both points, and leaves
	/// the segment with no spawn entities.
	/// </summary>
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

	/// The giant's prefab: a root that walks the curves, takes the player's input, attacks, eats, scores and rages.
	static GameObject GiantPrefab(LevelSegment first)
	{
		// Returns the cached prefab on later builds so that its components aren't added twice.
		if (giantPrefab != null)
		{
			giantPrefab.GetComponent<GiantFollowCurve>().currentSegment = first;
			return giantPrefab;
		}
		// Components are added straight to the object Resources.Load returns.
		GameObject g = giantPrefab = Resources.Load<GameObject>("Giant");
		g.tag = "Giant";
		g.AddComponent<Rigidbody>();
		// A 2 × 8 × 2 collider body, tagged Giant above.
		g.AddComponent<BoxCollider>().size = new Vector3(2, 8, 2);
		Animation anim = g.AddComponent<Animation>();
		g.AddComponent<GiantSpeedProperties>();
		PlayerInput input = g.AddComponent<PlayerInput>();
		input.rootTransform = g.transform;
		GiantCombat combat = g.AddComponent<GiantCombat>();
		combat.playerInput = input;
		combat.animator = anim;
		// Three attack sets, one per weapon, each built by Clips; the reach is 8, and the attack
		// script uses 9 as its approach distance.
		combat.attackClips = new[] { Clips("hand"), Clips("club"), Clips("fire") };
		combat.reach = 8;
		GiantCombatArc arc = g.AddComponent<GiantCombatArc>();
		arc.playerInput = input;
		arc.giantCombat = combat;
		arc.arcAngle = 90;
		// The walker shares the input and combat components and starts on the first segment. The
		// arc reads it back through giantCurve.
		GiantFollowCurve walk = g.AddComponent<GiantFollowCurve>();
		walk.rootTransform = g.transform;
		walk.playerInput = input;
		walk.giantCombat = combat;
		walk.currentSegment = first;
		arc.giantCurve = walk;
		g.AddComponent<Health>();
		g.AddComponent<GiantHealth>();
		ScoringInfo info = g.AddComponent<ScoringInfo>();
		// Per-type values for eating, hitting and nutrition. Houses and spikes can only be hit, so
		// their eat and nutrition values are 0.
		info.scoresPerObject = new List<ScoringInfo.ObjectScore>
		{
			new ScoringInfo.ObjectScore { type = UnitDescriptor.UnitType.Peasant, eatScore = 10, hitScore = 25, nutritionalValue = 40 },
			new ScoringInfo.ObjectScore { type = UnitDescriptor.UnitType.Cow, eatScore = 20, hitScore = 15, nutritionalValue = 40 },
			new ScoringInfo.ObjectScore { type = UnitDescriptor.UnitType.HouseSmall, eatScore = 0, hitScore = 50, nutritionalValue = 0 },
			new ScoringInfo.ObjectScore { type = UnitDescriptor.UnitType.spike, eatScore = 0, hitScore = 5, nutritionalValue = 0 }
		};
		Scoring scoring = g.AddComponent<Scoring>();
		scoring.rageMultiplier = 2;
		scoring.clubbedModifier = 5;
		// Rage caps at 100 and lasts 3 seconds.
		Rage rage = g.AddComponent<Rage>();
		rage.maxRage = 100;
		rage.rageDuration = 3;
		rage.rageAffectedAnimations = new List<string>();
		g.AddComponent<EatCollider>();
		g.AddComponent<HitCollider>();
		g.AddComponent<ScoreEventListener>().scoring = scoring;

		// The Effects child carries the floating text and the power-up and power-down sounds.
		GameObject fx = new GameObject("Effects");
		fx.transform.parent = g.transform;
		GameObject floater = Resources.Load<GameObject>("Floater");
		floater.AddComponent<GUITexture>();
		floater.AddComponent<SimpleFloater>().textStyle = Style("floater", "");
		Floaters floaters = fx.AddComponent<Floaters>();
		floaters.textFloaterPrefab = floaters.titleFloaterPrefab = floater;
		AudioNotifications notifications = fx.AddComponent<AudioNotifications>();
		notifications.audioPlayer = fx.AddComponent<AudioPlayer>();
		notifications.powerUpAsset = Sound("powerUp", 0.5f);
		notifications.powerDownAsset = Sound("powerDown", 0.5f);

		// The Sweep child is created inactive. Its child trigger box, 8 × 4 × 8, is marked as an
		// attack and wired into the combat's sweep collider.
		GameObject sweep = new GameObject("Sweep");
		sweep.SetActive(false);
		sweep.transform.parent = g.transform;
		GameObject box = new GameObject("SweepBox");
		box.transform.parent = sweep.transform;
		BoxCollider boxCollider = box.AddComponent<BoxCollider>();
		boxCollider.isTrigger = true;
		boxCollider.size = new Vector3(8, 4, 8);
		box.AddComponent<HitInfo>().wasAttack = true;
		combat.sweepCollider = sweep.AddComponent<GiantSweepCollider>();
		combat.sweepCollider.myCollider = boxCollider;
		combat.sweepCollider.colliderChild = box.transform;
		combat.sweepCollider.myGiantCombatArc = arc;
		return g;
	}

	/// <summary>
	/// Builds clip names from the weapon's name; for example, "club" gives club_front, club_left
	/// and club_right.
	/// </summary>
	static TripartiteAttackClipSet Clips(string weapon)
	{
		return new TripartiteAttackClipSet { clipFront = weapon + "_front", clipLeft = weapon + "_left", clipRight = weapon + "_right" };
	}

	/// A unit beside the path: eaten or smashed when the giant attacks it.
	static GameObject Unit(string name, Vector3 at, UnitDescriptor.UnitType type, Interactible.Interaction how, bool removedWhenHit = true)
	{
		GameObject u = Make(name);
		u.transform.position = at;
		// A box collider added to an empty object has size 1, so raising its centre by 0.5 puts
		// its bottom at the unit's feet.
		u.AddComponent<BoxCollider>().center = new Vector3(0, 0.5f, 0);
		u.AddComponent<Interactible>().interaction = how;
		u.AddComponent<UnitDescriptor>().unitType = type;
		// Units removed when hit lose their graphic on impact; spikes pass false and handle the
		// hit themselves.
		if (removedWhenHit)
			u.AddComponent<KaputOnImpactRemoveGraphic>();
		return u;
	}
}
