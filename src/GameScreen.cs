using UnityEngine;

public partial class GameScreen : InterfaceScreen
{
	public Texture2D pauseIcon;
	public AudioAsset clickSound;
	
	/// <summary>
	/// Pausing opens the pause screen, or the result screen once the game is over.
	/// </summary>
	private bool paused
	{
		set
		{
			if (value) { ScreenManager.currentScreenType = GameState.GameOver ? Screens.Result : Screens.pause; }
		}
	}
	private float buttonScale;

	/// <summary>
	/// Resets the time scale because pause and game over set it to zero.
	/// </summary>
	public override void Activate()
	{
		// Activate runs again after every pause, so the handler is taken off before it is hooked.
		GameState.OnGameOver -= OnGameOver;
		GameState.OnGameOver += OnGameOver;
		paused = false;
		Time.timeScale = 1.0f;
	}

	public override void Draw()
	{
		float prevScale = buttonScale;
		buttonScale = Helpers.GetButtonScale(new Rect((Screen.width - 256.0f) * 0.5f, GUIPositions.Pos(4), 256.0f, 64.0f));

		// Plays the click once on the frame the scale first reaches 1.
		if (prevScale != 1.0f && buttonScale == 1.0f)
		{
			clickSound.Play(AudioAsset.Channel.UI);
		}

		GUIPositions.Button(32, 64, 64, 64, pauseIcon, () =>
		{
			clickSound.Play(AudioAsset.Channel.UI);
			// Sets timeScale to zero, which also freezes WaitForSeconds-based coroutines.
			Time.timeScale = 0.0f;

			paused = true;
		});
	}

	public void OnGameOver() { Time.timeScale = 0.0f; paused = true; }

	void OnDestroy() { GameState.OnGameOver -= OnGameOver; }
}
