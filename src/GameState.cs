using System;
using UnityEngine;

/// <summary>
/// The state of the running game that screens and game objects share.
/// </summary>
public static class GameState
{
	/// <summary>
	/// Raised once when the game becomes over.
	/// </summary>
	public static Action OnGameOver = delegate { };

	/// <summary>
	/// Raised with the final result once it has been handed on (ResultManagerInstance.gameResult
	/// is set first).
	/// </summary>
	public static Action<GameResult> OnGameResult = delegate { };

	private static bool gameOver;

	/// <summary>
	/// Setting it to true ends the game and raises OnGameOver; false starts a new one.
	/// </summary>
	public static bool GameOver
	{
		get { return gameOver; }
		set
		{
			bool wasOver = gameOver;
			gameOver = value;

			if (gameOver && !wasOver && OnGameOver != null) { OnGameOver(); }
		}
	}
}
