using System;

using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Manages CurveControlPoints to create compounded curves
/// </summary>
[ExecuteInEditMode]
public class CurveObject : MonoBehaviour
{
    public bool drawGizmos;
    private CompoundedCurve curveSequence;
    public List<CurveControlPoint> points;
    private Vector3 appliedOffset;

    public int _current;

    public bool circle;

    /// <summary>
    /// The curve object that follows this one along the level; null at the end.
    /// </summary>
    public CurveObject connection;

    /// <summary>
    /// The scale value on the gizmos handles.
    /// </summary>
    public float handleScale;

    /// <summary>
    /// Inserts after the selected point and rebuilds.
    /// </summary>
    public CurveControlPoint current
    {
        set
        {
            points.Insert(_current + 1, value);

            MarkDirty();
        }
    }

    public void MarkDirty()
    {
        // The last point's out handle is reset to 0.4 each rebuild.
        points[points.Count - 1].ctrlOut = .4f;

        for (int i = 0; i < points.Count; i++)
        {
            UpdateTangents(i);
        }

        // Dropping the sequence makes Update rebuild it.
        curveSequence = null;
        Update();
    }

    /// <summary>
    /// Called every frame
    /// </summary>
    void Update()
    {
        // The curve is built only in play mode, and only once per MarkDirty.
        if (Application.isPlaying && curveSequence == null)
        {
            curveSequence = new CompoundedCurve();

            // Moves the points by how far the object has moved since the last rebuild.
            ApplyOffsetToPoints();

            for (int j = 0; j < points.Count - 1; j++)
            {
                Curve c;
                c = new Bezier(points[j].pos, points[j].pos + transform.rotation * new Vector3(0, points[j].ctrlOut, 0), points[j + 1].pos + (transform.rotation * new Vector3(0, points[j + 1].ctrlIn, 0)), points[j + 1].pos);

                // When closed, the last piece uses the incoming tangent so the loop joins
                // smoothly.
                if (j == points.Count - 2 && circle)
                {
                    Vector3 reachingTangent = points[points.Count - 1].outPos - points[points.Count - 1].pos;

                    c = new Bezier(points[j].pos, points[j].pos
                        + transform.rotation * new Vector3(0, points[j].ctrlOut, 0)
                        + transform.rotation * reachingTangent.normalized * (points[j].pos - points[j + 1].pos).magnitude * 0.45f,
                        points[j + 1].pos, points[j + 1].pos);
                }

                // A piece whose start point has a nonzero out rotation turns its out handle by it.
                if (points[j].outRotation != Quaternion.identity)
                {
                    Debug.Log(points[j].outRotation);
                    c = new Bezier(points[j].pos, points[j].pos + (points[j].rotation*points[j].outRotation * new Vector3(0, points[j].ctrlOut, 0)),
                                   points[j + 1].pos + (transform.rotation * new Vector3(0, points[j + 1].ctrlIn, 0)), points[j + 1].pos);
                }

                curveSequence.Add(c);
            }
        }
    }

    /// <summary>
    /// The compounded curve through the points, built now if Update has not built it yet.
    /// </summary>
    public Curve Get()
    {
        if (curveSequence == null)
            Update();

        return curveSequence;
    }

    public void UpdateTangents(CurveControlPoint pt)
    {
        pt.outPos = transform.rotation * new Vector3(0, pt.ctrlOut, 0) + pt.pos;
        pt.inPos = transform.rotation * new Vector3(0, -pt.ctrlIn, 0) + pt.pos;
    }

    
    void UpdateTangents(int index)
    {
        if (points.Count == 0)
            return;

        // In a closed curve the neighbours wrap around; otherwise they are clamped to the ends.
        int prevIndex = index == 0 ? points.Count - 1 : index - 1;
        int nextIndex = index == points.Count - 1 ? 0 : index + 1;

        if (points.Count == 1 || !circle)
        {
            nextIndex = index + 1 > points.Count - 1 ? index : index + 1;
            prevIndex = index - 1 < 0 ? index : index - 1;
        }

        UpdateTangents(points[prevIndex], points[index], points[nextIndex]);
    }

    /// <summary>
    /// Applies the offset to the control points
    /// </summary>
    void ApplyOffsetToPoints()
    {
        Vector3 offset = transform.position - appliedOffset;
        appliedOffset = transform.position;
        foreach (CurveControlPoint cp in points)
        {
            cp.pos += offset;
            cp.inPos += offset;
            cp.outPos += offset;
        }
    }

    void UpdateTangents(CurveControlPoint prev, CurveControlPoint mid, CurveControlPoint next)
    {
    }

    /// <summary>
    /// Flips tangent.
    /// </summary>
    public void Invert()
    {
        foreach (CurveControlPoint pt in points)
            pt.Invert();

        MarkDirty();
    }

    /// <summary>
    /// Moves the points so that their middle lies on the object's origin (the points carry the
    /// object's offset once the curve is built).
    /// </summary>
    public void Center()
    {
        Vector3 middle = -appliedOffset;
        foreach (CurveControlPoint pt in points)
            middle += pt.pos / points.Count;

        foreach (CurveControlPoint pt in points)
        {
            pt.pos -= middle;
            pt.inPos -= middle;
            pt.outPos -= middle;
        }

        MarkDirty();
    }

    public void Scale()
    {
        foreach (CurveControlPoint pt in points)
            pt.Invert();
    }
 
    public void AddAfter(CurveControlPoint cp)
    {
        points.Add(cp);
        MarkDirty();
    }

    public void Delete(CurveControlPoint cp)
    {
        // At least two points are kept, so the curve always has a piece.
        if (points.Count <= 2)
            return;

        points.Remove(cp);
        MarkDirty();
    }



    void OnDrawGizmos()
    {
        if (curveSequence != null)
            curveSequence.DrawGizmos(50);
    }
}
