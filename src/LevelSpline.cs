using UnityEngine;

/// <summary>
/// The spline that runs through the level, given by a curve object; others find it through instance.
/// </summary>
public class LevelSpline : MonoBehaviour
{
    public struct Point
    {
        public Vector3 position;
    }

    public static LevelSpline instance;

    public CurveObject curve;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The point distance units along the spline from its start; with useHeight its height is
    /// replaced by height.
    /// </summary>
    public Point GetPointAtPosition(float distance, float height, bool useHeight)
    {
        Curve c = curve.Get();
        Point point = new Point();
        point.position = c.GetPositionAlongCurve(c.Reparameterize(Mathf.Clamp01(distance / c.length), 4));

        if (useHeight)
            point.position.y = height;

        return point;
    }
}
