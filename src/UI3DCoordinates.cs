using UnityEngine;

public static class UI3DCoordinates
{
	/// <summary>
	/// Where a world position shows on screen, in GUI coordinates (origin top-left), through the
	/// main camera; z is the distance in front of the camera.
	/// </summary>
	public static Vector3 World3DPositionOnScreen(Vector3 position)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(position);

		return new Vector3(p.x, Screen.height - p.y, p.z);
	}
}
