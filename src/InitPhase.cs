using UnityEngine;

public class InitPhase : LevelPhase
{
    public GiantSpawner giantSpawner;
    public SpawnManager spawnManager;
    public KillSegements killSegs;
    /// <summary>
    /// The segment the level starts from.
    /// </summary>
    public string firstSegmentName;

    /// <summary>
    /// Order matters: segments are cleared before spawning, so the new giant starts on a fresh
    /// level.
    /// </summary>
    public override void OnActivate()
    {
        killSegs.Kill(firstSegmentName);
        spawnManager.Clear();
        giantSpawner.BeginSpawn();

        // The phases' cameras aim at the new giant; the phase is done once it is spawned.
        SceneState.mainGiantEntity = giantSpawner.instance;
        ingamePhaseComplete = true;
    }
    public override void Initialize()
    {
    }
}
