using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The easiest way to understand this script is to think of it as a parent
// for the actual Screen script. This script will call and manage
// all of the different screens.
public class ScreenManager : MonoBehaviour
{
	public static InterfaceScreen currentScreen;
	public static Screens currentScreenType;
	public static Screens lastScreenType;
	public InterfaceScreen[] screens;

	private static ScreenManager instance;
	private bool isChangingScreens;

	private bool changingScreens { set { isChangingScreens = value; } }
	// The scene starts on its first screen.
	private void Awake() { instance = this; currentScreen = screens[0]; currentScreenType = currentScreen.screen; }

	// Loads all the screens on Start
	// This is done so that the frame drops don't occur midgame
	private void Start()
	{
		// currentScreen must be assigned before Start, since it is used without a check.
		currentScreen.Activate();

		foreach (InterfaceScreen screen in screens)
		{
			if (screen != null && screen != currentScreen && screen.gameObject.activeInHierarchy) 
			{ 
				screen.gameObject.SetActive(false); 
			}
		}

		// A hacky way to get rid of the lightmapping!
		try
		{
			Renderer[] renderers = FindObjectsOfType<Renderer>();

			foreach (Renderer m in renderers)
			{
				foreach (Material material in m.materials)
				{
					// Each material's shader is reassigned by name; any error is swallowed.
					material.shader = Shader.Find(material.shader.name);
				}
			}
		}
		catch { }
	}

	void OnGUI()
	{
		// The screen changes when currentScreenType is set elsewhere. isChangingScreens is set as
		// the change starts, so the change coroutine is started once.
		if (currentScreen.screen != currentScreenType && isChangingScreens == false) 
		{
			changingScreens = true;
			StartCoroutine(ChangeScreen(currentScreen, currentScreenType, 
				currentScreen.transition.onDeactivate));
		}

		currentScreen.Draw();
	}

	// Method for changing screens with the ScreenManager
	IEnumerator ChangeScreen(InterfaceScreen screen, Screens type, float delay)
	{
		yield return new WaitForSeconds(delay);

		lastScreenType = screen.screen;
		currentScreenType = type;

		changingScreens = true;

		screen.Deactivate();

		// Waits the outgoing screen's activate time before showing the next one.
		yield return new WaitForSeconds(screen.transition.onActivate);

		foreach (InterfaceScreen iScreen in screens)
		{
			if (iScreen.screen == currentScreenType)
			{
				iScreen.gameObject.SetActive(true);

				// Game over is shown without calling Activate.
				if (iScreen.screen != Screens.GameOver)
				{
					iScreen.Activate();			
				}

				currentScreen = iScreen;
				changingScreens = false;
			}
		}
	}

	/// <summary>
	/// The static types are reset so the next scene starts from Void.
	/// </summary>
	void OnDestroy() { currentScreenType = Screens.Void; lastScreenType = Screens.Void; }
}
