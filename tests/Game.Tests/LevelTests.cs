/*
 * Drives level phases through a LevelScene: Phase makes each phase and chains it onto the previous
 * one's unlocks, Setup hands the whole list to a LevelSetup and shows only the first phase, and
 * Run steps the host while noting each phase the first time it is active. Tests compare that order
 * with the flow expected through cutscenes, triggers, scene state, interrupt keys and game over.
 * Static SceneState and GameState values changed here are set back afterwards.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LevelTests : LevelScene
{
	List<LevelPhase> _phases = new List<LevelPhase>();
	/// <summary>
	/// Names in the order phases were first seen active; a name is added once, so a phase
	/// deactivated later stays listed.
	/// </summary>
	List<string> _order = new List<string>();
	PlayMusic _music;
	Cutscene _cutscene;
	CameraControl _control;

	T Phase<T>(string name) where T : LevelPhase
	{
		T p = Hidden<T>(name);
		p.unlocks = new List<LevelPhase>(); p.deactivates = new List<LevelPhase>(); p.unlockOnFailure = new List<LevelPhase>();
		// Makes the phases one straight chain: after Init then Intro are made, Init.unlocks holds
		// Intro.
		if (_phases.Count > 0) _phases[_phases.Count - 1].unlocks.Add(p);
		if (p is BalistaPhase) (p as BalistaPhase).squad = Hidden<BalistaSquad>("Squad");
		_phases.Add(p);
		return p;
	}

	void Run(float seconds)
	{
		// Host.Step must advance Time.time for this loop to end; activity is checked after every
		// step, so a phase active for a single step is still recorded.
		for (float end = Time.time + seconds; Time.time < end;)
		{
			Host.Step();
			foreach (LevelPhase p in _phases)
				if (p.gameObject.activeInHierarchy && !_order.Contains(p.name))
					_order.Add(p.name);
		}
	}

	/// The camera with one layer, a cutscene of one shot on it and the in-game music of three songs.
	void Stage(float shotDuration)
	{
		_control = Hidden<CameraControl>("CameraControl");
		_control.layers = new List<CameraLayer> { new CameraLayer(null, 0) };
		_cutscene = Hidden<Cutscene>("Cutscene");
		_cutscene.shots = new List<CameraShot> { new CameraShot { layer = 0, shotDuration = shotDuration, blackTimeEnd = 0.5f }, new CameraShot { layer = -1 } };
		_music = Hidden<PlayMusic>("Music");
		_music.gameObject.AddComponent<AudioSource>();
		_music.gameObject.AddComponent<IngameMusicManager>();
		_music.assets = new AudioAsset[3];
		for (int i = 0; i < 3; i++)
			_music.assets[i] = new AudioAsset { clip = new AudioClip { name = "song" + i } };
		Show(_control, _cutscene, _music);
	}

	void Setup()
	{
		LevelSetup setup = Hidden<LevelSetup>("Level");
		setup.phases = _phases;
		// Only the first phase is shown; every later one must be reached through the chain.
		Show(_phases[0], setup);
	}

	[Fact]
	public void PhasesRunInOrderThroughCutscenesTriggersAndState()
	{
		SceneState.state = SceneState.State.None;
		GiantSpawner spawner = Level();
		Stage(1);
		_control.mainCamera = _cam;
		LevelSegment old = Segment("Old", Vector3.zero, Vector3.one);
		CameraFixedSpot spot = Hidden<CameraFixedSpot>("Spot");
		spot.targetPosition = Vector3.forward;
		Show(old, spot);
		InitPhase init = Phase<InitPhase>("Init");
		init.giantSpawner = spawner; init.firstSegmentName = "A";
		init.spawnManager = Hidden<SpawnManager>("Spawns"); init.killSegs = Hidden<KillSegements>("Kill");
		Show(init.spawnManager, init.killSegs);
		IntroCutscenePhase intro = Phase<IntroCutscenePhase>("Intro");
		intro.giant = Hidden("IntroGiant"); intro.interruptKeys = new KeyCode[0];
		BalistaCutscenePhase balistaCut = Phase<BalistaCutscenePhase>("BalistaCut");
		balistaCut.giantSpawner = spawner; balistaCut.interruptKeys = new KeyCode[0];
		BalistaPhase balista = Phase<BalistaPhase>("Balista");
		Phase<BridgePhase>("Bridge");
		GamePhase game = Phase<GamePhase>("Game");
		FinalCutscenePhase final = Phase<FinalCutscenePhase>("Final");
		final.deactivates.Add(game);
		CompleteBalistaPhase balistaEnd = Trigger<CompleteBalistaPhase>("BalistaEnd");
		balistaEnd.phase = balista;
		CompleteGamePhase gameEnd = Trigger<CompleteGamePhase>("GameEnd");
		gameEnd.phase = game;
		// The overlay starts fully opaque, so the later check for 0 shows the cutscenes faded it
		// in.
		FadeOverlay.instance.alpha = 1;
		Show(balistaEnd, gameEnd);
		// Puts weight 1 on layer 0, so the check after 0.1 s shows the intro took it back to 0.
		_control.layers[0].CutTo(spot, 0, true, EasingType.Linear);
		Assert.Equal(1f, _control.layers[0].weight);
		Setup();
		Run(0.1f);
		// Within 0.1 s Init has removed the segment not named A (Unity's == reports a destroyed
		// object as null), kept A and shown the intro giant.
		Assert.True(old == null && _a != null && intro.giant.activeInHierarchy);
		Assert.Same(spawner.instance, SceneState.mainGiantEntity);
		Assert.Equal(new[] { "Init", "Intro" }, _order);
		Assert.Equal(0f, _control.layers[0].weight);
		Run(1.2f);
		Assert.Equal("song2", _music.audio.clip.name);
		Run(0.7f);
		Assert.Equal(0f, FadeOverlay.instance.alpha);
		Assert.Equal(4, _order.Count);
		// Trigger left it at x 500; moving it onto the giant completes the balista phase and
		// unlocks Bridge.
		balistaEnd.transform.position = spawner.instance.transform.position;
		Run(0.2f);
		Assert.Equal(5, _order.Count);
		SceneState.state = SceneState.State.BossInPursuit;
		Run(0.2f);
		Assert.Equal(6, _order.Count);
		gameEnd.transform.position = spawner.instance.transform.position;
		Run(0.2f);
		Assert.Equal(new[] { "Init", "Intro", "BalistaCut", "Balista", "Bridge", "Game", "Final" }, _order);
		// Final turns Game off through its deactivates list, though Game stays in _order.
		Assert.False(game.gameObject.activeInHierarchy);
		Assert.Empty(Host.errors);
		SceneState.state = SceneState.State.None;
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void InterruptKeyEndsTheIntroCutsceneWaitEarly(bool press)
	{
		Stage(10);
		IntroCutscenePhase intro = Phase<IntroCutscenePhase>("Intro");
		intro.giant = Hidden("IntroGiant"); intro.interruptKeys = new[] { KeyCode.Q, KeyCode.E };
		Phase<GamePhase>("Game");
		Setup();
		Run(0.2f);
		// With a 10 s shot only the key press can end the intro in the next 0.3 s; without it
		// neither Game nor the music starts.
		Input.SetKey(KeyCode.E, press);
		Run(0.3f);
		Assert.Equal(press, _order.Contains("Game"));
		Assert.Equal(press, _music.audio.isPlaying);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void GameOverFailsTheRunningPhaseIntoItsFailureBranch()
	{
		GamePhase done = Phase<GamePhase>("Done");
		Phase<BalistaPhase>("Balista");
		// The chain is Done, Balista, Next, Retry; clearing Next.unlocks leaves Retry reachable
		// only through Balista's failure branch.
		GamePhase next = Phase<GamePhase>("Next"), retry = Phase<GamePhase>("Retry");
		next.unlocks.Clear();
		_phases[1].unlockOnFailure.Add(retry);
		Setup();
		Run(0.1f);
		done.Complete();
		Run(0.1f);
		// No step runs while GameOver is true, so the test expects the assignment itself to fail
		// the running Balista phase; finally restores the static flag.
		try { GameState.GameOver = true; } finally { GameState.GameOver = false; }
		Run(0.1f);
		Assert.Equal(new[] { "Done", "Balista", "Retry" }, _order);
		Assert.False(next.gameObject.activeInHierarchy);
	}
}
