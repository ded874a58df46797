/*
 * Base for scripts that shift the camera position after the layers are blended.
 */
using UnityEngine;


public abstract class AdditiveCameraScript : MonoBehaviour
{
    public abstract void GetPositionOffset(ref Vector3 offset, Vector3 fwd, Vector3 up);
}
