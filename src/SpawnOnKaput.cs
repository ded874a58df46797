/*
 * Spawns units five units in front of this object: SpawnAll makes spawnCount of each listed type
 * in order, and SpawnNext makes one at a time, cycling through the types. With starting targets,
 * each unit's GridNavigator gets a random fixed target and the danger found at this object's grid
 * position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class SpawnType
{
    public GameObject prefab;
    public int spawnCount = 1;
}

public class SpawnOnKaput : MonoBehaviour
{
    public List<SpawnType> spawnTypes = new List<SpawnType>();
    public List<Node> startingTargets = new List<Node>();
    public bool spawning = false;
    private Transform _trans;
    private Grid _grid;

    private void Awake()
    {
        _trans = GetComponent<Transform>();
        _grid = GameObject.Find("Grid").GetComponent<Grid>();
    }

    public void SpawnAll()
    {
        if (!spawning)
        {
            // The flag is set only while this synchronous loop runs, so it blocks only calls that
            // arrive during it, such as from code run by Instantiate.
            spawning = true;
            foreach (SpawnType spawn in spawnTypes)
            {
                for (int i = 0; i < spawn.spawnCount; i++)
                {
                    Spawn(spawn.prefab);
                }
            }
            spawning = false;
        }
    }

    private int _next;

    /// <summary>
    /// Spawns one unit, of each spawn type in turn.
    /// </summary>
    public void SpawnNext()
    {
        // With three types, calls go 0, 1, 2, 0; an empty list divides by zero.
        Spawn(spawnTypes[_next % spawnTypes.Count].prefab);
        _next++;
    }

    private void Spawn(GameObject prefab)
    {
        GameObject inst = Instantiate(prefab, _trans.position + (_trans.forward * 5), Quaternion.identity);
        GridNavigator nav = inst.GetComponent<GridNavigator>();

        if (startingTargets.Count > 0)
        {
            nav.nextTarget = startingTargets[Random.Range(0, startingTargets.Count)];
            nav.dynamic = false;
            nav.danger = _grid.FindDanger(_grid.transform.InverseTransformPoint(transform.position));
            nav.step = false;
        }
    }

    private void OnDrawGizmosSelected()
    {
        // Marks the spawn point used in Spawn.
        Gizmos.DrawWireSphere(transform.position + (transform.forward * 5), 1.0f);
    }
}
