// The host's part of the game: registers the scenes built in Scenes*.cs, runs frames, plays a session
// with scripted input as a player would, and prints what the screens draw and what happens.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

static partial class Program
{
	static List<string> lastDrawn = new List<string>();
	static float lastPrinted;
	/// Values printed whenever they change.
	static Dictionary<string, Func<string>> watches = new Dictionary<string, Func<string>>();
	static Dictionary<string, string> watched = new Dictionary<string, string>();

	static void Main()
	{
		Screen.width = 1080;
		Screen.height = 1920;
		UnityEngine.Random.InitState(7);
		SceneManager.Register("MainMenu", Scenes.MainMenu);
		SceneManager.Register("Loading", Scenes.Loading);
		SceneManager.Register("Game", Scenes.Game);
		SceneManager.sceneLoaded += (s, m) => Log("scene loaded: " + s.name);

		SceneManager.LoadScene("MainMenu");
		Run(2.5f);
		Log("menu music playing: " + Scenes.menuMusic.source.isPlaying);
		Click(Scenes.playStyle.text);
		Run(0.2f);
		Log("menu music playing: " + Scenes.menuMusic.source.isPlaying);
		RunUntil(() => SceneManager.GetActiveScene().name == "Game", 10f);

		PlayGame();

		foreach (Exception e in Host.errors.Take(5))
			Console.WriteLine("script error: " + e.GetBaseException());
	}

	/// Runs frames for that much game time, printing the screens' drawing when it changes.
	static void Run(float seconds)
	{
		RunUntil(() => false, seconds);
	}

	static bool RunUntil(Func<bool> done, float seconds)
	{
		for (float t = 0; t < seconds && !done(); t += Host.fixedStep)
		{
			Host.Step();
			// A number that changes (a score rolling up) is printed at most twice a second.
			if (Time.unscaledTime - lastPrinted >= 0.5f || Shape(Drawn()) != Shape(lastDrawn))
				PrintDrawn();
			foreach (KeyValuePair<string, Func<string>> w in watches.ToList())
			{
				string value = w.Value();
				if (value != watched.GetValueOrDefault(w.Key))
					Log(w.Key + ": " + value);
				watched[w.Key] = value;
			}
		}
		PrintDrawn();
		return done();
	}

	static List<string> Drawn()
	{
		return GUI.drawn.Where(d => d.kind != "texture" || d.image != null)
			.Select(d => d.kind == "texture" ? "[" + d.image.name + "]" : d.kind + " \"" + (d.text ?? (d.image != null ? d.image.name : "")) + "\"")
			.Distinct().ToList();
	}

	static string Shape(List<string> drawn)
	{
		return System.Text.RegularExpressions.Regex.Replace(string.Join(",", drawn), "[0-9]+", "#");
	}

	/// Prints what the screens started and stopped drawing since it was last printed.
	static void PrintDrawn()
	{
		lastPrinted = Time.unscaledTime;
		List<string> now = Drawn();
		List<string> added = now.Except(lastDrawn).ToList(), gone = lastDrawn.Except(now).ToList();
		if (added.Count > 0)
			Log("draws " + string.Join(", ", added));
		if (gone.Count > 0)
			Log("no longer draws " + string.Join(", ", gone));
		lastDrawn = now;
	}

	/// Moves the mouse over the button drawn with that text (or image name) and clicks it, at that share
	/// of its width (its left part where another button covers the rest).
	static void Click(string button, float across = 0.5f)
	{
		GUI.Drawn d = GUI.drawn.LastOrDefault(x => x.kind == "button" && (x.text == button || (x.image != null && x.image.name == button)));
		if (d == null)
		{
			Log("no button \"" + button + "\" drawn");
			return;
		}
		Vector2 at = new Vector2(d.rect.x + d.rect.width * across, d.rect.center.y);
		Input.mousePosition = new Vector3(at.x, Screen.height - at.y, 0);
		Host.Step();
		GUI.QueueClick(at);
		Log("click \"" + button + "\"");
		Host.Step();
		PrintDrawn();
	}

	static void Log(string line)
	{
		Console.WriteLine("[{0,6:0.00}s] {1}", Time.unscaledTime, line);
	}
}
