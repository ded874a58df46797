using UnityEngine;


/// <summary>
/// If the player is walking and gets triggered, then inc. or dec. the walking speed
/// </summary>
public class ChangeWalkSpeedWhenTriggered : MonoBehaviour
{
    public enum TriggerType
    {
        SlowDown,
        SpeedUp
    }

    public TriggerType triggerType;
    private GiantSpeedProperties _giantSpeedProperties;

    void OnTriggerEnter(Collider other)
    {
        // exclude the walking right on the wall
        if (other.transform == transform)
            return;

        // The speed component is cached from the first collider, so later entries change that same
        // giant.
        if (_giantSpeedProperties == null)
            _giantSpeedProperties = other.GetComponent<GiantSpeedProperties>();

        // A collider without the speed component changes nothing.
        if (_giantSpeedProperties == null)
            return;

        // Snaps the speed at once to the soft stop speed or the maximum; no blend.
        if (triggerType == TriggerType.SlowDown)
            _giantSpeedProperties.speed = _giantSpeedProperties.SoftStopSpeed;
        else
            _giantSpeedProperties.speed = _giantSpeedProperties.MaxSpeed;
    }
}
