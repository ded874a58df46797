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
    resultScreen
}
