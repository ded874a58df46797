/*
 * Helpers and tests for the menu, loading and in-game screens: Ui makes style, texture and sound
 * assets, puts screens under a ScreenManager, registers the three scenes with their builders, and
 * finds or clicks what the last GUI pass drew. Each test registers builders, loads a scene or
 * shows screens, steps the host, and checks drawn items, the active scene, music playback and
 * screen activation counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// Scene parts the screens' tests share: assets, the game's screens, the scenes, finding and clicking what is drawn.
static class Ui
{
	/// <summary>
	/// Shared by Style and Sound, so every call loads a differently numbered resource, such as
	/// Style1 and then click2.
	/// </summary>
	static int assets;

	public static GUIStyleAsset Style(string text, float w = 0, float h = 0, float duration = 0)
	{
		GUIStyleAsset s = Resources.Load<GUIStyleAsset>("Style" + ++assets);
		s.guiStyle = new GUIStyle { fontSize = 40, fixedWidth = w, fixedHeight = h };
		s.text = text; s.duration = duration;
		return s;
	}

	public static Texture2D Tex(string name) { return Resources.Load<Texture2D>(name); }

	public static AudioAsset Sound(string name, float length = 1)
	{
		AudioAsset a = Resources.Load<AudioAsset>(name + ++assets);
		// The clip is loaded by the plain name; only the asset name carries the counter.
		a.clip = Resources.Load<AudioClip>(name);
		a.clip.length = length;
		return a;
	}

	public static void Manager(params InterfaceScreen[] screens)
	{
		GameObject go = new GameObject("ScreenManager");
		// Screens are assigned while the object is inactive, so the ScreenManager's Awake and
		// OnEnable, which Unity runs on activation, already see them.
		go.SetActive(false);
		go.AddComponent<ScreenManager>().screens = screens;
		go.SetActive(true);
		foreach (InterfaceScreen s in screens)
			s.gameObject.SetActive(true);
	}

	/// The game scene's screens under their manager: game, pause (fading out) and game over.
	public static InterfaceScreen[] GameScreens()
	{
		GameScreen game = new GameObject("GameScreen").AddComponent<GameScreen>();
		game.screen = Screens.game; game.pauseIcon = Tex("pauseIcon"); game.clickSound = Sound("click");
		InterfaceScreen[] all = { game, Pause(Screens.pause), Pause(Screens.GameOver) };
		// all[1] is the pause screen.
		all[1].transition = ScreenTransition.FadeOutAndIn;
		Manager(all);
		return all;
	}

	static PauseScreen Pause(Screens type)
	{
		PauseScreen p = new GameObject(type.ToString()).AddComponent<PauseScreen>();
		p.screen = type; p.dialogBackground = Tex("dialog"); p.titleStyle = p.buttonsStyle = Style(""); p.clickSound = Sound("click");
		return p;
	}

	/// The game's scenes in build order; a name registered again keeps its place and takes the new builder.
	public static void Scenes(Action menu, Action loading, Action game)
	{
		// A null builder becomes a no-op, so a scene can be loaded without building anything.
		Action none = () => { };
		SceneManager.Register("MainMenu", menu ?? none);
		SceneManager.Register("Loading", loading ?? none);
		SceneManager.Register("Game", game ?? none);
	}

	/// What the last GUI pass drew with that text or image.
	public static GUI.Drawn Drawn(string what, string kind = null)
	{
		// Takes the last match; an image matches by its texture name, and a null kind accepts any
		// kind.
		return GUI.drawn.LastOrDefault(d => (d.text == what || (d.image != null && d.image.name == what)) && (kind == null || d.kind == kind));
	}

	public static void Click(string button)
	{
		// Clicks the center of the button's drawn rectangle; the step lets a GUI pass handle the
		// queued click.
		GUI.QueueClick(Drawn(button, "button").rect.center);
		Host.Step();
	}

	public static bool RunUntil(Func<bool> done, float seconds)
	{
		// Checks done before every step and stops early; with seconds 1 it runs at most 1 /
		// Host.fixedStep steps.
		for (float t = 0; t < seconds && !done(); t += Host.fixedStep)
			Host.Step();
		// Checked again so a condition met on the last step still counts.
		return done();
	}
}

public class MenuTests : EngineTest
{
	/// The old or new main menu under its manager; its music.
	static AudioAsset Menu(bool old, bool listenerOn = true)
	{
		// dynamic lets one set of assignments reach the fields of either screen type; the cast
		// gives the conditional a single type.
		dynamic m = old ? Hidden<MainMenuScreen>("Menu") : (InterfaceScreen)Hidden<NewMainMenuScreen>("Menu");
		if (old)
		{
			m.introAnimDuration = 1f; m.vinesImage = Ui.Tex("vines");
		}
		else
			m.localizedImages = m.gameObject.AddComponent<LocalizedImages>();
		m.backgroundImage = Ui.Tex("bg"); m.buttonStyle = Ui.Style("Play", 400, 120);
		m.menuMusic = Ui.Sound("music", 60); m.clickSound = Ui.Sound("click");
		m.audioListener = new GameObject("Listener");
		// With listenerOn false the listener starts off, so a test can see the menu switch it on.
		m.audioListener.SetActive(listenerOn);
		Ui.Manager(m);
		return m.menuMusic;
	}

	/// The old or new loading screen under its manager.
	static void Loading(bool old, params string[] hints)
	{
		dynamic l = old ? Hidden<LoadingScreen>("Loading") : (InterfaceScreen)Hidden<NewLoadingScreen>("Loading");
		if (old)
		{
			l.vinesImage = Ui.Tex("vines"); l.animDuration = 0.5f;
		}
		else
		{
			l.progressBarMat = Resources.Load<Material>("Progress"); l.progressBarMat.mainTexture = Ui.Tex("bar");
		}
		l.screen = Screens.loading; l.backgroundImage = Ui.Tex("bg");
		// The button style has a 0.5 s duration and the control hints 1 s.
		l.textStyle = l.gameHintsStyle = Ui.Style(""); l.buttonStyle = Ui.Style("Get ready", 400, 120, 0.5f); l.controlHintsStyle = Ui.Style("", 600, 120, 1);
		l.clickSound = Ui.Sound("click"); l.gameHints = hints.ToList(); l.hintsDuration = 1f; l.moveIcon = Ui.Tex("move"); l.attackIcon = Ui.Tex("attack");
		Ui.Manager(l);
	}

	[Theory]
	[InlineData(true)]
	public void MenuFadesInStartsTheMusicAndPlayGoesToTheLoadingScene(bool old)
	{
		AudioAsset music = null;
		Ui.Scenes(() => music = Menu(old), () => new GameObject("LoadingWorld"), null);
		SceneManager.LoadScene("MainMenu");
		Host.RunSeconds(2.3f);
		Assert.NotNull(Ui.Drawn("bg"));
		Assert.Equal(1f, Ui.Drawn("Play", "button").color.a);
		// Only the new menu draws the logo; for the old one Drawn returns null and the expected
		// alpha is null.
		Assert.Equal(old ? null : (float?)1f, Ui.Drawn("mainmenulogo")?.color.a);
		Assert.True(music.source.isPlaying);
		Ui.Click("Play");
		// Play loads the Loading scene, runs its builder and stops the menu music.
		Assert.Equal("Loading", SceneManager.GetActiveScene().name);
		Assert.NotNull(GameObject.Find("LoadingWorld"));
		Assert.False(music.source.isPlaying);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void MenuKeepsMusicAlreadyPlayingAndSwitchesItsListenerOn()
	{
		Ui.Scenes(null, null, null);
		AudioAsset music = Menu(true, false);
		music.Play(AudioAsset.Channel.Music);
		// Playback starts at 5 s; a time between 6 and 6.2 after 1.1 s shows the menu kept the
		// track running instead of restarting it.
		music.source.time = 5;
		Host.RunSeconds(1.1f);
		Assert.InRange(music.source.time, 6f, 6.2f);
		Assert.True(GameObject.Find("Listener").activeInHierarchy);
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData("Eat.|Smash.", "Eat.|Smash.|Eat.")]
	[InlineData("", "")]
	public void LoadingScreenHoldsTheGameStepsThroughHintsAndItsButtonEntersIt(string hints, string shown)
	{
		// RemoveEmptyEntries turns the empty case into no hints, so nothing is recorded.
		Ui.Scenes(null, () => Loading(true, hints.Split('|', StringSplitOptions.RemoveEmptyEntries)), () => new GameObject("GameWorld"));
		SceneManager.LoadScene("Loading");
		List<string> seen = new List<string>();
		for (float t = 0; t < 3.3f; t += Host.fixedStep)
		{
			Host.Step();
			GUI.Drawn hint = GUI.drawn.LastOrDefault(d => d.kind == "label" && d.text != "Get ready");
			// A hint is recorded only when it differs from the last one; with 1 s per hint over
			// 3.3 s, two hints come out as Eat., Smash., Eat.
			if (hint != null && (seen.Count == 0 || seen.Last() != hint.text))
				seen.Add(hint.text);
		}
		Assert.Equal(shown, string.Join("|", seen));
		// The loading scene holds until its button is clicked.
		Assert.Equal("Loading", SceneManager.GetActiveScene().name);
		Ui.Click("Get ready");
		Assert.NotNull(GameObject.Find("GameWorld"));
		Assert.Empty(Host.errors);
	}

	/// <summary>
	/// Counts Activate and Deactivate calls and draws its object name, so tests can see which
	/// screen is shown.
	/// </summary>
	class Probe : InterfaceScreen
	{
		public int activated, deactivated;
		public override void Activate() { activated++; }
		public override void Deactivate() { deactivated++; }
		public override void Draw() { GUI.Label(new Rect(0, 0, 10, 10), name, null); }
	}

	[Fact]
	public void ScreenManagerShowsTheFirstScreenAndChangesOnceAfterTheFadesGameOverWithoutActivate()
	{
		Probe[] p = { Hidden<Probe>("Menu"), Hidden<Probe>("Game"), Hidden<Probe>("Over") };
		p[0].transition = ScreenTransition.FadeOutAndIn; p[1].screen = Screens.game; p[2].screen = Screens.GameOver;
		Ui.Manager(p);
		Host.Step();
		Assert.Equal(new[] { true, false, false }, p.Select(s => s.gameObject.activeInHierarchy));
		Assert.NotNull(Ui.Drawn("Menu"));
		ScreenManager.currentScreenType = Screens.game;
		// Menu fades out and in: after 0.45 s it is not yet deactivated, by 0.55 s it is, once,
		// while its name is still drawn.
		Host.RunSeconds(0.45f);
		Assert.Equal(0, p[0].deactivated);
		Host.RunSeconds(0.1f);
		Assert.Equal(1, p[0].deactivated);
		Assert.NotNull(Ui.Drawn("Menu"));
		Host.RunSeconds(0.5f);
		Assert.NotNull(Ui.Drawn("Game"));
		Host.RunSeconds(1f);
		ScreenManager.currentScreenType = Screens.GameOver;
		// Game over shows Over within three steps, with no fade.
		Host.Step(3);
		Assert.NotNull(Ui.Drawn("Over"));
		// Over is never activated or deactivated; Game is deactivated once when game over replaces
		// it.
		Assert.Equal(new[] { 1, 1, 0 }, p.Select(s => s.activated));
		Assert.Equal(new[] { 1, 1, 0 }, p.Select(s => s.deactivated));
		// lastScreenType keeps the screen that was shown before game over.
		Assert.Equal(Screens.game, ScreenManager.lastScreenType);
	}

	[Fact]
	public void PlayLeadsFromTheMenuThroughTheLoadingScreenToTheGame()
	{
		AudioAsset music = null;
		Ui.Scenes(() => music = Menu(false), () => Loading(false, "Eat."), () => Ui.GameScreens());
		SceneManager.LoadScene("MainMenu");
		Host.RunSeconds(2.3f);
		Ui.Click("Play");
		// Two steps after Play the new loading screen draws its label, bar, both icons, the hint
		// and the button.
		Host.Step(2);
		foreach (string drawn in new[] { "Loading...", "bar", "move", "attack", "Eat.", "Get ready" })
			Assert.NotNull(Ui.Drawn(drawn));
		Assert.True(Ui.RunUntil(() => Ui.Drawn("pauseIcon") != null, 1));
		Assert.Equal("Game", SceneManager.GetActiveScene().name);
		Assert.False(music.source.isPlaying);
		Assert.Empty(Host.errors);
	}
}
