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

    private void SwitchSpeedState(SpeedStates speedState, float time)
    {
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
            // The loop ends as soon as the timer expires, so the last value set may fall just
            // short of the target.
            currentSpeed = Mathf.Lerp(fromValue, toValue, timer.Ratio);

            yield return null;
        }
    }
}
