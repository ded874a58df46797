using System;
using UnityEngine;
using Xunit;

// The engine stand-in is static: tests run one at a time, each from a fresh host.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest : IDisposable
{
	protected EngineTest() { Host.Reset(); GameState.GameOver = false; UnityEngine.Random.InitState(1); }

	public void Dispose() { Host.Reset(); }

	/// An object that stays inactive until Show, so fields can be set before Awake runs.
	protected static GameObject Hidden(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	protected static T Hidden<T>(string name) where T : Component
	{
		return Hidden(name).AddComponent<T>();
	}

	protected static void Show(params Component[] components)
	{
		foreach (Component c in components)
			c.gameObject.SetActive(true);
	}
}
