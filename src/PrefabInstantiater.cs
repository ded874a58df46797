/*
 * Instantiates each listed prefab once at start, with the prefab's own position and rotation.
 */
using UnityEngine;

public class PrefabInstantiater : MonoBehaviour
{
    public GameObject[] prefabs;

    private void Start()
    {
        foreach (GameObject prefab in prefabs)
        {
            Instantiate(prefab);
        }
    }
}
