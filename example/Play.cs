// The part of the session played in the game scene.
using System.Linq;
using UnityEngine;

static partial class Program
{
	/// <summary>
	/// Registers watches that RunUntil evaluates after every frame and logs whenever their string
	/// changes, then plays a fixed script. The script waits through the intro, attacks the units in
	/// path order, pauses and continues, toggles sound, follows a grid peasant, smashes the spikes,
	/// waits for the result screen, posts the score and restarts.
	/// </summary>
	static void PlayGame()
	{
		// Lists only the phases whose objects are active in the hierarchy. By Unity's equality,
		// the null check also skips destroyed entries.
		watches["phases"] = () => string.Join(", ", Scenes.phases.Where(p => p != null && p.gameObject.activeInHierarchy).Select(p => p.name + (p.running ? " running" : " done")));
		// Returns "-" while the game scene hasn't built its music object, the clip's name while
		// the source plays, and "silent" otherwise.
		watches["in-game music"] = () => Scenes.music == null ? "-" : Scenes.music.GetComponent<AudioSource>().isPlaying ? Scenes.music.GetComponent<AudioSource>().clip.name : "silent";
		// The ?. yields null when the giant has no current segment, and that null is compared with
		// the last value like any other string.
		watches["giant's segment"] = () => Scenes.spawner == null || Scenes.spawner.instance == null ? "-" : Scenes.spawner.instance.GetComponent<GiantFollowCurve>().currentSegment?.name;
		// The lambda below captures both locals, so they persist between evaluations: bolts counts
		// the impacts already reported, and bolt keeps the last message so that the watch returns
		// the same string and logs nothing until a new impact appears.
		int bolts = 0;
		string bolt = "none yet";
		watches["bolt landed"] = () =>
		{
			// Scans every Transform in the scene each frame for instantiated clones of the
			// BoltImpact effect, which Unity names with a "(Clone)" suffix.
			Transform[] hits = Object.FindObjectsOfType<Transform>().Where(t => t.name == "BoltImpact(Clone)").ToArray();
			// Acts only when the count rises. For example, with 2 impacts already reported and 3
			// found, bolts becomes 3 and the array's last element is reported as "#3". The
			// distance needs the spawned giant to exist.
			if (hits.Length > bolts)
				bolt = "#" + (bolts = hits.Length) + " at " + hits[bolts - 1].position + ", "
					+ Vector3.Distance(hits[bolts - 1].position, Scenes.spawner.instance.transform.position).ToString("0.0") + " from the giant";
			return bolt;
		};
		watches["giant's health"] = () => GiantHealth.instance == null ? "-" : GiantHealth.instance.health.ToString();
		watches["game over"] = () => GameState.GameOver.ToString();
		// Each of the three one-second runs is followed by a report of the giant's position,
		// speed, segment and camera.
		Run(0.5f);
		for (int i = 0; i < 3; i++)
		{
			Run(1f);
			LogGiant();
		}
		// Attack waits for the giant to come within reach of each unit. Peasant1, Peasant2 and the
		// cow lie at z 40, 52 and 70 along the path, so the giant reaches them in this order.
		foreach (string unit in new[] { "Peasant1", "Peasant2", "Cow" })
			Attack(unit);
		// Waits after each click so that the time scale and screen type logged after pausing and
		// continuing reflect the change.
		Click("pauseIcon");
		Run(0.7f);
		Log("paused: time scale " + Time.timeScale + ", screen " + ScreenManager.currentScreenType);
		Click("Continue playing");
		Run(0.7f);
		Log("continued: time scale " + Time.timeScale + ", screen " + ScreenManager.currentScreenType);
		// Both mute clicks land a tenth of the way across the button. The second one finds a
		// button only if the first click made the button draw its soundOn texture; otherwise Click
		// logs that no such button is drawn.
		Click("soundOff", 0.1f);
		LogSound();
		Click("soundOn", 0.1f);
		LogSound();
		// The house at z 85 comes next, just before the grid of nodes that starts at z 90.
		Attack("House");
		PlayUnits();
		// The spikes stand at z 180 and 200, beside the third segment.
		Attack("Spike1");
		Attack("Spike2");
		// RunUntil's result is ignored. The next 3 seconds give the result screen time to draw its
		// buttons, because Click finds a button only if it is drawn at that moment.
		RunUntil(() => ScreenManager.currentScreenType == Screens.Result, 5f);
		Run(3f);
		Click("Post Score");
		// PlayerPrefs.GetInt returns 0 when no lastScore has been saved.
		Log("saved last score " + PlayerPrefs.GetInt("lastScore") + "; the leaderboard got " + GooglePlaySingleton.Instance.submittedScores.Count + " scores");
		Click("Restart");
		Run(1f);
		Log("after restart: game over " + GameState.GameOver + ", giant's health " + (GiantHealth.instance == null ? "-" : GiantHealth.instance.health.ToString()));
	}

