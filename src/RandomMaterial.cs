/*
 * At start, gives this object's renderer a material picked at random from the list.
 */
using UnityEngine;

public class RandomMaterial : MonoBehaviour
{
    public Material[] materials;

    void Start()
    {
        int rnd = Random.Range(0, materials.Length);
        GetComponent<Renderer>().material = materials[rnd];
    }
}
