using UnityEngine;

/// <summary>
/// Small helpers for directions, colours and gizmos.
/// </summary>
public static class Godly
{
    /// <summary>
    /// The right direction of rotation.
    /// </summary>
    public static Vector3 RotationToRight(Quaternion rotation)
    {
        return rotation * Vector3.right;
    }

    /// <summary>
    /// color with its alpha replaced.
    /// </summary>
    public static Color NewColorA(Color color, float alpha)
    {
        return new Color(color.r, color.g, color.b, alpha);
    }

    /// <summary>
    /// Draws a box of size centred on position and turned by rotation: filled at alpha * fillAlpha
    /// when fill is set, outlined at alpha when wire is set. The fill is drawn unrotated.
    /// </summary>
    public static void DrawCubeGizmo(Vector3 position, Vector3 size, Quaternion rotation, float fillAlpha, Color color, float alpha, bool fill, bool wire)
    {
        if (fill)
        {
            Gizmos.color = NewColorA(color, alpha * fillAlpha);
            Gizmos.DrawCube(position, size);
        }

        if (wire)
        {
            Gizmos.color = NewColorA(color, alpha);

            Vector3 h = size * 0.5f;
            Vector3[] c = new Vector3[8];
            for (int i = 0; i < 8; i++)
                c[i] = position + rotation * new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z);

            // Corners that differ in one bit share an edge.
            for (int i = 0; i < 8; i++)
            {
                for (int bit = 1; bit < 8; bit <<= 1)
                {
                    if ((i & bit) == 0)
                        Gizmos.DrawLine(c[i], c[i | bit]);
                }
            }
        }
    }
}
