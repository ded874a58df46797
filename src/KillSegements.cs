/*
 * Handles level segments around a giant: after Begin, the first segment left triggers a one-time
 * handover that destroys the current giant after a delay and copies the spawner, and Kill keeps
 * only chains of segments from a named start.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public partial class KillSegements : MonoBehaviour
{
    public GiantSpawner spawner; //set in script in the editor

    public void Begin()
    {
        spawner.SegmentLeft += OnLeaveSegment;
    }

    private void OnLeaveSegment(LevelSegment segment)
    {
        GiantSpeedProperties prop = spawner.instance.GetComponentInChildren<GiantSpeedProperties>();
        // The delay in seconds is the transition time from the left segment's speed down to the
        // minimum speed of the giant's GiantSpeedProperties.
        float after = prop.GetTransitionDurationBetween(segment.speed, prop.GetSpeed(GiantSpeedProperties.Type.Minimum));
        float dist = prop.GetDistanceBetween(segment.speed, prop.GetSpeed(GiantSpeedProperties.Type.Minimum));
        dist += Vector3.Distance(spawner.transform.position, spawner.instance.transform.position);
        StartCoroutine(DestroyAfterSpecifiedTime(after, spawner.instance));
        GameObject inst = Instantiate(spawner.gameObject);
        // The copy does not spawn when it starts.
        inst.GetComponent<GiantSpawner>().spawnOnStart = false;
        // Unsubscribing here makes the handover run once per Begin.
        spawner.SegmentLeft -= OnLeaveSegment;
    }

    /// <summary>
    /// Destroys every level segment that is not on the chain from the segment named firstSegmentName
    /// on, so a new giant starts on a fresh level.
    /// </summary>
    public void Kill(string firstSegmentName)
    {
        LevelSegment[] segments = FindObjectsOfType<LevelSegment>();
        List<LevelSegment> keep = new List<LevelSegment>();

        foreach (LevelSegment segment in segments)
        {
            if (segment.name != firstSegmentName)
                continue;

            // Stops at null or at a segment already kept, so a looping chain, or two start
            // segments sharing one chain, ends the walk.
            for (LevelSegment s = segment; s != null && !keep.Contains(s); s = s.nextSegment)
                keep.Add(s);
        }

        foreach (LevelSegment segment in segments)
        {
            if (!keep.Contains(segment))
                Destroy(segment.gameObject);
        }
    }

    IEnumerator DestroyAfterSpecifiedTime(float time, GameObject target)
    {
        yield return new WaitForSeconds(time);
        Destroy(target);
    }
}
