/*
 * Picks one random index at start and uses it for the material put on every listed renderer and
 * for the only choseOne object left active, so choseOne needs at least as many entries as
 * materials.
 */
using UnityEngine;

public class ChangePeasantClothesOnStartUp : MonoBehaviour
{
    public Renderer[] renderers;
    public Material[] materials;
    public GameObject[] choseOne;

    private void Start()
    {
        int index = Random.Range(0, materials.Length);
        foreach (Renderer renderer in renderers)
        {
            renderer.material = materials[index];
        }
        foreach (GameObject go in choseOne)
        {
            go.SetActive(false);
        }
        choseOne[index].SetActive(true);
    }
}
