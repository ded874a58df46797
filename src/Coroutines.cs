/*
 * A component that stops all its coroutines when it is disabled.
 */
using UnityEngine;

public class Coroutines : MonoBehaviour
{

    static Coroutines _instance = null;

    public Coroutines() {
        
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }
}
