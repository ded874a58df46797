using UnityEngine;

public static class MathHelper
{
    /// <summary>
    /// Rounds value to the nearest multiple of step: 37 to a step of 10 gives 40.
    /// </summary>
    public static float RoundTo(float value, float step)
    {
        return Mathf.RoundToInt(value / step) * step;
    }
}
