// Stand-in for the engine's scenes and application: the host registers a builder for each scene
// (build index = order of registration); a load takes effect at the end of a frame.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single, Additive
	}

	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		static List<KeyValuePair<string, Action>> _scenes = new List<KeyValuePair<string, Action>>();
		static Scene _active = new Scene { buildIndex = -1 };
		/// The load to carry out at the end of a frame.
		internal static AsyncOperation _pending;

		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		/// For the host: the scene's builder makes its objects; its build index is the order of
		/// registration. A name registered again keeps its index and takes the new builder.
		public static void Register(string name, Action build)
		{
			int index = _scenes.FindIndex(s => s.Key == name);
			if (index >= 0)
				_scenes[index] = new KeyValuePair<string, Action>(name, build);
			else
				_scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		public static Scene GetActiveScene()
		{
			return _active;
		}

		/// At the end of this frame the old scene's objects go (DontDestroyOnLoad ones stay) and the
		/// builder runs.
		public static void LoadScene(string sceneName)
		{
			LoadScene(_scenes.FindIndex(s => s.Key == sceneName));
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			Request(sceneBuildIndex, 0.9f);
		}

		/// The progress rises over a few frames to 0.9; the load then waits for
		/// allowSceneActivation, and isDone tells it has happened.
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			return Request(_scenes.FindIndex(s => s.Key == sceneName), 0f);
		}

		static AsyncOperation Request(int index, float progress)
		{
			if (index < 0 || index >= _scenes.Count)
			{
				Debug.LogError("Scene " + index + " is not registered");
				return null;
			}
			return _pending = new AsyncOperation { _index = index, progress = progress };
		}

		internal static void EndOfFrame()
		{
			AsyncOperation op = _pending;
			if (op == null)
				return;
			if (op.progress < 0.9f)
			{
				op.progress = Mathf.Min(0.9f, op.progress + 0.3f);
				return;
			}
			if (!op.allowSceneActivation)
				return;
			_pending = null;
			foreach (GameObject go in Host._objects.ToArray())
				if (go.transform.parent == null && !go._dontDestroy && !go._asset)
					go.DestroyNow();
			_active = new Scene { name = _scenes[op._index].Key, buildIndex = op._index };
			_scenes[op._index].Value();
			op.progress = 1f;
			op.isDone = true;
			if (sceneLoaded != null)
				sceneLoaded(_active, LoadSceneMode.Single);
		}

		internal static void Reset()
		{
			_pending = null;
			_active = new Scene { buildIndex = -1 };
			sceneLoaded = null;
		}
	}
}

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal int _index;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation = true;
	}

	public enum RuntimePlatform
	{
		LinuxPlayer, IPhonePlayer, Android
	}

	public static class Application
	{
		/// The stand-in runs as a desktop player; the host may set another platform.
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		public static bool isPlaying { get { return true; } }
		/// A scene is about to replace this one (a load requested, not held by allowSceneActivation).
		public static bool isLoadingLevel { get { return SceneManager._pending != null && SceneManager._pending.allowSceneActivation; } }
		public static int loadedLevel { get { return SceneManager.GetActiveScene().buildIndex; } }

		public static void LoadLevel(int index)
		{
			SceneManager.LoadScene(index);
		}
	}
}
