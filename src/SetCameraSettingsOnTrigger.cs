/*
 * When any collider enters the trigger, eases the scene's CameraFollowGiantCurve toward these
 * settings; the camera script is found once in Start.
 */
using UnityEngine;


public class SetCameraSettingsOnTrigger : MonoBehaviour
{
    public CameraFollowGiantCurve.CameraSettings settings;
    private CameraFollowGiantCurve giantCam;
    
    private void Start()
    {
        giantCam = FindObjectOfType<CameraFollowGiantCurve>();
    }

    void OnTriggerEnter(Collider other)
    {
        giantCam.SetCameraSettings(settings);
    }
}
