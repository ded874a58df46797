/*
 * Draws the pause dialog over the stopped game. Activate and Deactivate start a 0.25 s ease on
 * frameAlpha. Draw sets frameAlpha to 1 after the outer dialog, so the title panel and both
 * buttons draw at full alpha. Continue returns to the screen that was showing before the pause,
 * with time running again. Quit either loads the main menu or moves on to the results. Each button
 * plays the click on the frame its hover scale first reaches 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class PauseScreen : InterfaceScreen
{
	public Texture2D playIcon;
	public Texture2D dialogBackground;
	public GUIStyleAsset titleStyle;
	public GUIStyleAsset buttonsStyle;
	public AudioAsset clickSound;

	private float pauseScale;
	private float continueScale;
	private float quitScale;
	private float frameAlpha;

	public override void Activate()
	{
		StartCoroutine(Animator("frameAlpha", 0.0f, 1.0f, 0.25f));
	}

	public override void Deactivate()
	{
		StartCoroutine(Animator("frameAlpha", 1.0f, 0.0f, 0.25f));
	}

	public override void Draw()
	{			
		// The dialog is 1080 px wide and centred. On a 1920 px wide screen, x = (1920 - 1080) / 2
		// = 420.
		Rect controlsDialogRect = new Rect((Screen.width - 1080.0f) * 0.5f, GUIPositions.Pos(4), 1080.0f, 400.0f);		
		GUIPositions.Draw(Alignment.Center, dialogBackground, 1080.0f, 400.0f, controlsDialogRect, frameAlpha);

		// New Pause Text
		frameAlpha = 1.0f;
		// A second 900x200 panel sits behind the PAUSE title and is centred the same way.
		GUIPositions.Draw(-32, dialogBackground, 900f, 200f, new Rect((Screen.width - 900f) * 0.5f, GUIPositions.Pos(9.5f), 900f, 200f), frameAlpha);
		GUIPositions.Label(new Rect(Screen.width * 0.5f, GUIPositions.Pos(10), 0.0f, 0.0f), "PAUSE", titleStyle.style, true, frameAlpha);

		// The continue button spans 368 px on each side of the centre, 736 px in all.
		Rect continueRect = new Rect(Screen.width * 0.5f - 368.0f, GUIPositions.Pos(14), 368.0f * 2.0f, 64.0f);

		float prevScale = continueScale;
		continueScale = Helpers.GetButtonScale(continueRect);

		if (prevScale != 1.0f && continueScale == 1.0f) 
		{ 
			clickSound.Play(AudioAsset.Channel.UI);
		}

		GUIPositions.LabelButton(Alignment.Center, continueRect, frameAlpha, "Continue playing", buttonsStyle.style, () =>
		{
			// Returns to the screen that opened the pause and restores normal time.
			ScreenManager.currentScreenType = ScreenManager.lastScreenType;
			Time.timeScale = 1.0f;
		}, continueScale);

		// The quit rect is placed 150 px left of centre and has zero width and height.
		Rect quitRect = new Rect(Screen.width * 0.5f - 150.0f, GUIPositions.Pos(20), 0.0f, 0.0f);

		// prevScale is reused for the second button, so it is read before quitScale is
		// overwritten.
		prevScale = quitScale;
		quitScale = Helpers.GetButtonScale(quitRect);

		if (prevScale != 1.0f && quitScale == 1.0f)
		{
			clickSound.Play(AudioAsset.Channel.UI);
		}

		GUIPositions.LabelButton(Alignment.Center, quitRect, frameAlpha, "Quit Game", buttonsStyle.style, () =>
		{
			// From game over, the main menu is loaded with time still stopped; otherwise quitting
			// goes to results.
			if (ScreenManager.currentScreenType == Screens.GameOver)
			{
				Time.timeScale = 0.0f;
				SceneManager.LoadScene(Scene.MainMenu.ToString());
			}
			else
			{
				ScreenManager.currentScreenType = Screens.Result;  
			}
		}, quitScale);
	}
}
