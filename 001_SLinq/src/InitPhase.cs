using UnityEngine;

public class InitPhase : LevelPhase
{
    public GiantSpawner giantSpawner;
    public SpawnManager spawnManager;
    public KillSegements killSegs;

    /// <summary>
    /// Order matters: segments are cleared before spawning, so the new giant starts on a fresh
    /// level.
    /// </summary>
    public override void OnActivate()
    {
        killSegs.Kill(firstSegmentName);
        spawnManager.Clear();
        giantSpawner.BeginSpawn();
    }
    public override void Initialize()
    {
    }
}