	/// Presses R beside the grid for a navigator near the giant, and follows a peasant from node to node.
	static void PlayUnits()
	{
		// R is held down for one 0.1-second run and then released before the activator's navigator
		// is read.
		Input.SetKey(KeyCode.R, true);
		Run(0.1f);
		Input.SetKey(KeyCode.R, false);
		GridNavigator nav = Scenes.activator.navigator;
		Log("key R: navigator " + (nav == null ? "none" : nav.name + " at " + nav.transform.position) + ", giant at " + Scenes.spawner.instance.transform.position);
		// Picks any navigator other than the activator's; first stays null when no other one
		// exists, and then the loop below doesn't run.
		GridNavigator first = Object.FindObjectsOfType<GridNavigator>().FirstOrDefault(n => n != nav);
		Log("units on the grid: " + Object.FindObjectsOfType<GridNavigator>().Length);
		// Follows at most four hops, and stops early once the peasant is destroyed (by Unity's
		// equality it then compares equal to null).
		for (int i = 0; i < 4 && first != null; i++)
		{
			// Remembers the node the peasant heads for, then waits up to 5 seconds until its
			// target index changes or the peasant is gone.
			int to = first.target.nodeIndex;
			RunUntil(() => first == null || first.target.nodeIndex != to, 5f);
			if (first != null)
				Log(first.name + " reached node " + to + " at " + first.transform.position + ", heads for node " + first.target.nodeIndex);
		}
	}

	/// Waits until the giant is close to the unit, then holds a click on the ground beside it.
	static void Attack(string name)
	{
		// GameObject.Find finds only active objects.
		GameObject unit = GameObject.Find(name);
		GameObject giant = Scenes.spawner.instance;
		// 9 units is a little more than the giant's reach of 8, set in GiantPrefab. If the giant
		// never comes that close, the click still happens after 10 seconds.
		RunUntil(() => Vector3.Distance(giant.transform.position, unit.transform.position) < 9f, 10f);
		Vector3 at = unit.transform.position;
		// Puts the mouse over the unit's screen-space position, so the click lands on the ground
		// where the unit stands.
		Input.mousePosition = Camera.main.WorldToScreenPoint(at);
		// The button is held for 0.2 seconds, then released, and the next 0.5 seconds let the hit
		// register before score and rage are read.
		Input.SetMouseButton(0, true);
		Log("click on the ground at " + at + " beside " + name);
		Run(0.2f);
		Input.SetMouseButton(0, false);
		Run(0.5f);
		// Reads Scoring and Rage from the spawned giant, and logs rage rounded to whole numbers.
		Scoring scoring = giant.GetComponent<Scoring>();
		Rage rage = giant.GetComponent<Rage>();
		Log(string.Format("after the attack on {0}: score {1}, rage {2:0}/{3:0}{4}", name, scoring.score, rage.currentRage,
			rage.maxRage, rage.raging ? ", raging" : ""));
	}

	/// <summary>
	/// The level heard is the source's volume times the listener's global volume, or 0 when nothing
	/// plays; for example, 0.8 × 0.5 is logged as 0.40.
	/// </summary>
	static void LogSound()
	{
		AudioSource music = Scenes.music.GetComponent<AudioSource>();
		Log(string.Format("muted: {0}, in-game music heard at {1:0.00}", PersistentLevelSettings.muted, music.isPlaying ? music.volume * AudioListener.volume : 0));
	}

	/// <summary>
	/// Logs "no giant" until the spawner has an instance. Otherwise it reads the speed from the
	/// spawned giant's own GiantSpeedProperties.
	/// </summary>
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
