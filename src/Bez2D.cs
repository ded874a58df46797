using UnityEngine;

/// 
/// Represents a simple 2-d polynomial cubic bezier curve. 
/// Use this class to compute y-values from x-values.
/// This class is serializable so that Bezier FeedbackEasers can 
/// display a curve in the editor.
///

internal class Bez2D
{
    // these are the public members
    public static float bezierLengthPrecision = .01f;

    public static int refinementIterations = 1;

    // these are the inner members for class Bez2D
    private float A;
    private float B;
    private float C;
    private float D;
    private float E;
    private float F;

    private float G;
    private float H;
    /// <summary>
    /// The sentinel must stay finite; float.MaxValue would overflow in arithmetic.
    /// </summary>
    public static float veryLargeNumber = 100000; // Using float.MaxValue will break things.

    public Bez2D(Vector2 controlPoint1, Vector2 controlPoint2)
    {
        // Fixed ends at (0,0) and (1,1), as used by the easing functions.
        Init(new Vector2(), new Vector2(1, 1), controlPoint1, controlPoint2);
    }

    public Bez2D(Vector2 start, Vector2 end, Vector2 controlPoint1, Vector2 controlPoint2)
    {
        Init(start, end, controlPoint1, controlPoint2);
    }

    // All purpose initializer
    private void Init(Vector2 start, Vector2 end, Vector2 controlPoint1, Vector2 controlPoint2)
    {
        G = start.x;
        H = start.y;

        // Power-basis coefficients of the cubic: x(t) = A t^3 + B t^2 + C t + G, and y uses D, E,
        // F, H.
        C = -3 * G + 3 * controlPoint1.x;
        F = -H * 3 + 3 * controlPoint1.y;

        B = 3 * G - 6 * controlPoint1.x + 3 * controlPoint2.x;
        E = 3 * H - 6 * controlPoint1.y + 3 * controlPoint2.y;

        A = -G + 3 * controlPoint1.x - 3 * controlPoint2.x + end.x;
        D = -H + controlPoint1.y * 3 - 3 * controlPoint2.y + end.y;
    }

}

/// <summary>
/// Used to compute Y for a given X if a Bezier curve is defined as Y over X.
/// Instances of this class are immutable.
/// </summary>
public class EasingFunction
{
    #region Constructors ============================================================

    /// <summary>
    /// Creates an easing function to compute Y outputs approximating a Bezier y-over-x function
    /// </summary>
    /// <param name="control1">coordinates for first control point - not including x0,y0</param>
    /// <param name="control2">coordinates for second control point - not including x1,y1</param>
    public EasingFunction(Vector2 control1, Vector2 control2)
    {
        curve = new Bez2D(control1, control2);
    }
    #endregion

    #region Public Data ============================================================

    /// <summary>
    /// easeIn and easeOut use the same control points, so they give the same curve.
    /// </summary>
    public static readonly EasingFunction easeIn = new EasingFunction(new Vector2(0.4f, 0), new Vector2(0.6f, 1));
    public static readonly EasingFunction easeInOut = new EasingFunction(new Vector2(0.35f, 0), new Vector2(0.65f, 1));
    public static readonly EasingFunction easeInOutMild = new EasingFunction(new Vector2(0.45f, 0), new Vector2(0.55f, 1));
    public static readonly EasingFunction easeOut = new EasingFunction(new Vector2(0.4f, 0), new Vector2(0.6f, 1));
    #endregion

    #region Fields ============================================================

    private Bez2D curve; // used to hold all the cubic equation coefficients.

    #endregion
}
