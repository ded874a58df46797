/*
 * Tests the in-game HUD and screens on the level scene. Giant prepares the level's giant prefab
 * with scoring, rage and word floaters and spawns it on start. Score adds points and steps once so
 * every display redraws. The tests then find drawn items by text or texture name to check score
 * text, rage fill and glow, progress, notifications, floaters, pause and quit flows, and that a
 * scaled label restores the GUI matrix.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HudTests : LevelScene
{
	static Material Mat(string tex)
	{
		Material m = Resources.Load<Material>(tex + "Mat");
		// The texture carries the given name, so a draw with this material can be found by that
		// name, as with Ui.Drawn("fire").
		m.mainTexture = Ui.Tex(tex);
		return m;
	}

	static Floaters Floaters(GameObject on)
	{
		GameObject prefab = Resources.Load<GameObject>("Floater");
		// The shared floater prefab is fitted only once, however many times Floaters is called.
		if (prefab.GetComponent<SimpleFloater>() == null)
		{
			prefab.AddComponent<GUITexture>();
			prefab.AddComponent<SimpleFloater>().textStyle = Ui.Style("");
		}
		Floaters f = on.AddComponent<Floaters>();
		f.textFloaterPrefab = f.titleFloaterPrefab = prefab;
		return f;
	}

	/// The level's giant with rage, score and its floaters (ScoreFloaters on its effects child), spawned on start.
	GiantSpawner Giant()
	{
		GiantSpawner spawner = Level();
		// The camera is moved 20 units back so the giant stays in view.
		_cam.transform.position = new Vector3(0, 0, -20);
		GameObject g = spawner.prefab;
		// A peasant is worth a nutritional value of 40 to the giant.
		g.AddComponent<ScoringInfo>().scoresPerObject = new List<ScoringInfo.ObjectScore> { new ScoringInfo.ObjectScore { type = UnitDescriptor.UnitType.Peasant, nutritionalValue = 40 } };
		Rage rage = g.AddComponent<Rage>();
		rage.maxRage = 100; rage.rageAffectedAnimations = new List<string>();
		Scoring scoring = g.AddComponent<Scoring>();
		g.GetComponent<GiantCombat>().animator = g.AddComponent<Animation>();
		GameObject fx = new GameObject("Effects");
		fx.transform.parent = g.transform;
		ScoreFloaters words = fx.AddComponent<ScoreFloaters>();
		words.floaters = Floaters(fx); words.scoring = scoring;
		// With spawnOnStart set, spawner.instance exists after the first step.
		spawner.spawnOnStart = true;
		return spawner;
	}

	static void Score(GameObject giant, int points)
	{
		giant.GetComponent<Scoring>().AddScore(points, ScoreType.Normal, UnitDescriptor.UnitType.Peasant, giant.transform.position);
		Host.Step();
	}

	[Fact]
	public void HudShowsScoreRageAndProgressAndThePauseButtonStopsTime()
	{
		GiantSpawner spawner = Giant();
		Ui.GameScreens();
		ScoreDisplay score = Hidden<ScoreDisplay>("Score");
		score.scoring = spawner.prefab.GetComponent<Scoring>(); score.textStyle = score.scoreStyle = Ui.Style("");
		GiantProgressDisplay progress = Hidden<GiantProgressDisplay>("Progress");
		progress.spawner = spawner; progress.progressBarMat = Mat("bar"); progress.castle = Ui.Tex("castle"); progress.pointer = Ui.Tex("pointer");
		RageBar bar = Hidden<RageBar>("RageBar");
		bar.spawner = spawner; bar.border = Ui.Tex("border"); bar.portrait = Ui.Tex("portrait"); bar.glowTex = Ui.Tex("glow");
		bar.fireMaterial = Mat("fire"); bar.background = Mat("meter");
		Show(score, progress, bar, spawner);
		Host.Step();
		GameObject giant = spawner.instance;
		// The pointer's starting x is saved so it can be compared after 4 s of play.
		float start = Ui.Drawn("pointer").rect.x;
		Assert.Null(Ui.Drawn("glow"));
		Score(giant, 12345);
		Assert.NotNull(Ui.Drawn("SCORE"));
		// 12345 must be drawn with a thousands separator.
		Assert.NotNull(Ui.Drawn("12,345"));
		float fill = Ui.Drawn("fire").rect.width;
		Assert.True(Ui.Drawn("glow").color.a > 0);
		Score(giant, 1);
		// Width is compared to 2 decimals. Doubling after a 1-point event shows the fill does not
		// grow with the points.
		Assert.Equal(2 * fill, Ui.Drawn("fire").rect.width, 2);
		Host.RunSeconds(4);
		Assert.True(Ui.Drawn("pointer").rect.x > start);
		Ui.Click("pauseIcon");
		// The pause icon stops time at once. The next three steps let the pause screen draw
		// "PAUSE".
		Assert.Equal(0f, Time.timeScale);
		Host.Step(3);
		Assert.NotNull(Ui.Drawn("PAUSE"));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void NotificationsShowTriggeredMessagesOneAfterAnother()
	{
		GiantSpawner spawner = Giant();
		Notifications n = Hidden<Notifications>("Notifications");
		n.background = Ui.Tex("banner"); n.textStyle = n.titleStyle = Ui.Style("");
		NotificationOnTrigger t = Trigger<NotificationOnTrigger>("Bridge");
		t.transform.position = new Vector3(0, 0, 6);
		t.messages = new[] { new Notifications.MessageInfo("Cross it", "BRIDGE", 1), new Notifications.MessageInfo("Run", "HURRY", 1) };
		Show(n, t, spawner);
		List<string> seen = new List<string>();
		// The loop runs 6 s of fixed steps. Each step records the joined box texts only when they
		// differ from the last ones seen.
		for (float time = 0; time < 6; time += Host.fixedStep)
		{
			Host.Step();
			string shown = string.Join(" ", GUI.drawn.Where(d => d.kind == "box").Select(d => d.text));
			if (seen.Count == 0 || seen.Last() != shown)
				seen.Add(shown);
		}
		// The sequence is empty, then each one-second message in order, then empty again.
		Assert.Equal(new[] { "", "BRIDGE Cross it", "HURRY Run", "" }, seen);
		// Unity's overloaded == reports the trigger as destroyed once its messages are spent.
		Assert.True(t == null);
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData(100, null)]
	[InlineData(300, "Hack")]
	[InlineData(800, "Smash")]
	[InlineData(2500, "Massacre")]
	public void ScoreFloatersNameBigScoresWithTextThatRisesAndGoes(int points, string word)
	{
		GiantSpawner spawner = Giant();
		Show(spawner);
		Host.Step();
		Score(spawner.instance, points);
		string[] words = { "Hack", "Smash", "Massacre" };
		// LastOrDefault returns the last drawn word, or null when 100 points earns none.
		Assert.Equal(word, GUI.drawn.Select(d => d.text).LastOrDefault(words.Contains));
		if (word == null)
			return;
		float y = Ui.Drawn(word).rect.y;
		Host.RunSeconds(0.5f);
		// The word must rise 45 to 55 pixels in 0.5 s, then be gone 1.1 s later.
		Assert.InRange(y - Ui.Drawn(word).rect.y, 45, 55);
		Host.RunSeconds(1.1f);
		Assert.Null(Ui.Drawn(word));
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData(GiantCombat.WeaponMode.FIRE, true)]
	[InlineData(GiantCombat.WeaponMode.CLUB, false)]
	public void PickupFloatersCallOutFireOnly(GiantCombat.WeaponMode weapon, bool shown)
	{
		GiantSpawner spawner = Giant();
		PickupFloaters pickups = Hidden<PickupFloaters>("Pickups");
		// Turning spawnOnStart off lets the pickups start before BeginSpawn creates the giant.
		pickups.spawner = spawner; pickups.floaters = Floaters(pickups.gameObject); spawner.spawnOnStart = false;
		Show(pickups, spawner);
		Host.Step();
		spawner.BeginSpawn();
		spawner.instance.GetComponent<GiantCombat>().PickUp(weapon);
		Host.Step();
		Assert.Equal(shown, Ui.Drawn("catch fire!!") != null);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void PauseContinueReturnsToTheGameWithTimeAndQuitGoesToTheResults()
	{
		InterfaceScreen[] s = Ui.GameScreens();
		Host.Step();
		// Of the three game screens, only the first is active at start.
		Assert.Equal(new[] { true, false, false }, s.Select(x => x.gameObject.activeInHierarchy));
		Ui.Click("pauseIcon");
		Assert.True(Ui.RunUntil(() => Ui.Drawn("Continue playing") != null, 1));
		Assert.Equal(0f, Time.timeScale);
		Rect c = Ui.Drawn("Continue playing").rect;
		// GUI rects count y from the top, while Input.mousePosition counts from the bottom, so y
		// is flipped against Screen.height.
		Input.mousePosition = new Vector3(c.center.x, Screen.height - c.center.y, 0);
		Host.Step(4);
		// After hovering for 4 steps at timeScale 0, the click sound's playhead must sit near 0.1
		// s.
		Assert.InRange(((PauseScreen)s[1]).clickSound.source.time, 0.08f, 0.12f);
		Ui.Click("Continue playing");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Ui.RunUntil(() => Ui.Drawn("pauseIcon") != null, 2));
		Ui.Click("pauseIcon");
		Host.Step(3);
		Ui.Click("Quit Game");
		// Quitting from the pause screen switches to the result screen.
		Assert.Equal(Screens.resultScreen, ScreenManager.currentScreenType);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void QuitFromGameOverLoadsTheMainMenuWithTimeStopped()
	{
		Ui.Scenes(() => new GameObject("MenuWorld"), null, null);
		Ui.GameScreens();
		Host.Step();
		GameState.GameOver = true;
		// Setting GameOver to true stops time at once.
		Assert.Equal(0f, Time.timeScale);
		ScreenManager.currentScreenType = Screens.GameOver;
		Host.Step(3);
		Ui.Click("Quit Game");
		// Quitting from game over loads MainMenu and builds its world, and time stays stopped.
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
		Assert.NotNull(GameObject.Find("MenuWorld"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void AScaledLabelLeavesTheGuiMatrixAsItFoundIt()
	{
		ButtonUtils.Label(new Rect(10, 10, 100, 20), "Score", new GUIStyle(), 2f);
		Assert.NotNull(Ui.Drawn("Score"));
		// A label drawn at scale 2 must leave GUI.matrix back at identity.
		Assert.Equal(Matrix4x4.identity, GUI.matrix);
	}
}
