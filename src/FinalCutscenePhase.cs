/*
 * A level phase that, one frame after activation, stops the scene's Cutscene and marks itself
 * complete.
 */
using UnityEngine;
using System.Collections;

public class FinalCutscenePhase : LevelPhase
{
    public Cutscene cutscene;

    public override void OnActivate()
    {
        StartCoroutine(Cutscene());
    }

    IEnumerator Cutscene()
    {
        yield return null;

        cutscene = FindObjectOfType<Cutscene>();
        cutscene.StopCutscene();

        ingamePhaseComplete = true;

        yield break;
    }
}
