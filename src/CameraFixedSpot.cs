/*
 * Looks from this object toward the target; when the view points straight up or down, an up along
 * z replaces world up, which would be parallel to it.
 */
using UnityEngine;


public class CameraFixedSpot : TargetedCameraScript
{
    public bool forceWorldUp = false;
    
    public override void GetPositionAndLookVector(ref Vector3 pos, ref Vector3 fwd, ref Vector3 up)
    {
        fwd = (target.position - transform.position).normalized;
        
        if (forceWorldUp)
            up = new Vector3(0, 1, 0);
        else
            up = fwd.x == 0 && fwd.z == 0 ? new Vector3(0, 0, fwd.y < 0 ? 1 : -1) : new Vector3(0, 1, 0);

        pos = transform.position;
    }
}
