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

        // Listeners that wait for the giant hear of it here; the phase is done once it is spawned.
        SceneState.mainGiantEntity = giantSpawner.instance;
        Messenger<GameObject>.Broadcast("OnGiantSpawned", giantSpawner.instance);
        ingamePhaseComplete = true;
    }
    public override void Initialize()
    {
    }
}
