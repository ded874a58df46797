/*
 * Loads the scene after the current one in build order as soon as it starts.
 */
using UnityEngine;

public class LoadNextScene : MonoBehaviour
{
    private void Start()
    {
        Application.LoadLevel(Application.loadedLevel + 1);
    }
}
