/*
 * Draws the main menu every frame: a background that fades in together with the start button, two
 * vine overlays at full alpha, and the button itself. Clicking the button activates the scene that
 * Loader prepared and stops the menu music once the next scene has loaded. Activate starts the
 * button fade and starts the music with it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class MainMenuScreen : InterfaceScreen
{
	public Texture2D backgroundImage;
	public Texture2D vinesImage;
	public GUIStyleAsset buttonStyle;
	public GUIStyleAsset textStyle;
	public AudioAsset menuMusic;
	public AudioAsset clickSound;
	public GameObject audioListener;
	public float introAnimDuration;

	private float buttonScale;
	private float buttonAlpha;

	public override void Activate()
	{ 
		// Animator finds the private buttonAlpha field by name and eases it from 0 to 1. The music
		// starts in the onStart callback, and it is not restarted if it is already playing.
		StartCoroutine(Animator("buttonAlpha", 0.0f, 1.0f, introAnimDuration, () =>
		{
			if (!menuMusic.source.isPlaying)
			{
				menuMusic.Play(AudioAsset.Channel.Music);
			}
		})); 
	}

	// Called every frame
	public override void Draw()
	{
		// Called every frame, so Loader.Scene must tolerate repeated calls.
		Loader.Scene(Scene.Loading, true);

		// Whenever the listener object is found inactive, it is switched back on.
		if (!audioListener.activeInHierarchy) { audioListener.SetActive(true); }

		// The background uses buttonAlpha, so it fades in at the same time as the button.
		GUIPositions.Draw(
			Screen.width,
			backgroundImage,
			1024,
			1920, 
			new Rect(0.0f, 0.0f, 1080.0f, 1920.0f), 
			buttonAlpha);

		// This vine sits at the bottom left of the 1080x1920 layout. Its top is at y = 1920 - 1150
		// = 770, so it ends at the bottom edge.
		GUIPositions.Draw(
			Alignment.Center, 
			vinesImage, 
			896f, 
			1150f, 
			new Rect(0.0f, 1920 - 1150, 896.0f, 1150.0f), 
			1.0f, 
			false);

		// This second vine sits at the top right, at x = 1080 minus the texture width.
		GUIPositions.Draw(
			Alignment.Center,
			vinesImage,
			vinesImage.width,
			vinesImage.height, 
			new Rect(1080.0f - vinesImage.width, 0.0f, vinesImage.width, vinesImage.height), 
			1.0f, 
			false);

		Rect r = new Rect((Screen.width - buttonStyle.style.fixedWidth) * 0.5f, GUIPositions.Pos(8), buttonStyle.style.fixedWidth, buttonStyle.style.fixedHeight);

		float prevScale = buttonScale;
		buttonScale = Helpers.GetButtonScale(r);

		// prevScale holds the previous frame's value. The sound fires only on the change to 1, not
		// on every frame the scale stays there.
		if (prevScale != 1.0f && buttonScale == 1.0f)
		{
			clickSound.Play(AudioAsset.Channel.UI);
		}

		GUIPositions.LabelButton(Alignment.Center, r, buttonAlpha, buttonStyle.text, buttonStyle.style, () =>
		{
			// The subscription unhooks itself in StopMusic, so the music stops once, on the first
			// scene load.
			SceneManager.sceneLoaded += StopMusic;
			Loader.ActivateScene();
		}, buttonScale);
	}

	private void StopMusic(UnityEngine.SceneManagement.Scene scene, LoadSceneMode mode)
	{
		SceneManager.sceneLoaded -= StopMusic;
		menuMusic.Stop();
	}
}
