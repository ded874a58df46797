/*
 * Base for camera scripts that give a pose and, optionally, a field of view; StartMoving and
 * StopMoving set a running flag and call overridable hooks. When selected in the editor, the pose
 * is drawn as a cube with a 25-unit line along its forward from this object.
 */
using UnityEngine;

public abstract class CameraScript : MonoBehaviour
{
    private bool _running = false;

    public abstract void GetPositionAndLookVector(ref Vector3 pos, ref Vector3 fwd, ref Vector3 up);

    public virtual void GetFieldOfView(ref float fov)
    {
    }

    public void StartMoving() { this._running = true; OnStartMoving(); }

    public void StopMoving() { this._running = false; OnStopMoving(); }

    public virtual void OnStartMoving()
    {
    }

    public virtual void OnStopMoving()
    {
    }

    void OnDrawGizmosSelected()
    {
        Vector3 pos =Vector3.zero;
        Vector3 fwd = Vector3.zero;
        Vector3 up = Vector3.zero;

        GetPositionAndLookVector(ref pos, ref fwd, ref up);

        Gizmos.color = Color.blue*.5f+Color.white*.5f;
        Gizmos.DrawWireCube(pos, Vector3.one * 1);
        Gizmos.DrawLine(transform.position, transform.position + fwd * 25);
    }
}
