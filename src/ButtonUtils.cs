/*
 * Draws a GUI label faded by alpha and scaled about the rect's top-left corner, then puts
 * GUI.matrix back.
 */
using UnityEngine;

public static class ButtonUtils
{
	public static void Label(Rect rect, string label, GUIStyle style, float scale = 1.0f, float alpha = 1.0f)
	{
		// The alpha is written into the passed style itself, so later draws with that GUIStyle
		// keep it.
		Color c = style.normal.textColor;
		c.a = alpha;
		style.normal.textColor = c;

		Matrix4x4 m = Matrix4x4.identity;
		m.SetTRS(Vector3.zero, Quaternion.identity, new Vector3(scale, scale, 1f));

		Matrix4x4 c1 = Matrix4x4.TRS(-new Vector3(rect.x, rect.y, 0f), Quaternion.identity, Vector3.one);
		Matrix4x4 c2 = Matrix4x4.TRS(new Vector3(rect.x, rect.y, 0f), Quaternion.identity, Vector3.one);

		// GUI.matrix is put back afterwards, so later GUI calls draw unscaled.
		Matrix4x4 old = GUI.matrix;
		// Read right to left: move the corner to the origin, scale, then move it back. With scale
		// 2 on a rect at (10,20), that point stays put and the label doubles in size.
		GUI.matrix = c2 * m * c1;
		GUI.Label(rect, label, style);
		GUI.matrix = old;
	}
}
