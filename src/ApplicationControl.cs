/*
 * Caches the FlashCommunicator on this same object once, when the component wakes.
 */
using UnityEngine;

public class ApplicationControl : MonoBehaviour
{
    FlashCommunicator _flashCommunicator;

    void Awake()
    {
        _flashCommunicator = GetComponent<FlashCommunicator>();
    }
}
