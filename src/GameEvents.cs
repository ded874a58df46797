using System;

/// <summary>
/// Game-wide events; listeners subscribe to the static events and must unsubscribe themselves.
/// </summary>
public static class GameEvents
{
    /// <summary>
    /// Raised each time SceneState.state changes.
    /// </summary>
    public static event Action GameStateChanged;

    public static void RaiseGameStateChanged()
    {
        if (GameStateChanged != null)
            GameStateChanged();
    }
}
