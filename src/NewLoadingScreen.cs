/*
 * A loading screen that fits its background to the screen height and centres it. It shows a bar,
 * control icons and a fading game hint, and lets the game scene switch in by itself. Activate
 * resets all state and starts the fades and the async load. Unlike LoadingScreen, Load turns scene
 * activation on once progress reaches 0.9. Draw can also start a zero-length Animator that calls
 * GoToGame. GameHints fades each hint in, holds it, fades it out and moves to the next.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public partial class NewLoadingScreen : InterfaceScreen
{
	public Texture2D backgroundImage;
	public GUIStyleAsset textStyle;
	public GUIStyleAsset buttonStyle;
	public GUIStyleAsset gameHintsStyle;
	public GUIStyleAsset controlHintsStyle;
	public GUIStyleAsset controlHintsTitleStyle;
	public Material progressBarMat;
	public GameObject audioListener;
	public AudioAsset clickSound;

	[Header("Hints")]
	public List<string> gameHints;
	public float hintsDuration;
	public Texture2D moveIcon;
	public Texture2D attackIcon;

	private float _progress;
	private AsyncOperation loadGame;
	private bool loading;
	private bool started;
	private bool showHints;
	private int currentHint;
	private float buttonAlpha;
	private float progressAlpha;
	private float hintsAlpha;
	private float controlsAlpha;
	private float buttonScale;
	private float animDuration;
	private float backgroundWidth;

	private float progress { set { _progress = value; } }

	public override void Activate()
	{
		animDuration = 1f;

		buttonAlpha = 0.0f;
		progressAlpha = 0.0f;
		hintsAlpha = 0.0f;
		controlsAlpha = 0.0f;

		// Because loading is cleared just above, the check below always passes, so each Activate
		// starts a new Load.
		started = showHints = loading = false;
		currentHint = 0;

		StartCoroutine(Animator("progressAlpha", 0f, 1f, animDuration));
		StartCoroutine(Animator("buttonAlpha", 0.0f, 1.0f, animDuration));

		if (!loading)
		{
			loading = true;
			StartCoroutine(Load());
		}
	}

	public override void Deactivate()
	{
		StartCoroutine(Animator("buttonAlpha", 1.0f, 0.0f, animDuration));
		StartCoroutine(Animator("progressAlpha", 1f, 0f, animDuration));
	}

	public override void Draw()
	{
		// Integer arithmetic keeps the image's aspect at full screen height. A 1080x1920 image on
		// a 1080-high screen gives 607 pixels, centred by the x offset.
		var width = backgroundImage.width * Screen.height / backgroundImage.height;
		GUIPositions.Draw(Screen.width, backgroundImage, width, Screen.height, new Rect((Screen.width - width) / 2, 0, width, Screen.height), 1.0f);

		backgroundWidth = width;
		// halfMargin is the empty space on each side of the centred background. Labels and icons
		// add it to centre themselves over the image.
		var halfMargin = (Screen.width - backgroundWidth) * 0.5f;
		var startX = 1f;

		GUIStyle loadingTextStyle = new GUIStyle(textStyle.style);
		loadingTextStyle.alignment = TextAnchor.UpperLeft;
		Rect loadRect = new Rect(startX, GUIPositions.Pos(6), 0, 0);
		GUI.Label(loadRect, "Loading...", loadingTextStyle);

		Rect progressBarRect = new Rect(startX, GUIPositions.Pos(6f + 60f + 60f), 128f, 32f);

		GUI.BeginGroup(progressBarRect);
		// The bar follows progressAlpha, the fade value. The group clips whatever lies left of 0.
		// At 0.5 the texture spans -32 to 32, so a quarter of the bar shows. At 1 it fills 0 to
		// 128.
		GUI.DrawTexture(new Rect(progressAlpha * (progressBarRect.width * 0.5f) - progressBarRect.width * 0.5f, 0f, progressAlpha * progressBarRect.width, progressBarRect.height), progressBarMat.mainTexture);
		GUI.EndGroup();

		GUIPositions.Label(new Rect(halfMargin + backgroundWidth * 0.5f, GUIPositions.Pos(10), 0.0f, 0.0f), buttonStyle.text, buttonStyle.style, true);

		// Any exception from Loader.Scene is swallowed, so Draw carries on.
		if (!started) { try { Loader.Scene(Scene.Game); } catch { } }

		if (Application.isLoadingLevel) { return; }

		// Used as a timer: after 0.3 s its onStart calls GoToGame. The id matches no field or
		// property, so only animProgress records it.
		if (buttonAlpha == 1.0f && !started)
			StartCoroutine(Animator("loadtransition", 0f, 1f, 0f, GoToGame, null, 0.3f));

		if (hintsAlpha < 1.0f && (buttonAlpha == 1.0f && !started))
		{
			StartCoroutine(Animator("hintsAlpha", 0.0f, 1.0f, animDuration * 0.5f));
		}

		// The move icon is centred in this rect, and the attack icon sits half the style's fixed
		// width to the right. Both fade with hintsAlpha.
		Rect hintsRect = new Rect(halfMargin + backgroundWidth * 0.5f - controlHintsStyle.style.fixedWidth * 0.5f, GUIPositions.Pos(8), controlHintsStyle.style.fixedWidth, 120.0f);

		GUIPositions.Draw(Alignment.Center, moveIcon, 128.0f, 128.0f, hintsRect, hintsAlpha);
		hintsRect.x += controlHintsStyle.style.fixedWidth * 0.5f;
		GUIPositions.Draw(Alignment.Center, attackIcon, 128.0f, 128.0f, hintsRect, hintsAlpha);

		// The current game hint, faded with the hints.
		if (gameHints.Count > 0) { GUIPositions.Label(new Rect(halfMargin + backgroundWidth * 0.5f, GUIPositions.Pos(12), 0.0f, 0.0f), gameHints[ currentHint ], gameHintsStyle.style, true, hintsAlpha); }

		if (!showHints)
		{
			started = showHints = true;
			StartCoroutine(GameHints());
		}
	}

	void GoToGame()
	{
		Loader.ActivateScene();
		StopAllCoroutines();
	}

	IEnumerator Load()
	{
		yield return null;
		loadGame = SceneManager.LoadSceneAsync(Scene.Game.ToString());
		loadGame.allowSceneActivation = false;

		// Progress stops at 0.9 while activation is off, so the loop exits there.
		while(loadGame.progress < 0.9f)
		{
			progress = loadGame.progress;
			yield return null;
		}

		progress = loadGame.progress;

		// With activation allowed, Unity finishes the load and switches to the game scene without
		// waiting for GoToGame.
		loadGame.allowSceneActivation = true;
	}

	IEnumerator GameHints()
	{
		yield return new WaitForSeconds(controlHintsStyle.duration * 0.75f);
		while (true)
		{
			Timer t = new Timer(hintsDuration);
			// Each fade moves by deltaTime per frame, so it takes about one second. Steps are not
			// clamped, so hintsAlpha can overshoot 1 or 0 slightly. controlsAlpha moves the
			// opposite way.
			while(hintsAlpha < 1f)
			{
				hintsAlpha += Time.deltaTime;

				controlsAlpha = Mathf.Clamp01(controlsAlpha - Time.deltaTime);

				yield return null;
			}

			yield return t.WaitForSeconds(hintsDuration);


			while(hintsAlpha > 0f)
			{
				hintsAlpha -= Time.deltaTime;

				controlsAlpha += Time.deltaTime;

				yield return null;
			}

			++currentHint;

			// Wraps back to the first hint, so three hints run 0, 1, 2, 0.
			if (currentHint >= gameHints.Count) { currentHint = 0; }
		}
	}
}
