/*
 * Follows the spawned giant: on the spawner's first report, it keeps the giant's GiantFollowCurve
 * and GiantSpeedProperties and hooks its pose method to the curve's onCameraMove. Each pose looks
 * from the giant toward a point ahead on its curve, with a shorter look-ahead at low speed, and
 * sits distFromGiant behind the giant on the ground plane and upOffset above it. SetCameraSettings
 * eases the settings to new values over one second.
 */
using UnityEngine;

using System;
using System.Collections;

/// <summary>
/// Places the camera at a fixed distance behind the giant, facing the point the giant's curve
/// gives ahead of it.
/// </summary>
public class CameraFollowGiantCurve : CameraScript
{
    public GiantSpawner giantSpawner;
    private GiantSpeedProperties giantSpeedProperties;
    private GiantFollowCurve giantMovement;

    [Serializable]
    public class CameraSettings
    {
        public float upOffset = 20;
        public float lookAhead = 35;
        public float distFromGiant = 45;
        public float fieldOfView = 90;
    }

    public CameraSettings settings;

    public void SetCameraSettings(CameraSettings settings)
    {
        StartCoroutine(SetCameraSettingsCor(settings, 1));
    }

    IEnumerator SetCameraSettingsCor(CameraSettings newSettings, float time)
    {
        // The start values are copied field by field, because settings itself is overwritten in
        // the loop.
        CameraSettings startSettings = new CameraSettings();
        startSettings.upOffset = settings.upOffset;
        startSettings.lookAhead = settings.lookAhead;
        startSettings.distFromGiant = settings.distFromGiant;
        startSettings.fieldOfView = settings.fieldOfView;

        float blend = 0;
        float sp = 1/time;

        Timer t = new Timer(true, time);

        while (t.isNotFinished)
        {
            // The eased value comes from the timer alone, so the increment of blend at the end of the
            // loop has no effect.
            blend = Easing.Apply(EasingType.SlowInOut, t.time, 0, 1, 1);

            settings.upOffset = Mathf.Lerp(startSettings.upOffset, newSettings.upOffset, blend);
            settings.lookAhead = Mathf.Lerp(startSettings.lookAhead, newSettings.lookAhead, blend);
            settings.distFromGiant = Mathf.Lerp(startSettings.distFromGiant, newSettings.distFromGiant, blend);
            settings.fieldOfView = Mathf.Lerp(startSettings.fieldOfView, newSettings.fieldOfView, blend);

            blend += Time.deltaTime * sp;
            yield return null;
        }
        yield break;
    }

    void Awake()
    {
        giantSpawner.onSpawned += OnSpawned;
    }

    void OnSpawned(GameObject giant)
    {
        giantMovement = giant.GetComponentInChildren<GiantFollowCurve>();
        giantSpeedProperties = giant.GetComponentInChildren<GiantSpeedProperties>();

        if (giantMovement != null)
            giantMovement.onCameraMove += GetPositionAndLookVector;

        // The handler removes itself, so only the first spawned giant is hooked.
        giantSpawner.onSpawned -= OnSpawned;
    }

    public override void GetFieldOfView(ref float fov)
    {
        fov = settings.fieldOfView;
    }

    public override void GetPositionAndLookVector(ref Vector3 pos, ref Vector3 forward, ref Vector3 up)
    {
        // Until a giant is hooked, the ref values are left as the caller passed them.
        if (giantMovement == null)
            return;

        Vector3 fwd = Vector3.zero;
        // The speed's place between 0 and MaxSpeed; without speed properties it counts as 0.
        float speedLerp = giantSpeedProperties == null ? 0 : Mathf.InverseLerp(0, giantSpeedProperties.MaxSpeed, giantSpeedProperties.speed);
        // The factor is 0.35 at rest and 1 at full speed, rising with the square: at half speed
        // 0.35 + 0.65·0.25 ≈ 0.51, so a lookAhead of 35 becomes about 17.9.
        float lookAheadMult = Mathf.Lerp(.35f, 1, Mathf.Pow(speedLerp, 2));

        giantMovement.GetLookAheadAt(settings.lookAhead * lookAheadMult, out pos, out fwd);

        Vector3 giantPos = giantMovement.transform.position;
        forward = (pos - giantPos).normalized;
        up = new Vector3(0, 1, 0);

        // Only the horizontal part of forward sets the step back, so the camera stays level with
        // the giant before upOffset is added; a vertical forward normalizes to zero and leaves the
        // camera on the giant.
        pos = giantPos - (new Vector3(forward.x, 0, forward.z)).normalized * settings.distFromGiant;
        pos += new Vector3(0, settings.upOffset, 0);
    }
}
