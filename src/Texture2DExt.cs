using UnityEngine;

public static class Texture2DExt
{
	/// <summary>
	/// The alpha of the texture's pixel at x, y.
	/// </summary>
	public static float GetAlphaOfPixel(this Texture2D texture, int x, int y)
	{
		return texture.GetPixel(x, y).a;
	}
}
