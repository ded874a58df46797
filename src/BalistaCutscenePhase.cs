/*
 * A level phase that, when activated, stops any running Cutscene and clears the fade overlay. It
 * then waits until the interrupt timer passes the latest blackTimeEnd among the cutscene's shots,
 * cuts every shot's camera layer to nothing and marks the phase complete. Initialize enables the
 * giant spawner.
 */
using UnityEngine;
using System.Collections;

public class BalistaCutscenePhase : LevelPhase
{
    public Cutscene cutscene;
    
    public GiantSpawner giantSpawner;
    public Balista balista;
    public GameObject ball;
    public Transform giantPos;
    
    public bool canSkip = false;
    public KeyCode[] interruptKeys;
    
    public override void OnActivate()
    {
        StartCoroutine(Cutscene());
    }

    public override void Initialize()
    {
        giantSpawner.gameObject.SetActive(true);
    }
    
    IEnumerator Cutscene()
    {

        SceneState.fsm.UnlockAllRenderers();

        yield return null;

        // The serialized cutscene is replaced by whichever Cutscene the scene search finds.
        cutscene = FindObjectOfType<Cutscene>();
        cutscene.StopCutscene();
        FadeOverlay.instance.Clear();

        // minTime is the largest blackTimeEnd; with no shots it stays 0, so the wait below ends
        // once the timer passes 0.
        float minTime = 0;

        for (int i = 0; i < cutscene.shots.Count; i++)
            minTime = Mathf.Max(minTime, cutscene.shots[i].blackTimeEnd);

        CutsceneInterruptManager cutsceneInterrupt = new CutsceneInterruptManager();
        cutsceneInterrupt.Initialize(interruptKeys);

        while (cutsceneInterrupt.interruptTimer.time <= minTime)
        {
            cutsceneInterrupt.Update();
            yield return null;
        }

        Cleanup();

        ingamePhaseComplete = true;

        yield break;
    }

    void Cleanup()
    {
        CameraControl cameraControl = FindObjectOfType<CameraControl>();

        // Camera
        for (int i = 0; i < cutscene.shots.Count; i++)
        {
            // Layer -1 marks a shot without a camera layer; it must be skipped, as -1 is no index
            // into layers.
            if (cutscene.shots[i].layer == -1)
                continue;

            cameraControl.layers[cutscene.shots[i].layer].CutTo(null, 0, false, EasingType.Linear);
        }
    }

}
