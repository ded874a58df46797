/*
 * On a trigger entry by an object with a GiantFollowCurve, blends that curve's maxOffset linearly
 * from its current value to targetOffset over duration, then sets it exactly.
 */
using UnityEngine;

using System.Collections;

public class TriggerChangeMaxOffset : MonoBehaviour
{
    private GiantFollowCurve _giantFollowCurve;
    public float targetOffset;
    public float duration;

    private float cachedOffset;

    void OnTriggerEnter(Collider other)
    {
        // The first GiantFollowCurve found is kept, so later entries blend that same one.
        if (_giantFollowCurve == null)
            _giantFollowCurve = other.GetComponentInChildren<GiantFollowCurve>();

        // A new entry restarts the blend from where it is, so only one blend runs.
        if (_giantFollowCurve != null)
        {
            StopCoroutine("Transit");
            StartCoroutine("Transit");
        }
    }

    IEnumerator Transit()
    {
        Timer t = new Timer(true, duration);
        cachedOffset = _giantFollowCurve.maxOffset;
        while (t.isNotFinished)
        {
            _giantFollowCurve.maxOffset = Mathf.Lerp(cachedOffset, targetOffset, t.time / t.duration);
            yield return null;
        }
        _giantFollowCurve.maxOffset = targetOffset;

        yield break;
    }
}
