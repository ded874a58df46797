using UnityEngine;

using System;
using System.Collections;

[Serializable]
public partial class CameraLayer
{
    /// <summary>
    /// current is the shot being shown; crossFadeScript is the shot being blended toward during a
    /// transition.
    /// </summary>
    private CameraScript current;
    private CameraScript crossFadeScript;
    public float weight;
    public int layerNumber;
    private float crossfadeFrac;
    public bool fading = false;

    private MonoBehaviour coroutineRunner;

    public CameraLayer(MonoBehaviour runner, int number)
    {
        coroutineRunner = runner;
        layerNumber = number;
        weight = 0;
    }

    /// <summary>
    /// How far the running crossfade has come, 0 to 1; 0 while none runs.
    /// </summary>
    public float currentCrossfadeValue { get { return fading ? crossfadeFrac : 0; } }

    /// <summary>
    /// Moves the layer to c: a hard cut when duration is 0 or less, otherwise a crossfade over
    /// duration seconds (game time when useTimeScale is set, else real time) eased by easingType.
    /// </summary>
    public void CutTo(CameraScript c, float duration, bool useTimeScale, EasingType easingType)
    {
        coroutineRunner.StartCoroutine(CameraTransitionCoroutine(c, duration, useTimeScale, easingType));
    }

    /// <summary>
    /// One step of a crossfade: records the blend script and how far it has come, and raises the
    /// layer's weight with it. The transition counts as fading until its coroutine ends.
    /// </summary>
    private void CrossFade(CameraScript script, float frac, bool startMoving)
    {
        if (startMoving && script != null)
            script.StartMoving();

        crossFadeScript = script;
        crossfadeFrac = frac;
        weight = Mathf.Max(weight, frac);
        fading = true;
    }

    /// <summary>
    /// Hard cut: stops the old script, starts the new one and gives the layer full weight; a cut
    /// to null gives it none, so the camera drops back to what lies below.
    /// </summary>
    private void ForceTo(CameraScript c)
    {
        if (current != null)
            current.StopMoving();
        current = c;
        weight = c == null ? 0 : 1;
        crossfadeFrac = 0;
        if (current != null)
            current.StartMoving();
    }

    /// <summary>
    /// With no current script the pose is left as passed in, so this layer adds nothing.
    /// </summary>
    public void GetPositionAndLookVector(ref Vector3 pos, ref Vector3 fwd, ref Vector3 up, ref float fov)
    {
        if (current != null)
            current.GetPositionAndLookVector(ref pos, ref fwd, ref up);

        if (current != null)
            current.GetFieldOfView(ref fov);
    }

    private IEnumerator CameraTransitionCoroutine(CameraScript c, float duration, bool useTimeScale, EasingType easingType)
    {
        // A new transition is ignored while one is running, and so is a request for the shot
        // already current.
        if (fading)
            yield break;

        if (c == current)
            yield break;

        if (c == null)
        {
            // Cutting to null only takes effect with zero duration; a timed fade to null does
            // nothing.
            if (duration <= 0)
            {
                ForceTo(c);
                fading = false;
                yield break;
            }

            fading = false;
            yield break;
        }
        else
        {
            if (duration <= 0)
            {
                ForceTo(c);

                if (current == crossFadeScript)
                    crossFadeScript = null;

                fading = false;
                yield break;
            }
            else
            {
                if (current == c)
                    yield break;

                if (crossFadeScript != null)
                    crossFadeScript.StopMoving();

                // Crossfade progress is read before current is replaced, so a half-finished fade
                // resumes from where it is.
                float startFraction = currentCrossfadeValue;

                if (current != null)
                    current.StopMoving();

                current = c;

                // At full crossfade the blend target keeps running, so only a partial fade
                // restarts the new current script.
                if (startFraction != 1)
                    current.StartMoving();
                else
                    crossFadeScript.StartMoving();

                Timer t = new Timer(useTimeScale, duration);

                while (t.isNotFinished)
                {
                    // Easing runs from startFraction to 1 over duration; the timer offset carries
                    // time already elapsed.
                    CrossFade(crossFadeScript, Easing.Apply(easingType, t.time + t.offset, startFraction, 1 - startFraction, duration), false);
                    yield return null;
                }

                // The final call pins the fraction at the end value, 1, in case the last frame fell
                // short of it.
                CrossFade(crossFadeScript, 1, false);

                if(current == crossFadeScript)
                    crossFadeScript = null;
            }
        }

        fading = false;
    }
}
