/*
 * A loading screen that starts loading the game scene in the background on activation, fades in
 * its button and background, and shows hints while the load runs. Activate starts the fade
 * coroutines and, once per visit, the Load coroutine. Draw runs every GUI frame. It draws the
 * images, starts the hint fade once both alphas reach 1, starts the GameHints rotation, and draws
 * the button whose press calls GoToGame. Load leaves allowSceneActivation false, leaving the
 * switch to GoToGame. Deactivate fades out and resets the state for the next visit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public partial class LoadingScreen : InterfaceScreen
{
	public Texture2D backgroundImage;
	public Texture2D vinesImage;
	public GUIStyleAsset textStyle;
	public GUIStyleAsset buttonStyle;
	public GUIStyleAsset gameHintsStyle;
	public GUIStyleAsset controlHintsStyle;
	public Material progressBarMat;
	public GameObject audioListener;
	public AudioAsset clickSound;
	public float animDuration;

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
	private bool hintsFading;
	private int currentHint;
	private float buttonAlpha;
	private float backgroundAlpha;
	private float hintsAlpha;
	private float controlsAlpha;
	private float buttonScale;

	private float progress { set { _progress = value; } }

	public override void Activate()
	{
		// The button waits one animDuration before fading in. The background waits that plus
		// buttonStyle.duration, so 1 s and 0.5 s give starts at 1 s and 1.5 s.
		StartCoroutine(Animator("buttonAlpha", 0.0f, 1.0f, animDuration, null, null, animDuration));
		StartCoroutine(Animator(
			"backgroundAlpha", 
			0.0f, 
			1.0f, 
			animDuration, 
			null, 
			null, 
			animDuration + buttonStyle.duration));

		// The loading flag stops a second Activate from starting another async load until
		// Deactivate clears it.
		if (!loading)
		{
			loading = true;
			StartCoroutine(Load());
		}
	}

	// 1) When this screen is deactivated, play the out transition, reset all parameters for next time we open it
	//		This allows us to reuse this screen whenever we want and have it play the same in animations each time
	// 2) Start the game!
	public override void Deactivate()
	{
		StartCoroutine(Animator("buttonAlpha", 1.0f, 0.0f, animDuration));
		// GoToGame runs through onEnd, once the background fade-out ends after animDuration.
		StartCoroutine(Animator("backgroundAlpha", 1.0f, 0.0f, animDuration, null, GoToGame));

		backgroundAlpha = 0.0f;
		buttonAlpha = 0.0f;
		hintsAlpha = 0.0f;
		controlsAlpha = 0.0f;
		started = showHints = loading = hintsFading = false;
		currentHint = 0;
	}

	public override void Draw()
	{
		GUIPositions.Draw(Screen.width, backgroundImage, 1024, 1920, new Rect(0.0f, 0.0f, 1080.0f, 1920.0f), backgroundAlpha);
		GUIPositions.Draw(Alignment.Center, vinesImage, 896f, 1150f, new Rect(0.0f, 1920 - 1150, 896.0f, 1150.0f), 1.0f, false);

		GUIPositions.Draw(Alignment.Center, vinesImage, vinesImage.width, vinesImage.height, new Rect(1080.0f - vinesImage.width, 0.0f, vinesImage.width, vinesImage.height), 1.0f, false);

		GUIPositions.Label(new Rect(Screen.width * 0.5f, GUIPositions.Pos(10), 0.0f, 0.0f), buttonStyle.text, buttonStyle.style, true);

		// The hints fade in once a visit, however many frames the condition holds.
		if (!hintsFading && hintsAlpha < 1.0f && (buttonAlpha == 1.0f && backgroundAlpha == 1.0f && !started)) 
		{ 
			hintsFading = true;
			StartCoroutine(Animator("hintsAlpha", 0.0f, 1.0f, animDuration * 0.5f));
		}

		// The move icon is centred in this rect, and the attack icon is drawn 350 pixels further
		// right. Both fade with controlsAlpha.
		Rect hintsRect = new Rect((Screen.width - controlHintsStyle.style.fixedWidth) * 0.5f, GUIPositions.Pos(4), controlHintsStyle.style.fixedWidth, 64.0f); 

		GUIPositions.Draw(Alignment.Center, moveIcon, 256.0f, 64.0f, hintsRect, controlsAlpha);
		hintsRect.x += 350.0f;
		GUIPositions.Draw(Alignment.Center, attackIcon, 256.0f, 64.0f, hintsRect, controlsAlpha);

		// The current game hint, shown with the button.
		if (gameHints.Count > 0) { GUIPositions.Label(new Rect(Screen.width * 0.5f, GUIPositions.Pos(12), 0.0f, 0.0f), gameHints[ currentHint ], gameHintsStyle.style, true, buttonAlpha); }

		// Until started is set, each frame calls Loader.Scene for the game scene. While
		// Application.isLoadingLevel is true, nothing below is drawn.
		if (!started) { Loader.Scene(Scene.Game, true); }
		if (Application.isLoadingLevel) { return; }

		// The first frame that gets past the loading check sets started and showHints together.
		// This ends the Loader calls and starts a single GameHints loop.
		if (!showHints) 
		{
			started = showHints = true;
			StartCoroutine(GameHints());
		}

		float prevScale = buttonScale;

		Rect r = new Rect((Screen.width - buttonStyle.style.fixedWidth) * 0.5f, GUIPositions.Pos(8), buttonStyle.style.fixedWidth, buttonStyle.style.fixedHeight);

		buttonScale = Helpers.GetButtonScale(r);

		// The click sound plays only on the frame the scale turns to exactly 1 from any other
		// value.
		if (prevScale != 1.0f && buttonScale == 1.0f)
		{
			clickSound.Play(AudioAsset.Channel.UI);
		}

		GUIPositions.LabelButton(Alignment.Center, r, buttonAlpha, buttonStyle.text, buttonStyle.style, () => { GoToGame(); }, buttonScale);
	}

	void GoToGame()
	{
		// StopAllCoroutines also ends the endless hint loop and any fades still running on this
		// screen.
		Loader.ActivateScene();
		StopAllCoroutines();
	}

	IEnumerator Load()
	{
		yield return null;
		loadGame = SceneManager.LoadSceneAsync(Scene.Game.ToString());
		loadGame.allowSceneActivation = false;

		// Unity's async progress stops at 0.9 while allowSceneActivation is false, so this loop
		// ends there and the scene is not switched by Load.
		while (loadGame.progress < 0.9f)
		{
			progress = loadGame.progress;
			yield return null;
		}

		progress = loadGame.progress;
	}

	IEnumerator GameHints()
	{
		// The first hint stays for three quarters of controlHintsStyle.duration plus
		// hintsDuration. Each later hint stays for hintsDuration.
		yield return new WaitForSeconds(controlHintsStyle.duration * 0.75f);
		while (true)
		{
			Timer t = new Timer(hintsDuration);
			yield return t.WaitForSeconds(hintsDuration);
			controlsAlpha = 0f;
			++currentHint;
			
			// Wraps back to the first hint, so three hints run 0, 1, 2, 0.
			if (currentHint >= gameHints.Count) { currentHint = 0; }
		}
	}
}
