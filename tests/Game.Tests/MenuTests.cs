using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Xunit.Abstractions;

public class MenuTests : EngineTest
{
	readonly ITestOutputHelper o;
	public MenuTests(ITestOutputHelper o) { this.o = o; }
	static Action menu, loading, game;
	static bool registered;
	static void Scenes(Action m, Action l, Action g)
	{
		menu = m; loading = l; game = g;
		if (registered) return;
		registered = true;
		SceneManager.Register("MainMenu", () => menu());
		SceneManager.Register("Loading", () => loading());
		SceneManager.Register("Game", () => game());
	}
	internal static GUIStyleAsset Style(string text, float w = 0, float h = 0, float duration = 0)
	{
		GUIStyleAsset s = ScriptableObject.CreateInstance<GUIStyleAsset>();
		s.guiStyle = new GUIStyle { fontSize = 40, fixedWidth = w, fixedHeight = h };
		s.text = text; s.duration = duration;
		return s;
	}
	internal static Texture2D Tex(string name) { return Resources.Load<Texture2D>(name); }
	internal static AudioAsset Sound(string name, float length)
	{
		AudioAsset a = Resources.Load<AudioAsset>(name);
		a.clip = Resources.Load<AudioClip>(name);
		a.clip.length = length;
		return a;
	}
	internal static ScreenManager Manager(params InterfaceScreen[] screens)
	{
		ScreenManager m = Hidden<ScreenManager>("Screens");
		m.screens = screens;
		return m;
	}
	static void Dump(ITestOutputHelper o, string at) { o.WriteLine(at + " t=" + Time.unscaledTime + " scene=" + SceneManager.GetActiveScene().name + ": " + string.Join(", ", GUI.drawn.Select(d => d.ToString()))); }

	void OldMenu()
	{
		MainMenuScreen m = Hidden<MainMenuScreen>("Menu");
		m.backgroundImage = Tex("bg"); m.vinesImage = Tex("vines");
		m.buttonStyle = Style("Play", 400, 120); m.textStyle = Style("");
		m.menuMusic = Sound("music", 60); m.clickSound = Sound("click", 0.2f);
		m.audioListener = Hidden("Listener"); m.introAnimDuration = 1;
		ScreenManager sm = Manager(m);
		Show(m, sm);
	}
	void OldLoading()
	{
		LoadingScreen l = Hidden<LoadingScreen>("Loading");
		l.screen = Screens.loading;
		l.backgroundImage = Tex("bg"); l.vinesImage = Tex("vines");
		l.buttonStyle = Style("Play", 400, 120, 0.5f); l.textStyle = Style(""); l.gameHintsStyle = Style(""); l.controlHintsStyle = Style("", 600, 120, 1);
		l.audioListener = Hidden("Listener"); l.clickSound = Sound("click", 0.2f); l.animDuration = 0.5f;
		l.gameHints = new List<string> { "A", "B" }; l.hintsDuration = 1; l.moveIcon = Tex("move"); l.attackIcon = Tex("attack");
		ScreenManager sm = Manager(l);
		Show(l, sm);
	}

	[Fact]
	public void Explore()
	{
		Scenes(OldMenu, OldLoading, () => Hidden("GameThing").SetActive(true));
		SceneManager.LoadScene("MainMenu");
		for (int i = 0; i < 60; i++) { Host.Step(); if (i % 10 == 0) Dump(o, "menu"); }
		GUI.Drawn b = GUI.drawn.Last(d => d.kind == "button");
		GUI.QueueClick(b.rect.center);
		for (int i = 0; i < 200; i++) { Host.Step(); if (i % 10 == 0) Dump(o, "after"); }
		b = GUI.drawn.LastOrDefault(d => d.kind == "button");
		if (b != null) GUI.QueueClick(b.rect.center);
		for (int i = 0; i < 10; i++) { Host.Step(); Dump(o, "after2"); }
		foreach (var e in Host.errors) o.WriteLine(e.ToString());
	}
}
