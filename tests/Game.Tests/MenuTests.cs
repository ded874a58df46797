using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// Scene parts the screens' tests share: assets, the screen manager, finding and clicking what is drawn.
static class Ui
{
	static int assets;

	public static GUIStyleAsset Style(string text, float w = 0, float h = 0, float duration = 0)
	{
		GUIStyleAsset s = Resources.Load<GUIStyleAsset>("Style" + ++assets);
		s.guiStyle = new GUIStyle { fontSize = 40, fixedWidth = w, fixedHeight = h };
		s.text = text;
		s.duration = duration;
		return s;
	}

	public static Texture2D Tex(string name) { return Resources.Load<Texture2D>(name); }

	public static AudioAsset Sound(string name, float length = 1)
	{
		AudioAsset a = Resources.Load<AudioAsset>(name + ++assets);
		a.clip = Resources.Load<AudioClip>(name);
		a.clip.length = length;
		return a;
	}

	public static ScreenManager Manager(params InterfaceScreen[] screens)
	{
		ScreenManager m = new GameObject("ScreenManager").AddComponent<ScreenManager>();
		m.screens = screens;
		return m;
	}

	/// What the last GUI pass drew with that text or image.
	public static GUI.Drawn Drawn(string what)
	{
		return GUI.drawn.LastOrDefault(d => d.text == what || (d.image != null && d.image.name == what));
	}

	public static void Click(string what)
	{
		GUI.QueueClick(Drawn(what).rect.center);
		Host.Step();
	}

	public static bool RunUntil(Func<bool> done, float seconds = 5)
	{
		for (float t = 0; t < seconds && !done(); t += Host.fixedStep)
			Host.Step();
		return done();
	}
}

public class MenuTests : EngineTest
{
	class Probe : InterfaceScreen
	{
		public int activated, deactivated;
		public override void Activate() { activated++; }
		public override void Deactivate() { deactivated++; }
		public override void Draw() { GUI.Label(new Rect(0, 0, 10, 10), name, null); }
	}

	[Fact]
	public void ScreenManagerRunsEachChangeOnceAndShowsGameOverWithoutActivate()
	{
		Probe[] p = { Hidden<Probe>("Menu"), Hidden<Probe>("Game"), Hidden<Probe>("Over") };
		p[0].transition = ScreenTransition.FadeOutAndIn;
		p[1].screen = Screens.game;
		p[2].screen = Screens.GameOver;
		ScreenManager m = Hidden<ScreenManager>("Screens");
		m.screens = p;
		Show(p[0], p[1], p[2], m);
		Host.Step();
		Assert.Equal(new[] { true, false, false }, p.Select(s => s.gameObject.activeInHierarchy));
		ScreenManager.currentScreenType = Screens.game;
		Host.RunSeconds(0.45f);
		Assert.Equal(0, p[0].deactivated);
		Host.RunSeconds(0.1f);
		Assert.Equal(1, p[0].deactivated);
		Assert.NotNull(Ui.Drawn("Menu"));
		Host.RunSeconds(0.5f);
		Assert.NotNull(Ui.Drawn("Game"));
		Host.RunSeconds(1f);
		Assert.Equal(new[] { 1, 1, 0 }, p.Select(s => s.activated));
		Assert.Equal(1, p[0].deactivated);
		ScreenManager.currentScreenType = Screens.GameOver;
		Host.Step(3);
		Assert.NotNull(Ui.Drawn("Over"));
		Assert.Equal(0, p[2].activated);
		Assert.Equal(Screens.game, ScreenManager.lastScreenType);
	}
}
