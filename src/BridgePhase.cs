/*
 * A level phase that completes through Complete, or when a game state change finds the scene in
 * BossInPursuit; it subscribes in Start and unsubscribes in OnDestroy.
 */
using UnityEngine;


public class BridgePhase : LevelPhase
{
    public CameraFollowGiantCurve.CameraSettings camSettings;
    private CameraFollowGiantCurve giantCam;

    void Start()
    {
        GameEvents.GameStateChanged += OnGameComplete;
    }

    void OnGameComplete()
    {
        if (SceneState.state == SceneState.State.BossInPursuit)
            ingamePhaseComplete = true;
    }

    public override void OnActivate()
    {
    }

    public void Complete()
    {
        ingamePhaseComplete = true;
    }

    void OnDestroy()
    {
        GameEvents.GameStateChanged -= OnGameComplete;
    }
}
