/*
 * Draws the main menu with a localized logo. Activate sets up the localized images, resets both
 * alphas and starts two eases. One fades the button in over two seconds and starts the music if it
 * is silent. The other fades the logo in over 1.5 s through the write-only mainmenuLogoAnim
 * property. Each Draw scales the background to the screen height and centres the button on it. On
 * click, Draw hooks StopMusic before activating the scene that Loader prepared.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class NewMainMenuScreen : InterfaceScreen
{
	public LocalizedImages localizedImages;
	public Texture2D backgroundImage;
	public GUIStyleAsset buttonStyle;
	public GUIStyleAsset textStyle;
	public AudioAsset menuMusic;
	public AudioAsset clickSound;
	public GameObject audioListener;

	private float buttonScale;
	private float buttonAlpha;
	private float logoAlpha;
	// The logo's intro animation is run under this name.
	private float mainmenuLogoAnim { set { logoAlpha = value; } }
	private float introAnimDuration;
	private float backgroundWidth;

	public override void Activate()
	{
		COLocalizationManager.LocalizationSetup(localizedImages);

		// The duration is fixed at 2 s on every activation, so the logo fade lasts 2 * 0.75 = 1.5
		// s.
		introAnimDuration = 2f;
		buttonAlpha = 0.0f;
		logoAlpha = 0.0f;

		StartCoroutine(Animator("buttonAlpha", 0.0f, 1.0f, introAnimDuration, () =>
		{
			if (!menuMusic.source.isPlaying) { menuMusic.Play(AudioAsset.Channel.Music); }
		}));
		// Animator looks up mainmenuLogoAnim by reflection as a property. Its setter passes each
		// eased value on to logoAlpha.
		StartCoroutine(Animator("mainmenuLogoAnim", 0f, 1f, introAnimDuration * 0.75f));
	}

	// Called every frame
	public override void Draw()
	{
		// The listener is switched off while the global volume is zero.
		audioListener.SetActive(AudioListener.volume != 0);

		// The sizes are integers, so the width is truncated. A 1080x1920 image on a 1080 px tall
		// screen gives 1080 * 1080 / 1920 = 607.
		var width = backgroundImage.width * Screen.height / backgroundImage.height;
		GUIPositions.Draw(Screen.width, backgroundImage, width, Screen.height, new Rect((Screen.width - width) / 2, 0, width, Screen.height), 1f);

		// Needs a "mainmenulogo" key in localizedImages; it is set up in Activate.
		GUIPositions.Draw(Alignment.Center, localizedImages.localizedImages[ "mainmenulogo"], 1920f, 350f, new Rect((Screen.width - 500f) / 2f , 100f, 500f, 300f), logoAlpha, false);

		backgroundWidth = width;
		// halfMargin is the empty band on each side of the centred background. Centring the button
		// on the background puts it at the screen centre.
		var halfMargin = (Screen.width - backgroundWidth) * 0.5f;
		Rect r = new Rect(halfMargin + backgroundWidth * 0.5f - buttonStyle.style.fixedWidth * 0.5f, GUIPositions.Pos(10), buttonStyle.style.fixedWidth, buttonStyle.style.fixedHeight);

		float prevScale = buttonScale;
		buttonScale = Helpers.GetButtonScale(r);

		if (prevScale != 1.0f && buttonScale == 1.0f)
		{
			clickSound.Play(AudioAsset.Channel.UI);
		}

		GUIPositions.LabelButton(Alignment.Center, r, buttonAlpha, buttonStyle.text, buttonStyle.style, () =>
		{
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
