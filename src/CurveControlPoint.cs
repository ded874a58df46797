using System;


using UnityEngine;

/// <summary>
/// Curve control point.
/// Handles to create a curve with, used by the CurveObject.
/// </summary>
[Serializable]
public partial class CurveControlPoint
{
    // We keep local incoming and outgoing points around so if we disable the handles with the right mouse button we can bring them back easily. This would have been a problem if we're using a standard Vector3.
    public float ctrlIn;
    public float ctrlOut;

    public Vector3 pos;
    public Vector3 inPos;
    public Vector3 outPos;

    /// <summary>
    /// Turn the out handle when outRotation is set; identity leaves the handles as they are.
    /// </summary>
    public Quaternion rotation = Quaternion.identity;
    public Quaternion outRotation = Quaternion.identity;

    public CurveControlPoint(Vector3 pos, Vector3 tangent)
    {
        // Both handle lengths start at 0.4; the tangent places the handle points until the curve
        // updates them.
        this.pos = pos;
        inPos = pos - tangent;
        outPos = pos + tangent;
        ctrlIn = 0.4f;
        ctrlOut = 0.4f;
    }

    public Vector3 inPoint
    {
        set
        {
            // Only the distance is kept, so the handle's direction is lost.
            ctrlIn = Mathf.Abs((value - pos).magnitude);
        }
    }

    public Vector3 outPoint
    {
        set
        {
            ctrlOut = Mathf.Abs((value - pos).magnitude);
        }
    }

    /// <summary>
    /// Swaps the in and out handle lengths, which reverses the tangent.
    /// </summary>
    public void Invert() { float temp = ctrlIn; ctrlIn = ctrlOut; ctrlOut = temp; }
}
