/*
 * A level phase that starts the ballista squad on activation and completes when Complete is
 * called.
 */
using UnityEngine;


public class BalistaPhase : LevelPhase
{
    public BalistaSquad squad;

    private CameraFollowGiantCurve giantCam;
    public CameraFollowGiantCurve.CameraSettings camSettings;

    void Start()
    {
    }

    public void Complete()
    {
        ingamePhaseComplete = true;
    }

    public override void OnActivate()
    {
        squad.Begin();
    }
}
