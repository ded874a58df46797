/*
 * Holds a root transform and ground layers; its LateUpdate does nothing.
 */
using UnityEngine;

public class Grounding : MonoBehaviour
{
    public Transform rootTransform;
    public LayerMask groundLayers;

    void LateUpdate()
    {
    }
}
