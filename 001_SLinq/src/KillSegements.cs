using UnityEngine;

public partial class KillSegements : MonoBehaviour
{
    /// <summary>
    /// Assigned in the editor; Begin dereferences it without a null check.
    /// </summary>
    public GiantSpawner spawner; //set in script in the editor

    /// <summary>
    /// Subscribes once; the handler unsubscribes itself after the first segment it is told about.
    /// </summary>
    public void Begin()
    {
        spawner.SegmentLeft += OnLeaveSegment;
    }

    private void OnLeaveSegment(LevelSegment segment)
    {
        GiantSpeedProperties prop = spawner.gameObject.GetComponent<GiantSpeedProperties>();
        float after = prop.GetTransitionDurationBetween(segment.speed, prop.GetSpeed(GiantSpeedProperties.Type.Minimum));
        float dist = prop.GetDistanceBetween(segment.speed, prop.GetSpeed(GiantSpeedProperties.Type.Minimum));
        // The gap between spawner and giant instance is added so the distance covers where the
        // giant really is.
        dist += Vector3.Distance(spawner.transform.position, spawner.instance.transform.position);
        // The current instance lives until the slowdown to minimum speed could finish, then is
        // destroyed.
        StartCoroutine(DestroyAfterSpecifiedTime(after, spawner.instance));
        GameObject inst = (GameObject)Instantiate(spawner.gameObject);
        // The copy must not spawn at once, or two giants would exist while the old one winds down.
        inst.GetComponent<GiantSpawner>().spawnOnStart = false;
        spawner.SegmentLeft -= OnLeaveSegment;
    }
}
