/*
 * A straight curve from origin to destination: the position is linear in t, the derivative is
 * constant, and the length is the distance between the ends. Flipped swaps the ends,
 * ResolveConnection moves the destination onto the next curve object's start, and the bounds are
 * the box around both ends.
 */
using UnityEngine;


/// <summary>
/// Line.
/// </summary>
public class Line : Curve
{
    private float len;

    public ControlPoints points { get; private set; }

    public float length
    {
        // Measured on each read, so a destination moved by ResolveConnection is counted.
        get { return CalculateLength(0.01f); }
    }

    public Line(Vector3 org, Vector3 dest)
    {
        points = new ControlPoints(org, dest);
        len = CalculateLength(0.01f);
    }

    public Vector3 offset
    {
        set
        {
            points.offset = value;
        }
    }

    public Vector3 GetPositionAlongCurve(float t)
    {
        return points.origin + (points.destination - points.origin) * t;
    }

    public Vector3 DerivativeAt(float t)
    {
        // The whole span, since t runs from 0 to 1 across it.
        return points.destination - points.origin;
    }

    /// <summary>
    /// A straight line is measured whole; precision only matters to curved pieces.
    /// </summary>
    private float CalculateLength(float precision)
    {
        return (points.destination - points.origin).magnitude;
    }

    /// <summary>
    /// Along a line t already runs with the length.
    /// </summary>
    public float Reparameterize(float time, int iterations)
    {
        return time;
    }

    public Bounds Boundingbox(int iterations)
    {
        Bounds box = new Bounds(points.origin, Vector3.zero);
        box.Encapsulate(points.destination);
        return box;
    }

    public Curve Flipped()
    {
        return new Line(points.destination, points.origin);
    }

    public void ResolveConnection(CurveObject next)
    {
        if (next != null)
            points.destination = next.Get().points.origin;
    }

    public void DrawGizmos(int density)
    {
        Gizmos.color = Color.magenta;
        Gizmos.DrawLine(points.origin, points.destination);
    }
}
