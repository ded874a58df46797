using UnityEngine;

/// <summary>
/// Easing curves in the start/change/duration form: at time 0 the value is start, at duration it
/// is start + change.
/// </summary>
public static class Easing
{
    /// <summary>
    /// Eases from start to start + change over duration; time outside 0..duration is held at the
    /// ends.
    /// </summary>
    public static float Apply(EasingType type, float time, float start, float change, float duration)
    {
        if (duration <= 0)
            return start + change;

        float t = Mathf.Clamp(time, 0, duration) / duration;

        switch (type)
        {
            case EasingType.easeIn:
                return start + change * t * t;

            case EasingType.easeOut:
                return start - change * t * (t - 2);

            // Slow at both ends: cubic in the first half, cubic out in the second.
            case EasingType.easeInOut:
                t *= 2;
                if (t < 1)
                    return start + change / 2 * t * t * t;
                t -= 2;
                return start + change / 2 * (t * t * t + 2);

            // A milder in-and-out along half a cosine wave.
            case EasingType.easeInOutMild:
                return start - change / 2 * (Mathf.Cos(Mathf.PI * t) - 1);

            default:
                return start + change * t;
        }
    }

    /// <summary>
    /// Eases out with bounces that settle on the end: t runs 0 to 1 and hits start + change first
    /// at 0.36, then bounces back three times, each bounce lower.
    /// </summary>
    public static float HardOutBounce(float t, float start, float change)
    {
        if (t < 1 / 2.75f)
            return start + change * (7.5625f * t * t);

        if (t < 2 / 2.75f)
        {
            t -= 1.5f / 2.75f;
            return start + change * (7.5625f * t * t + 0.75f);
        }

        if (t < 2.5f / 2.75f)
        {
            t -= 2.25f / 2.75f;
            return start + change * (7.5625f * t * t + 0.9375f);
        }

        t -= 2.625f / 2.75f;
        return start + change * (7.5625f * t * t + 0.984375f);
    }
}
