using UnityEngine;

using System.Collections;

/// <summary>
/// Counts seconds from when it is made or reset, on game time (or real time when useTimeScale is
/// false). A caller that drives it with Update takes over the counting: from the first Update on,
/// only the frames it is updated in are counted.
/// </summary>
public class Timer
{
    public float duration;
    /// <summary>
    /// Seconds the timer is moved ahead by; they count as time already passed.
    /// </summary>
    public float offset;

    private bool _useTimeScale;
    private float _start;
    private bool _driven;
    private float _counted;

    public Timer() : this(true, 0)
    {
    }

    public Timer(float duration) : this(true, duration)
    {
    }

    public Timer(float duration, float offset) : this(true, duration)
    {
        this.offset = offset;
    }

    public Timer(float duration, bool useTimeScale, float offset) : this(useTimeScale, duration)
    {
        this.offset = offset;
    }

    public Timer(bool useTimeScale, float duration)
    {
        _useTimeScale = useTimeScale;
        this.duration = duration;
        Reset();
    }

    private float clock { get { return _useTimeScale ? Time.time : Time.realtimeSinceStartup; } }

    /// <summary>
    /// Seconds passed, offset included. elapsed and Value are the same count.
    /// </summary>
    public float time { get { return (_driven ? _counted : clock - _start) + offset; } }
    public float elapsed { get { return time; } }
    public float Value { get { return time; } }

    /// <summary>
    /// time as a share of duration, 0 to 1; a timer without duration is at 1 at once.
    /// </summary>
    public float normalizedTime { get { return duration <= 0 ? 1 : Mathf.Clamp01(time / duration); } }
    public float normalized { get { return normalizedTime; } }
    public float normalizedValue { get { return normalizedTime; } }
    public float Ratio { get { return normalizedTime; } }

    public bool isFinished { get { return time >= duration; } }
    public bool isNotFinished { get { return !isFinished; } }
    public bool complete { get { return isFinished; } }
    public bool Expired { get { return isFinished; } }

    /// <summary>
    /// Counts this frame's time.
    /// </summary>
    public void Update()
    {
        _driven = true;
        _counted += _useTimeScale ? Time.deltaTime : Time.unscaledDeltaTime;
    }

    /// <summary>
    /// Starts counting again from now.
    /// </summary>
    public void Reset()
    {
        _start = clock;
        _counted = 0;
    }

    public void Reset(float duration)
    {
        this.duration = duration;
        Reset();
    }

    /// <summary>
    /// Starts the countdown from now.
    /// </summary>
    public void Tick()
    {
        Reset();
    }

    public void AddOffset(float seconds)
    {
        offset += seconds;
    }

    /// <summary>
    /// Waits, as a nested coroutine, until the timer has counted seconds.
    /// </summary>
    public IEnumerator WaitForSeconds(float seconds)
    {
        while (time < seconds)
            yield return null;
    }
}
