/*
 * Moves this object sideways at the strafe speed while strafe input is held. It then places the
 * mover in the current segment's curve frame: at the giant root's nearest curve point, offset
 * along the curve normal by this object's distance from the root, and turned to the curve's
 * rotation there. The parameter found is also written into the curve follower's currentT.
 */
using UnityEngine;

public class GiantStrafeAlong : MonoBehaviour
{
	public GiantFollowCurve giantFollowCurve;
	public GiantMover mover;
	public PlayerInput playerInput;
	
    // Update is called once per frame
    void Update()
    {
    	if(playerInput.strafingRight)
    		transform.position += transform.right * GiantSpeedProperties.MAX_STRAFE_SPEED * Time.deltaTime;
    	else if(playerInput.strafingLeft)
    		transform.position -= transform.right * GiantSpeedProperties.MAX_STRAFE_SPEED * Time.deltaTime;

    	// The nearest parameter is searched on the current segment's curve alone, not on the whole
    	// chain of curves.
    	giantFollowCurve.currentT = Hunt.PositionToPoint(giantFollowCurve.rootTransform.position, giantFollowCurve.currentSegment.curve.GetComponent<CurveObject>().Get());
    	Vector3 rootPosition = giantFollowCurve.rootTransform.position;
        Vector3 derivative = giantFollowCurve.currentSegment.curve.GetComponent<CurveObject>().Get().DerivativeAt(giantFollowCurve.currentT);
		// The mover goes on the side of the curve that this object is on.
		Vector3 normal = Vector3.Cross(Vector3.up, derivative).normalized;
		mover.transform.position = rootPosition - normal * Vector3.Distance(transform.position, rootPosition) * Mathf.Sign(Vector3.Dot(rootPosition - transform.position, normal));
		mover.transform.rotation = Hunt.PointToRotation(giantFollowCurve.currentT, giantFollowCurve.currentSegment.curve.GetComponent<CurveObject>().Get());
    }

    void OnDrawGizmos()
    {
    	Gizmos.color = Color.green;
		Gizmos.DrawLine(mover.transform.position, mover.transform.position + mover.transform.rotation * Vector3.forward * 5f);
    	Gizmos.DrawLine(mover.transform.position, giantFollowCurve.travelPosition);
    	Gizmos.color = Color.red;
    	Gizmos.DrawRay(mover.transform.position, Godly.RotationToRight(mover.transform.rotation) * 2f);
    }
}
