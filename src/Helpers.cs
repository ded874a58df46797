using UnityEngine;

public static class Helpers
{
	/// <summary>
	/// The scale a button is not hovered at; it grows to 1 while the mouse is over it.
	/// </summary>
	private const float restScale = 0.9f;

	/// <summary>
	/// 1 while the mouse is over the rect (GUI coordinates), else the rest scale; the screens play
	/// their click sound when it reaches 1.
	/// </summary>
	public static float GetButtonScale(Rect rect)
	{
		Vector2 mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);

		return rect.Contains(mouse) ? 1.0f : restScale;
	}

	/// <summary>
	/// The component of type T on the object of that name, or null when there is no such object.
	/// </summary>
	public static T FindObjectOfType<T>(string name) where T : Component
	{
		GameObject go = GameObject.Find(name);

		return go != null ? go.GetComponent<T>() : null;
	}

	/// <summary>
	/// Makes a copy of the prefab at that Resources path and gives its Interactible.
	/// </summary>
	public static Interactible Instantiate(string path)
	{
		GameObject go = (GameObject)Object.Instantiate(Resources.Load(path));

		return go.GetComponent<Interactible>();
	}
}
