using UnityEngine;

/// <summary>
/// Where a control is drawn in the GUI's order; the screens draw their buttons at Center, in front
/// of the backgrounds (drawn at the screen width) and behind the overlays (negative values).
/// </summary>
public static class Alignment
{
	public const int Center = 32;
}
