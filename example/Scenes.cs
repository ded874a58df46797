// What the game's scene files would hold, built in code: the objects, their components and the values
// set on them. Art and sound are the stand-in's blank placeholders.
using System.Collections.Generic;
using UnityEngine;

static partial class Scenes
{
	/// <summary>
	/// Main reads menuMusic and clicks by playStyle's text. The built list holds every object made
	/// since the last Finish.
	/// </summary>
	public static AudioAsset menuMusic;
	public static GUIStyleAsset playStyle;
	static List<GameObject> built = new List<GameObject>();

	/// An object kept inactive until the scene is finished, so its fields are set before Awake.
	static GameObject Make(string name, Transform parent = null)
	{
		// Child objects are listed too, so Finish activates them along with their parents.
		GameObject go = new GameObject(name);
		go.SetActive(false);
		if (parent != null)
			go.transform.parent = parent;
		built.Add(go);
		return go;
	}

	static T Make<T>(string name, Transform parent = null) where T : Component
	{
		return Make(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// Activates in creation order and clears the list, so the next scene starts with an empty one.
	/// Objects taken off the list stay inactive.
	/// </summary>
	static void Finish()
	{
		foreach (GameObject go in built)
			go.SetActive(true);
		built.Clear();
	}

	static T Asset<T>(string path) where T : Object
	{
		return Resources.Load<T>(path);
	}

	/// <summary>
	/// Every style gets font size 48. Width and height default to 0; the menu button, for example,
	/// gets 400 × 120 and the text "Play".
	/// </summary>
	static GUIStyleAsset Style(string name, string text, float width = 0, float height = 0, float duration = 0)
	{
		GUIStyleAsset s = Asset<GUIStyleAsset>("Styles/" + name);
		s.guiStyle = new GUIStyle { fontSize = 48, fixedWidth = width, fixedHeight = height };
		s.text = text;
		s.duration = duration;
		return s;
	}

	static Texture2D Texture(string name, int width, int height)
	{
		Texture2D t = Asset<Texture2D>("Images/" + name);
		t.width = width;
		t.height = height;
		return t;
	}

	/// <summary>
	/// The asset and its clip load from the same path under Audio/, and the clip's length is set
	/// here.
	/// </summary>
	static AudioAsset Sound(string name, float length)
	{
		AudioAsset a = Asset<AudioAsset>("Audio/" + name);
		a.clip = Asset<AudioClip>("Audio/" + name);
		a.clip.length = length;
		return a;
	}

	static ScreenManager Screens(params InterfaceScreen[] screens)
	{
		ScreenManager manager = Make<ScreenManager>("ScreenManager");
		manager.screens = screens;
		return manager;
	}

	/// <summary>
	/// The MainCamera tag is what Camera.main looks up.
	/// </summary>
	static Camera MainCamera()
	{
		GameObject cam = Make("Main Camera");
		cam.tag = "MainCamera";
		return cam.AddComponent<Camera>();
	}

	public static void MainMenu()
	{
		MainCamera();
		NewMainMenuScreen menu = Make<NewMainMenuScreen>("MainMenuScreen");
		menu.screen = global::Screens.mainMenu;
		menu.localizedImages = menu.gameObject.AddComponent<LocalizedImages>();
		menu.backgroundImage = Texture("menuBackground", 1080, 1920);
		// playStyle is kept so that Main can click the button by its text.
		menu.buttonStyle = playStyle = Style("menuButton", "Play", 400, 120);
		menu.textStyle = Style("menuText", "");
		menu.menuMusic = menuMusic = Sound("menuMusic", 60f);
		menu.clickSound = Sound("click", 0.2f);
		menu.audioListener = Make("AudioListener");
		menu.audioListener.AddComponent<AudioListener>();
		Screens(menu);
		Finish();
	}

	public static void Loading()
	{
		MainCamera();
		NewLoadingScreen loading = Make<NewLoadingScreen>("LoadingScreen");
		loading.screen = global::Screens.loading;
		loading.backgroundImage = Texture("loadingBackground", 1080, 1920);
		loading.textStyle = Style("loadingText", "");
		loading.buttonStyle = Style("loadingTitle", "Get ready");
		loading.gameHintsStyle = Style("hints", "");
		loading.controlHintsStyle = Style("controlHints", "", 600, 120, 1f);
		loading.controlHintsTitleStyle = Style("controlHintsTitle", "");
		loading.progressBarMat = new Material(Shader.Find("GUI/Progress"));
		loading.progressBarMat.mainTexture = Texture("progressBar", 128, 32);
		loading.audioListener = Make("AudioListener");
		loading.clickSound = Sound("click", 0.2f);
		// Two hints are shown, one second each.
		loading.gameHints = new List<string> { "Click on the ground to attack there.", "Eat peasants to fill your rage." };
		loading.hintsDuration = 1f;
		loading.moveIcon = Texture("moveIcon", 128, 128);
		loading.attackIcon = Texture("attackIcon", 128, 128);
		Screens(loading);
		Finish();
	}
}
