using System;


using UnityEngine;

/// <summary>
/// Allows to specify a start and end point, and to control the curve using 2 free-moving control points
/// </summary>

[Serializable]
public class Bezier : Curve
{
    protected float lengthPrecision = .01f; // accuracy of the length approximation
    private float len;

    public ControlPoints points { get; private set; }

    /// <summary>
    /// Measured on each read, so a moved end (a join) is counted.
    /// </summary>
    public float length
    {
        get { return CalculateLength(lengthPrecision); }
    }

    public Bezier(Vector3 org, Vector3 p1, Vector3 p2, Vector3 dest)
    {
        points = new ControlPoints(org, p1, p2, dest);
        len = CalculateLength(lengthPrecision);
    }

    /// <summary>
    /// The chained constructor already measured at the default precision, so the length is computed
    /// twice.
    /// </summary>
    public Bezier(Vector3 org, Vector3 p1, Vector3 p2, Vector3 dest, float precision) : this(org, p1, p2, dest)
    {
        lengthPrecision = precision;
        len = CalculateLength(precision);
    }

    public Vector3 offset
    {
        set
        {
            points.offset = value;
        }
    }

    /// <summary>
    /// The point at t, from the origin (0) to the destination (1).
    /// </summary>
    public Vector3 GetPositionAlongCurve(float t)
    {
        float u = 1 - t;
        return u * u * u * points[0] + 3 * u * u * t * points[1] + 3 * u * t * t * points[2] + t * t * t * points[3];
    }

    public Vector3 DerivativeAt(float t)
    {
        float u = 1 - t;
        return 3 * u * u * (points[1] - points[0]) + 6 * u * t * (points[2] - points[1]) + 3 * t * t * (points[3] - points[2]);
    }

    /// <summary>
    /// Sums straight pieces of about precision steps in t, from the origin up to t = end.
    /// </summary>
    private float CalculateLength(float precision, float end = 1f)
    {
        float sum = 0;
        int steps = Mathf.CeilToInt(end / precision);
        Vector3 previousPoint = points.origin;

        for (int i = 1; i <= steps; i++)
        {
            Vector3 currentPoint = GetPositionAlongCurve(end * i / steps);
            sum += (currentPoint - previousPoint).magnitude;
            previousPoint = currentPoint;
        }

        return sum;
    }

    /// <summary>
    /// Turns a share of the length (0 to 1) into the t that has that share of the curve behind it,
    /// with iterations Newton steps from t = time.
    /// </summary>
    public float Reparameterize(float time, int iterations)
    {
        float t = time;
        len = length;

        for (int i = 0; i < iterations; i++)
        {
            float speed = DerivativeAt(t).magnitude;

            if (speed > 0)
                t = Mathf.Clamp01(t - (CalculateLength(lengthPrecision, t) - time * len) / speed);
        }

        return t;
    }

    /// <summary>
    /// The box around iterations + 1 even samples of the curve.
    /// </summary>
    public Bounds Boundingbox(int iterations)
    {
        Bounds box = new Bounds(points.origin, Vector3.zero);

        for (int i = 1; i <= iterations; i++)
            box.Encapsulate(GetPositionAlongCurve(i / (float)iterations));

        return box;
    }

    public Curve Flipped()
    {
        return new Bezier(points[3], points[2], points[1], points[0], lengthPrecision);
    }

    public void ResolveConnection(CurveObject next)
    {
        if (next != null)
            points.destination = next.Get().points.origin;
    }

    /// <summary>
    /// Draws density straight pieces from the origin; density 0 draws nothing.
    /// </summary>
    public void DrawGizmos(int density)
    {
        Gizmos.color = Color.magenta;

        Vector3 previousPoint = points.origin;

        for (int i = 1; i <= density; i++)
        {
            Vector3 currentPoint = GetPositionAlongCurve(i / (float)density);
            Gizmos.DrawLine(previousPoint, currentPoint);
            previousPoint = currentPoint;
        }
    }
}
