using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Chooses the scene to go to next and goes there. A scene chosen with preload starts loading at
/// once in the background and is only shown by ActivateScene.
/// </summary>
public static class Loader
{
	private static global::Scene next;
	/// <summary>
	/// Build index of the scene next was chosen in; a choice made in another scene is not used.
	/// </summary>
	private static int? chosenIn;
	private static AsyncOperation preloaded;

	/// <summary>
	/// Chooses the next scene; it may be called every frame. A preload is started only while no
	/// other scene is loading.
	/// </summary>
	public static void Scene(global::Scene scene, bool preload = false)
	{
		next = scene;
		chosenIn = SceneManager.GetActiveScene().buildIndex;

		if (preload && !Application.isLoadingLevel)
		{
			preloaded = SceneManager.LoadSceneAsync(scene.ToString());
			preloaded.allowSceneActivation = false;
		}
	}

	/// <summary>
	/// Goes to the chosen scene (letting its preload finish), or, with none chosen in this scene,
	/// to the scene after this one in build order.
	/// </summary>
	public static void ActivateScene()
	{
		int active = SceneManager.GetActiveScene().buildIndex;

		if (chosenIn != active)
		{
			SceneManager.LoadScene(active + 1);
		}
		else if (preloaded != null && !preloaded.isDone && Application.isLoadingLevel)
		{
			preloaded.allowSceneActivation = true;
		}
		else
		{
			SceneManager.LoadScene(next.ToString());
		}

		chosenIn = null;
	}
}
