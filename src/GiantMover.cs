/*
 * After each frame's updates, copies this object's position and rotation onto rootTransform.
 */
using UnityEngine;

public class GiantMover : MonoBehaviour
{
    public Transform rootTransform;

    void LateUpdate()
    {
		rootTransform.position = transform.position;
		rootTransform.rotation = transform.rotation;
    }
}
