using System;

using UnityEngine;

public class GiantSpawner : MonoBehaviour
{
    public GameObject prefab;
    public Transform spawnPoint;

    // this needed, because giant - gouge system will only work properly when it's initialized by the first LevelSegment
    public LevelSegment firstSegment;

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
        instance = (GameObject)Instantiate(prefab, spawnPoint.position, Quaternion.identity);
        
        if (_onSpawned != null)
            _onSpawned(instance);

        PlayGiantGrowl(instance);
    }
}
