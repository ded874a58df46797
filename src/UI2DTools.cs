using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Draws GUI laid out for a logical resolution of 1920 by 1080, and keeps a stack of label styles.
/// </summary>
public static class UI2DTools
{
	public enum GUIResolutionScaler
	{
		/// <summary>
		/// The logical resolution is stretched over the whole screen on each axis.
		/// </summary>
		fill
	}

	public const float logicalWidth = 1920.0f;
	public const float logicalHeight = 1080.0f;

	private static Stack<GUIStyle> styles = new Stack<GUIStyle>();

	/// <summary>
	/// The current GUI skin; its label is the style last pushed.
	/// </summary>
	public static GUISkin skin { get { return GUI.skin; } }

	/// <summary>
	/// Sets the GUI matrix so that logical coordinates cover the screen.
	/// </summary>
	public static void ScaleForResolution(GUIResolutionScaler scaler)
	{
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / logicalWidth, Screen.height / logicalHeight, 1.0f));
	}

	public static void ResetInputMatrix()
	{
		GUI.matrix = Matrix4x4.identity;
	}

	/// <summary>
	/// Makes the style the skin's label until PopStyle.
	/// </summary>
	public static void PushStyle(GUIStyle style)
	{
		styles.Push(GUI.skin.label);
		GUI.skin.label = style;
	}

	public static void PopStyle()
	{
		GUI.skin.label = styles.Pop();
	}
}
