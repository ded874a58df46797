// The part of the session played in the game scene.
using System.Linq;
using UnityEngine;

static partial class Program
{
	static void PlayGame()
	{
		watches["phases"] = () => string.Join(", ", Scenes.phases.Where(p => p != null && p.gameObject.activeInHierarchy).Select(p => p.name + (p.running ? " running" : " done")));
		watches["in-game music"] = () => Scenes.music == null ? "-" : Scenes.music.GetComponent<AudioSource>().isPlaying ? Scenes.music.GetComponent<AudioSource>().clip.name : "silent";
		watches["giant's segment"] = () => Scenes.spawner == null || Scenes.spawner.instance == null ? "-" : Scenes.spawner.instance.GetComponent<GiantFollowCurve>().currentSegment?.name;
		Run(0.5f);
		for (int i = 0; i < 3; i++)
		{
			Run(1f);
			LogGiant();
		}
		foreach (string unit in new[] { "Peasant1", "Peasant2", "Cow" })
			Attack(unit);
		Click("pauseIcon");
		Run(0.7f);
		Log("paused: time scale " + Time.timeScale + ", screen " + ScreenManager.currentScreenType);
		Click("Continue playing");
		Run(0.7f);
		Log("continued: time scale " + Time.timeScale + ", screen " + ScreenManager.currentScreenType);
		Attack("House");
		Run(4f);
		LogGiant();
	}

	/// Waits until the giant is close to the unit, then holds a click on the ground beside it.
	static void Attack(string name)
	{
		GameObject unit = GameObject.Find(name);
		GameObject giant = Scenes.spawner.instance;
		RunUntil(() => Vector3.Distance(giant.transform.position, unit.transform.position) < 9f, 10f);
		Vector3 at = unit.transform.position;
		Input.mousePosition = Camera.main.WorldToScreenPoint(at);
		Input.SetMouseButton(0, true);
		Log("click on the ground at " + at + " beside " + name);
		Run(0.2f);
		Input.SetMouseButton(0, false);
		Run(0.5f);
		Scoring scoring = giant.GetComponent<Scoring>();
		Rage rage = giant.GetComponent<Rage>();
		Log(string.Format("after the attack on {0}: score {1}, rage {2:0}/{3:0}{4}", name, scoring.score, rage.currentRage,
			rage.maxRage, rage.raging ? ", raging" : ""));
	}

	static void LogGiant()
	{
		GameObject giant = Scenes.spawner.instance;
		if (giant == null)
		{
			Log("no giant");
			return;
		}
		GiantFollowCurve walk = giant.GetComponent<GiantFollowCurve>();
		Log(string.Format("giant at {0}, speed {1:0.0}, segment {2}, camera at {3}", giant.transform.position,
			giant.GetComponent<GiantSpeedProperties>().speed, walk.currentSegment != null ? walk.currentSegment.name : "-",
			Camera.main.transform.position));
	}
}
