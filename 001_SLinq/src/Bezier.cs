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

    public Bezier(Vector3 org, Vector3 p1, Vector3 p2, Vector3 dest)
    {
        points = new ControlPoints(org, p1, p2, dest);
        // The length is computed once, when the curve is built.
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
