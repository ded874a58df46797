/*
 * Pans the camera on an arc around a target, from the origin point to the destination point.
 * OnStartMoving picks both points, using this object when one is unset. It aims at the first scene
 * entity present among the main giant, main model and end boss, and starts the pan timer. Each
 * pose turns the offset from the target, eases the up vector and field of view, and lifts the
 * camera unless it starts above the destination. When not panning it uses this object's transform.
 */
using UnityEngine;

using System.Collections;

public class CameraPanToTarget : TargetedCameraScript
{
    public Transform originPos;
    public Transform destinationPos;
    private Transform _origin;
    private Transform _destination;

    public bool forceWorldUp = false;

    public bool zoom = false;
    
    public EasingType easeType = EasingType.SlowInOut;

    public Transform overrideStartPos, overrideEndPos;
    public float startFov = 90, destFov = 90;
    private float currentFov;

    [HideInInspector]
    public bool panning = false;

    private Timer panTimer;
    private float easedValue;

    public override void OnStartMoving()
    {
        if (originPos == null)
            _origin = transform;
        else
            _origin = originPos;

        if (destinationPos == null)
            _destination = transform;
        else
            _destination = destinationPos;

        /// HACK
        if (SceneState.mainGiantEntity != null)
            target = SceneState.mainGiantEntity.transform;

        else if (SceneState.mainModelEntity != null)
            target = SceneState.mainModelEntity.transform;

        else if (SceneState.endBossEntity != null)
            target = SceneState.endBossEntity.transform;

        ///~ HACK

        currentFov = 0;

        panning = true;

        panTimer = new Timer(duration, true, 0);
        
        easedValue = 0;
    }

    public override void OnStopMoving()
    {
        // The base call clears the completed flag.
        base.OnStopMoving();
        panning = false;
    }

    IEnumerator Start()
    {
        yield return null;

        // This is an intelligent shortcut to make an "instant" camera go to a destination (to start the level)
        panTimer = new Timer(0.1f, 0.1f);
        easedValue = 1f;
    }

    public override void GetPositionAndLookVector(ref Vector3 pos, ref Vector3 forward, ref Vector3 up)
    {
        if (!panning)
        {
            pos = transform.position;
            forward = transform.forward;
            up = transform.up;
        }
        else
        {
            Vector3 startPos = _origin.position, destPos = _destination.position;

            if(overrideStartPos != null)
                startPos = overrideStartPos.position;

            if (overrideEndPos != null)
                destPos = overrideEndPos.position;

            // True when the start lies above the destination: start y 10, destination y 2 and
            // target y 0 give −10 < −2, so no lift is applied.
            bool looksHigherUp = (target.position.y - startPos.y < target.position.y - destPos.y);

            float angle = Vector3.Angle((startPos - target.position).normalized, (destPos - target.position).normalized);

            // Once the timer is done the value is pinned at 1, so the pose stays at the
            // destination.
            if (panTimer.isFinished)
            {
                easedValue = 1;
            }
            else
            {
                easedValue = Easing.Apply(easeType, panTimer.time, 0, 1, duration);
            }

            // Slerp turns the offset around the target and blends its length as well.
            Vector3 v1 = Vector3.Slerp((startPos - target.position), (destPos - target.position), easedValue);

            Vector3 dest = v1 + target.position;
            forward = -v1;
            up = new Vector3(0, 1, 0);

            if (!forceWorldUp)
            {
                up = Vector3.Lerp((_origin.up).normalized, (_destination.up).normalized, easedValue);
            }

            // With no arc between the ends (an angle of 0) there is no lift, as d would divide by
            // sin(0).
            if (!looksHigherUp && angle > 0)
            {
                // b is 90 degrees minus the arc angle, in radians.
                float b = Mathf.PI - (Mathf.PI/2) - angle * Mathf.Deg2Rad;
                // For an angle of 60°, b = π/2 − π/3 = π/6 and d = sin(π/12)·|v1| / sin(π/6) ≈
                // 0.52·|v1|.
                float d = Mathf.Sin(b / 2) * v1.magnitude / Mathf.Sin(angle * Mathf.Deg2Rad / 2);

                dest += up * d;

                // After the lift, the view is aimed back at the target.
                forward = -(dest - target.position).normalized;
            }

            pos = dest;

            // currentFov is only set here, so GetFieldOfView reports the last panned value, or 0
            // right after OnStartMoving.
            currentFov = Mathf.Lerp(startFov, destFov, easedValue);
        }
    }

    public override void GetFieldOfView(ref float fov)
    {
        fov = currentFov;
    }
}
