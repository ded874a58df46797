using UnityEngine;

/// <summary>
/// The control points of a curve, from origin to destination; offset moves them all.
/// </summary>
public class ControlPoints
{
    private Vector3[] _points;

    /// <summary>
    /// Added to every point when it is read.
    /// </summary>
    public Vector3 offset;

    public ControlPoints() : this(Vector3.zero, Vector3.zero)
    {
    }

    public ControlPoints(params Vector3[] points)
    {
        _points = points;
    }

    public Vector3 this[int index]
    {
        get { return _points[index] + offset; }
        set { _points[index] = value - offset; }
    }

    public Vector3 origin
    {
        get { return this[0]; }
        set { this[0] = value; }
    }

    public Vector3 destination
    {
        get { return this[_points.Length - 1]; }
        set { this[_points.Length - 1] = value; }
    }

    public Vector3 GetOffset()
    {
        return offset;
    }
}
