/*
 * A level phase that, one frame after activation, stops the scene's Cutscene and waits until the
 * interrupt timer passes the longest shot duration; it then starts song 2 and completes. Awake
 * unlocks all renderers and Initialize activates the giant. WaitAndEnd completes the phase after
 * the longest shot duration without the interrupt timer.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

public partial class IntroCutscenePhase : LevelPhase
{
    public Cutscene cutscene;
    public GameObject giant;
    public Renderer overlayRenderer;

    public IngameMusicManager ingameMusicManager;

    public KeyCode[] interruptKeys;

    /// <summary>
    /// The longest shot of the cutscene, in seconds.
    /// </summary>
    float MaxShotDuration
    {
        get
        {
            float max = 0;
            for (int i = 0; i < cutscene.shots.Count; i++)
                max = Mathf.Max(max, cutscene.shots[i].shotDuration);
            return max;
        }
    }

    void Awake()
    {
        SceneState.fsm.UnlockAllRenderers();
    }

    public override void OnActivate()
    {
        StartCoroutine(Cutscene());
    }

    public override void Initialize()
    {
        giant.SetActive(true);
    }

    IEnumerator Cutscene()
    {
        yield return null;

        cutscene = FindObjectOfType<Cutscene>();
        cutscene.StopCutscene();

        CutsceneInterruptManager cutsceneInterrupt = new CutsceneInterruptManager();
        cutsceneInterrupt.Initialize(interruptKeys);

        // The longest duration is recomputed on each pass; with no shots it is 0.
        while (cutsceneInterrupt.interruptTimer.time <= MaxShotDuration)
        {
            cutsceneInterrupt.Update();
            yield return null;
        }

        IngameMusicManager.instance.StartSong(2);

        ingamePhaseComplete = true;

        yield break;
    }

    public void WaitAndEnd()
    {
        StartCoroutine(WaitAndEndCor());
    }

    IEnumerator WaitAndEndCor()
    {
        yield return new WaitForSeconds(MaxShotDuration);
        ingamePhaseComplete = true;
    }

}
