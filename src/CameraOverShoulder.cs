/*
 * Places the camera 3 units behind and 1.75 units above the target, looking along its forward. If
 * a ray up from the target hits ground within 150 units, a second ray from that spot along the
 * hit's normal moves the camera onto whatever it hits. OnDrawGizmos draws the unadjusted result in
 * blue and the adjusted one in green.
 */
using UnityEngine;


public class CameraOverShoulder : CameraScript
{
    public Transform targetToFollow;
    public float lookAheadDistance = 5;
    public LayerMask groundLayers;

    public override void GetPositionAndLookVector(ref Vector3 pos, ref Vector3 fwd, ref Vector3 up)
    {
        fwd = targetToFollow.forward;
        up = targetToFollow.up;

        pos = targetToFollow.position - fwd * 3 + targetToFollow.up * 1.75f;

        Vector3 norm = targetToFollow.up;
        Ray ray = new Ray(targetToFollow.position, norm);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 150, groundLayers))
        {
            norm = hit.normal;

            // The second ray starts at the unadjusted spot; if it misses, the camera keeps that
            // spot.
            ray = new Ray(targetToFollow.position - fwd * 3 + targetToFollow.up * 1.75f, norm);
            if (Physics.Raycast(ray, out hit, 150, groundLayers))
            {
                pos = hit.point;
            }
        }
    }

    void OnDrawGizmos()
    {
        Vector3 fwd = targetToFollow.forward;

        Vector3 pos = targetToFollow.position - fwd * 3 + targetToFollow.up * 1.75f;
    
        Gizmos.color = Color.blue;
        Gizmos.DrawLine(targetToFollow.position, targetToFollow.position + targetToFollow.up * 150);
        Gizmos.DrawLine(pos, targetToFollow.position);

        Vector3 norm = targetToFollow.up;
        Ray ray = new Ray(targetToFollow.position, norm);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 150, groundLayers))
        {
            norm = hit.normal;

            ray = new Ray(targetToFollow.position - fwd * 3 + targetToFollow.up * 1.75f, norm);
            if (Physics.Raycast(ray, out hit, 150, groundLayers))
            {
                pos = hit.point;
            }
        }
    
        Gizmos.color = Color.green;
        Gizmos.DrawLine(targetToFollow.position, targetToFollow.position + targetToFollow.up * 150);
        Gizmos.DrawLine(pos, targetToFollow.position);
    }
}
