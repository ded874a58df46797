using UnityEngine;

using System.Collections;

/// <summary>
/// Every trigger entry starts another spawning coroutine, so overlapping entries spawn in parallel.
/// </summary>
public class SpawnOnTrigger : MonoBehaviour
{
    public SpawnOnKaput spawner;
    public float spawnTime = 5;
    public float spawnInterval = 2;

    void OnTriggerEnter()
    {
        StartCoroutine(StartSpawning());
    }

    IEnumerator StartSpawning()
    {
        Timer t = new Timer(true, spawnTime);

        while (t.isNotFinished)
        {
            if (t.time > spawnInterval)
            {
                // Waits for the time past the interval, then moves the timer by the same amount.
                yield return new WaitForSeconds(t.time - spawnInterval);
                t.AddOffset(t.time - spawnInterval);
            }
            // Spawns without yielding between spawns, so the timer must be moved by the branch
            // above for the loop to end.
            spawner.SpawnNext();
        }
        yield break;
    }
}
