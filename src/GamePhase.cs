using UnityEngine;

/// <summary>
/// Ends only when Complete is called from outside.
/// </summary>
public class GamePhase : LevelPhase
{
    /// <summary>
    /// Marks the phase as shown in a preview shot.
    /// </summary>
    public bool isPreviewShot;

    public void Complete()
    {
        ingamePhaseComplete = true;
    }
}
