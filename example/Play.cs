// The part of the session played in the game scene.
using System.Linq;
using UnityEngine;

static partial class Program
{
	static void PlayGame()
	{
		Run(0.5f);
		LogPhases();
		for (int i = 0; i < 4; i++)
		{
			Run(1f);
			LogGiant();
		}
		LogPhases();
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

	static void LogPhases()
	{
		Log("phases: " + string.Join(", ", Scenes.phases.Select(p => p.name + (p.gameObject.activeInHierarchy ? (p.running ? " running" : " done") : " locked"))));
	}
}
