using System.Collections;
using UnityEngine;

/// <summary>
/// Eases the current speed between stopped (0), walking (8) and running (12.5).
/// </summary>
public class GiantSpeedProperties : MonoBehaviour
{
    public const float WALK_SPEED = 8f;
    public const float RUN_SPEED = 12.5f;
    public const float MAX_STRAFE_SPEED = WALK_SPEED;
    public const float DEFAULT_LERP_TIME = 3f;

    /// <summary>
    /// moving becomes true as soon as a walk or run is asked for, even while the speed is still
    /// ramping.
    /// </summary>
    public bool moving { get; private set; }

    public float currentSpeed
    {
        get { return _currentSpeed; }
        private set { _currentSpeed = value; }
    }
    private float _currentSpeed;

    /// <summary>
    /// The speed reached so far; setting it jumps there without a ramp.
    /// </summary>
    public float speed
    {
        get { return currentSpeed; }
        set { currentSpeed = value; }
    }

    public float MaxSpeed
    {
        get { return RUN_SPEED; }
    }

    /// <summary>
    /// Slowing down softly falls back from running to walking.
    /// </summary>
    public float SoftStopSpeed
    {
        get { return WALK_SPEED; }
    }

    /// <summary>
    /// A speed profile used in aiming at the giant; its top speed is the run speed.
    /// </summary>
    public static class onePointFive
    {
        public const float maxSpeed = RUN_SPEED;
    }

    /// <summary>
    /// Minimum is standing still.
    /// </summary>
    public enum Type
    {
        Minimum,
        Walk,
        Maximum
    }

    public float GetSpeed(Type type)
    {
        switch (type)
        {
            case Type.Walk:
                return WALK_SPEED;
            case Type.Maximum:
                return RUN_SPEED;
            default:
                return 0f;
        }
    }

    /// <summary>
    /// Every ramp takes DEFAULT_LERP_TIME, whatever the speeds; equal speeds need none.
    /// </summary>
    public float GetTransitionDurationBetween(float fromSpeed, float toSpeed)
    {
        return fromSpeed == toSpeed ? 0f : DEFAULT_LERP_TIME;
    }

    /// <summary>
    /// The ramp is linear, so the distance covered is the mean speed times its duration.
    /// </summary>
    public float GetDistanceBetween(float fromSpeed, float toSpeed)
    {
        return (fromSpeed + toSpeed) * 0.5f * GetTransitionDurationBetween(fromSpeed, toSpeed);
    }

    private AnimationProperties animationProperties;

    private enum SpeedStates
    {
        Stopped,
        Walking,
        Running,
    }

    public void Run(float time = DEFAULT_LERP_TIME)
    {
        SwitchSpeedState(SpeedStates.Running, time);
    }

    public void Walk(float time = DEFAULT_LERP_TIME)
    {
        SwitchSpeedState(SpeedStates.Walking, time);
    }

    public void Stop(float time = DEFAULT_LERP_TIME)
    {
        SwitchSpeedState(SpeedStates.Stopped, time);
    }

    private SpeedStates _speedState;

    private void SwitchSpeedState(SpeedStates speedState, float time)
    {
        // Asking again for the state already reached or ramped to keeps that ramp going; restarting
        // it each frame would hold the speed where it is.
        if (speedState == _speedState)
            return;

        _speedState = speedState;

        switch (speedState)
        {
            case SpeedStates.Stopped:
                LerpTo(0f, time);
                break;
            case SpeedStates.Walking:
                LerpTo(WALK_SPEED, time);
                break;
            case SpeedStates.Running:
                LerpTo(RUN_SPEED, time);
                break;
        }

        moving = speedState != SpeedStates.Stopped;
    }

    private void LerpTo(float toValue, float time)
    {
        // Stops any ramp in progress, and the new ramp starts from the current value, not from the
        // old target.
        StopAllCoroutines();
        StartCoroutine(LerpTo(currentSpeed, toValue, time));
    }

    void Start()
    {
        animationProperties = GetComponent<AnimationProperties>();
    }

    IEnumerator LerpTo(float fromValue, float toValue, float time)
    {
        var timer = new Timer(time);

        // A time of zero sets the speed at once and skips the timer.
        if (time == 0f)
        {
            currentSpeed = toValue;
            yield break;
        }

        while (!timer.Expired)
        {
            currentSpeed = Mathf.Lerp(fromValue, toValue, timer.Ratio);

            yield return null;
        }

        currentSpeed = toValue;
    }
}
