using System;

using UnityEngine;

public class GiantSpawner : MonoBehaviour
{
    public GameObject prefab;
    public Transform spawnPoint;

    // this needed, because giant - gouge system will only work properly when it's initialized by the first LevelSegment
    public LevelSegment firstSegment;

    /// <summary>
    /// Whether the giant may come back once more; a restart of the game allows it again.
    /// </summary>
    public static bool canRevive = true;

    /// <summary>
    /// When set, the spawner spawns by itself in Start; otherwise it waits for BeginSpawn.
    /// </summary>
    public bool spawnOnStart;

    private Action<GameObject> _onSpawned;

    // onSpawned(giant)
    // Spawner will call the function after it has spawned
    public event Action<GameObject> onSpawned
    {
        add { _onSpawned += value; }
        remove { _onSpawned -= value; }
    }

    public GameObject instance
    {
        get;
        private set;
    }

    /// <summary>
    /// Raised when the spawned giant leaves a level segment; handlers go to the current giant's
    /// GiantFollowCurve, so the giant must be spawned first.
    /// </summary>
    public event Action<LevelSegment> SegmentLeft
    {
        add { instance.GetComponentInChildren<GiantFollowCurve>().onSegmentLeave += value; }
        remove { instance.GetComponentInChildren<GiantFollowCurve>().onSegmentLeave -= value; }
    }

    void Start()
    {
        if (spawnOnStart)
            BeginSpawn();
    }

    /// <summary>
    /// Spawns prefab at position, moved offset units along rotation's right, under parent.
    /// </summary>
    public GameObject Spawn(GameObject prefab, Vector3 position, float offset, Quaternion rotation, Transform parent)
    {
        GameObject spawned = Instantiate(prefab, position + rotation * Vector3.right * offset, rotation);
        spawned.transform.parent = parent;
        return spawned;
    }

    /// <summary>
    /// Pauses giant input for 3 seconds while the growl sound plays; does nothing without
    /// GiantInput.
    /// </summary>
    static void PlayGiantGrowl(GameObject giant) {

        if (GiantInput.instance == null)
            return;
        
        GiantInput.instance.state.AddState(GiantInput.State.Paused, 0f, 3f);
        
        AudioManager.instance.CreateChannel("giantGrowl1").bus("SFX").soundG("Giant_Growl_01");
    }

    /// <summary>
    /// Snaps the spawn point onto the level spline at the first segment's height, spawns, notifies
    /// listeners, then growls.
    /// </summary>
    public void BeginSpawn()
    {
        // if a LevelSegment was attached to the GiantSpawner, we're going to the use the y of the LevelSegment as the y for the new giant
        if (firstSegment != null && LevelSpline.instance != null)
            spawnPoint.position = LevelSpline.instance.GetPointAtPosition(0, firstSegment.transform.position.y, true).position;

        // Listeners receive the instance before the growl; each call makes a new giant.
        instance = Instantiate(prefab, spawnPoint.position, Quaternion.identity);
        
        if (_onSpawned != null)
            _onSpawned(instance);
        Messenger<GameObject>.Broadcast("OnGiantSpawned", instance);

        PlayGiantGrowl(instance);
    }
}
