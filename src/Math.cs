/*
 * Builds right and up vectors perpendicular to forward, using world up as the reference.
 */
using System;
using UnityEngine;

public static class Math
{
    public static void ComputeOrthonormalBasis(Vector3 forward, out Vector3 up, out Vector3 right)
    {
        right = Vector3.Cross(forward, Vector3.up).normalized;
        up = Vector3.Cross(right, forward).normalized;
    }
}
