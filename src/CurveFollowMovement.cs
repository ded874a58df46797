/// <summary>
/// How things follow a curve: they keep yOffsetFactor units above it.
/// </summary>
public static class CurveFollowMovement
{
    public static float yOffsetFactor = 0f;
}
