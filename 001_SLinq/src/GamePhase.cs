using UnityEngine;

/// <summary>
/// Ends only when Complete is called from outside.
/// </summary>
public class GamePhase : LevelPhase
{
    public void Complete()
    {
        ingamePhaseComplete = true;
    }
}
