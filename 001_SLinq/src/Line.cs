using UnityEngine;


/// <summary>
/// Line.
/// </summary>
public class Line : Curve
{
    private float len;

    public Line(Vector3 org, Vector3 dest)
    {
        points = new ControlPoints(org, dest);
        // Length uses the same step size of 0.01 as the default Bezier.
        len = CalculateLength(0.01f);
    }

    public Vector3 offset
    {
        set
        {
            points.offset = value;
        }
    }

    /// <summary>
    /// density is ignored; a line is drawn as one segment.
    /// </summary>
    public void DrawGizmos(int density)
    {
        Gizmos.color = Color.magenta;
        Gizmos.DrawLine(points.origin, points.destination);
    }
}
