using UnityEngine;

/// <summary>
/// Members take values 0 to 4 in order, so reordering changes stored values.
/// </summary>
public enum Screens
{
    mainMenu,
    loading,
    game,
    pause,
    resultScreen,
    /// <summary>
    /// No screen; the type a scene starts from.
    /// </summary>
    Void,
    /// <summary>
    /// The screen shown when the game is over, without Activate.
    /// </summary>
    GameOver,
    Result = resultScreen
}
