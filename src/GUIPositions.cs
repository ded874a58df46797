using System;
using UnityEngine;

/// <summary>
/// Places and draws the screens' GUI. Rows are given in a reference layout 1920 pixels high cut
/// into 64 rows of 30 pixels, and scaled to the screen's height; rects are screen pixels. The first
/// number of Draw and LabelButton is the GUI depth (higher is further back).
/// </summary>
public static class GUIPositions
{
	private const float referenceHeight = 1920.0f;
	private const float rowHeight = 30.0f;
	private const int starCount = 4;

	/// <summary>
	/// A texture from the Resources folder, loaded when first used.
	/// </summary>
	public class ResourceTexture
	{
		private string path;
		private Texture2D texture;

		public ResourceTexture(string path) { this.path = path; }

		public Texture2D Texture
		{
			get
			{
				if (texture == null) { texture = Resources.Load<Texture2D>(path); }
				return texture;
			}
		}
	}

	public static readonly ResourceTexture goodTex = new ResourceTexture("GUI/good");
	public static readonly ResourceTexture badTex = new ResourceTexture("GUI/bad");
	public static readonly ResourceTexture diveTex = new ResourceTexture("GUI/dive");
	public static readonly ResourceTexture footprintTex = new ResourceTexture("GUI/footprint");
	public static readonly ResourceTexture gotFpPointsTex = new ResourceTexture("GUI/gotFpPoints");
	public static readonly ResourceTexture gotFootprintsTex = new ResourceTexture("GUI/gotFootprints");
	public static readonly ResourceTexture starTex = new ResourceTexture("GUI/star");
	public static readonly ResourceTexture starHighlightedTex = new ResourceTexture("GUI/starHighlighted");
	public static readonly ResourceTexture emptyStarTex = new ResourceTexture("GUI/emptyStar");

	/// <summary>
	/// The screen y of a row of the reference layout; rows may be fractional.
	/// </summary>
	public static float Pos(float row)
	{
		return row * rowHeight * Screen.height / referenceHeight;
	}

	/// <summary>
	/// Draws the texture in rect at the given alpha. Stretched, it fills the rect; otherwise it
	/// keeps the aspect of width by height inside the rect.
	/// </summary>
	public static void Draw(int depth, Texture texture, float width, float height, Rect rect, float alpha, bool stretch = true)
	{
		GUI.depth = depth;

		Color c = GUI.color;
		GUI.color = new Color(c.r, c.g, c.b, alpha);
		GUI.DrawTexture(rect, texture, stretch ? ScaleMode.StretchToFill : ScaleMode.ScaleToFit, true, width / height);
		GUI.color = c;
	}

	/// <summary>
	/// Draws text with the style at the given alpha. A rect of zero size takes the text's size;
	/// centred, the text is centred on the rect's centre. grow enlarges it around its centre by that
	/// share, and a margin keeps it that far from both sides of the screen.
	/// </summary>
	public static void Label(Rect rect, string text, GUIStyle style, bool centered = false, float alpha = 1.0f, float grow = 0.0f, float margin = 0.0f)
	{
		Vector2 size = style.CalcSize(new GUIContent(text));
		Vector2 center = rect.center;

		if (rect.width == 0.0f && rect.height == 0.0f)
		{
			rect.width = size.x;
			rect.height = size.y;
		}

		if (centered)
		{
			rect.x = center.x - rect.width * 0.5f;
			rect.y = center.y - rect.height * 0.5f;
		}

		if (margin > 0.0f) { rect.x = Mathf.Clamp(rect.x, margin, Mathf.Max(margin, Screen.width - margin - rect.width)); }

		Matrix4x4 m = GUI.matrix;
		Color c = GUI.color;

		GUIUtility.ScaleAroundPivot(new Vector2(1.0f + grow, 1.0f + grow), rect.center);
		GUI.color = new Color(c.r, c.g, c.b, alpha);
		GUI.Label(rect, text, style);

		GUI.color = c;
		GUI.matrix = m;
	}

	/// <summary>
	/// A button showing text, scaled around its centre; a rect of zero size takes the text's size
	/// from its top-left corner. onClick runs when it is clicked.
	/// </summary>
	public static void LabelButton(int depth, Rect rect, float alpha, string text, GUIStyle style, Action onClick, float scale = 1.0f)
	{
		GUI.depth = depth;

		if (rect.width == 0.0f && rect.height == 0.0f)
		{
			Vector2 size = style.CalcSize(new GUIContent(text));
			rect.width = size.x;
			rect.height = size.y;
		}

		Matrix4x4 m = GUI.matrix;
		Color c = GUI.color;

		GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), rect.center);
		GUI.color = new Color(c.r, c.g, c.b, alpha);
		bool clicked = GUI.Button(rect, text, style);

		GUI.color = c;
		GUI.matrix = m;

		if (clicked) { onClick(); }
	}

	/// <summary>
	/// An image button at x, y of width by height; onClick runs when it is clicked.
	/// </summary>
	public static void Button(float x, float y, float width, float height, Texture texture, Action onClick)
	{
		if (GUI.Button(new Rect(x, y, width, height), texture)) { onClick(); }
	}

	/// <summary>
	/// A row of stars across rect, one for each achievement of a result: the first stars are full,
	/// the rest empty, and those before the clicked one are highlighted.
	/// </summary>
	public static void DrawStarsArray(int stars, float width, float height, Rect rect, int clicked, float alpha)
	{
		float starWidth = rect.width / starCount;

		for (int i = 0; i < starCount; ++i)
		{
			Texture star = i >= stars ? emptyStarTex.Texture : (i < clicked ? starHighlightedTex.Texture : starTex.Texture);
			Rect starRect = new Rect(rect.x + i * starWidth, rect.y, starWidth, rect.height);

			Draw(Alignment.Center, star, width / starCount, height, starRect, alpha, false);
		}
	}
}
