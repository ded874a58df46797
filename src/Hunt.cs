using UnityEngine;

/// <summary>
/// Searches a curve: the t nearest to a position, and the facing at a t.
/// </summary>
public static class Hunt
{
    /// <summary>
    /// The t of the curve point nearest to position: the nearest of 20 even samples, then iterations
    /// halvings of the step around it.
    /// </summary>
    public static float PositionToPoint(Vector3 position, Curve curve, int iterations = 10)
    {
        const int samples = 20;
        float best = 0;

        for (int i = 1; i <= samples; i++)
        {
            if (DistanceAt(position, curve, i / (float)samples) < DistanceAt(position, curve, best))
                best = i / (float)samples;
        }

        float step = 1f / samples;
        for (int i = 0; i < iterations; i++)
        {
            step *= 0.5f;
            float lower = Mathf.Max(0, best - step);
            float upper = Mathf.Min(1, best + step);

            if (DistanceAt(position, curve, lower) < DistanceAt(position, curve, best))
                best = lower;
            else if (DistanceAt(position, curve, upper) < DistanceAt(position, curve, best))
                best = upper;
        }

        return best;
    }

    /// <summary>
    /// Faces along the curve at t, kept upright.
    /// </summary>
    public static Quaternion PointToRotation(float t, Curve curve)
    {
        Vector3 direction = curve.DerivativeAt(t);
        direction.y = 0;
        return Quaternion.LookRotation(direction, Vector3.up);
    }

    private static float DistanceAt(Vector3 position, Curve curve, float t)
    {
        return (curve.GetPositionAlongCurve(t) - position).sqrMagnitude;
    }
}
