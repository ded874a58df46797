using System.Collections.Generic;

using UnityEngine;


/// <summary>
/// Compounded curve: Groups segment of curves
/// </summary>
public class CompoundedCurve : Curve
{
    /// <summary>
    /// One piece of the compounded curve, with the sphere radius used when drawing it.
    /// </summary>
    internal class CurveSegment
    {
        public Curve curve;
        public float startTime;
        public float radius;

        public CurveSegment(Curve c, float d)
        {
            curve = c;
            radius = d;
            startTime = 0;
        }
    }

    public CompoundedCurve()
    {
        points = new ControlPoints();
    }

    public CompoundedCurve(List<Curve> input) : this()
    {
        foreach (Curve c in input)
            Add(c);
    }

    private List<CurveSegment> curves = new List<CurveSegment>();
    private float len;

    public ControlPoints points { get; private set; }

    public float length
    {
        get { return len; }
    }

    public static int boundingSpherePrecision = 0;

    /// <summary>
    /// Moving the curve also replaces flat Beziers with lines, within 0.25 units of height.
    /// </summary>
    public Vector3 offset { set { points.offset = value; ReplaceStraightBeziersByLines(.25f); } }

    /// <summary>
    /// Joins each new curve to the previous one by moving the previous end onto the new start.
    /// </summary>
    public void Add(Curve c)
    {
        if (curves.Count == 0)
            points.origin = c.points.origin;
        else
            curves[curves.Count - 1].curve.points.destination = c.points.origin;
        
        points.destination = c.points.destination;
        curves.Add(new CurveSegment(c, 0.01f));
        // Assigning the offset to itself, presumably to re-apply it to the new points; the whole
        // length is then remeasured.
        points.offset = points.offset;
        len = CalculateLength(.01f);

        Debug.Log(c.ToString() + " : " + len.ToString() + " : " + points.GetOffset().ToString());
    }

    public void ReplaceStraightBeziersByLines(float approx)
    {
        for (int j = 0; j < curves.Count; j++)
        {
            if (!(curves[j].curve is Bezier))
                continue;

            Bezier b = (Bezier)curves[j].curve;

            // Only the end heights are compared, so a Bezier whose control points bulge between
            // equal-height ends still becomes a straight line.
            if (Mathf.Abs(b.points.origin.y - b.points.destination.y) < approx)
            {
                Line l = new Line(b.points.origin, b.points.destination);
                // The segment radius is kept on the replacement.
                curves[j] = new CurveSegment(l, curves[j].radius);
            }
        }

        len = CalculateLength(.01f);
    }

    /// <summary>
    /// Each piece holds the share of t from its start time to the next piece's, so equal steps of t
    /// at the joins are equal shares of the length.
    /// </summary>
    private int PieceAt(float t, out float localT, out float span)
    {
        int k = curves.Count - 1;

        while (k > 0 && curves[k].startTime >= t)
            k--;

        span = (k + 1 < curves.Count ? curves[k + 1].startTime : 1f) - curves[k].startTime;
        localT = Mathf.Clamp01((t - curves[k].startTime) / span);
        return k;
    }

    public Vector3 GetPositionAlongCurve(float t)
    {
        float localT, span;
        int k = PieceAt(t, out localT, out span);
        return curves[k].curve.GetPositionAlongCurve(localT);
    }

    public Vector3 DerivativeAt(float t)
    {
        float localT, span;
        int k = PieceAt(t, out localT, out span);
        return curves[k].curve.DerivativeAt(localT) / span;
    }

    /// <summary>
    /// Adds up the pieces, each measured when it was built, and sets each piece's start time to its
    /// share of the length before it.
    /// </summary>
    private float CalculateLength(float precision)
    {
        float sum = 0;

        foreach (CurveSegment segment in curves)
        {
            segment.startTime = sum;
            sum += segment.curve.length;
        }

        foreach (CurveSegment segment in curves)
            segment.startTime /= sum;

        return sum;
    }

    /// <summary>
    /// Finds the piece that holds the share of the length, and asks the piece for its own t.
    /// </summary>
    public float Reparameterize(float time, int iterations)
    {
        float localShare, span;
        int k = PieceAt(time, out localShare, out span);
        return curves[k].startTime + curves[k].curve.Reparameterize(localShare, iterations) * span;
    }

    public Bounds Boundingbox(int iterations)
    {
        Bounds box = curves[0].curve.Boundingbox(iterations);

        foreach (CurveSegment segment in curves)
            box.Encapsulate(segment.curve.Boundingbox(iterations));

        return box;
    }

    /// <summary>
    /// The pieces in reverse order, each flipped.
    /// </summary>
    public Curve Flipped()
    {
        CompoundedCurve flipped = new CompoundedCurve();

        for (int j = curves.Count - 1; j >= 0; j--)
            flipped.Add(curves[j].curve.Flipped());

        return flipped;
    }

    /// <summary>
    /// Moves the end of the last piece onto the next curve's start, as Add joins pieces.
    /// </summary>
    public void ResolveConnection(CurveObject next)
    {
        if (next == null)
            return;

        points.destination = next.Get().points.origin;
        curves[curves.Count - 1].curve.points.destination = points.destination;
        len = CalculateLength(.01f);
    }

    public void DrawGizmos(int density)
    {
        Gizmos.color = Color.blue;
        // Throws on an empty curve list, since the last and first entries are indexed.
        Vector3 bs = curves[curves.Count - 1].curve.points.destination + new Vector3(0, CurveFollowMovement.yOffsetFactor, 0);
        Gizmos.DrawSphere(bs, curves[0].radius * 4);

        Gizmos.color = Color.magenta;
        Vector3 previousPoint = points.origin;
        for (int i = 1; i <= density; i++)
        {
            Vector3 currentPoint = GetPositionAlongCurve(i / (float)density);
            Gizmos.DrawLine(previousPoint, currentPoint);
            previousPoint = currentPoint;
        }

        foreach (CurveSegment curveObj in curves)
        {
            Curve curve = curveObj.curve;
            Gizmos.color = Color.cyan;
            Gizmos.DrawSphere(curve.points.origin, curveObj.radius);
            Gizmos.DrawSphere(curve.points.destination, curveObj.radius);
            Gizmos.color = Color.yellow;
            curve.DrawGizmos(density);
        }

    }
}
