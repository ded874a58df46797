/*
 * On any trigger entry, calls SpawnNext on the spawner every spawnInterval seconds; each entry
 * starts another run.
 */
using UnityEngine;

using System.Collections;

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

        // The timer is checked before each wait, so a spawn can still follow after spawnTime has
        // passed.
        while (t.isNotFinished)
        {
            // One spawn per interval until spawnTime has passed.
            yield return new WaitForSeconds(spawnInterval);
            spawner.SpawnNext();
        }
        yield break;
    }
}
