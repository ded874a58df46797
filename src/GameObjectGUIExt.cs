using UnityEngine;

public static class GameObjectGUIExt
{
	/// <summary>
	/// The screen box (pixels, origin bottom-left) the mesh covers when placed at the named object,
	/// seen through the camera. An empty rect when there is no such object.
	/// </summary>
	public static Rect GetGameObjectGUIBox(string name, Camera camera, Mesh mesh)
	{
		GameObject go = GameObject.Find(name);

		if (go == null) { return new Rect(); }

		Bounds b = mesh.bounds;
		Vector2 min = new Vector2(float.MaxValue, float.MaxValue);
		Vector2 max = new Vector2(float.MinValue, float.MinValue);

		for (int i = 0; i < 8; ++i)
		{
			Vector3 corner = new Vector3(
				(i & 1) == 0 ? b.min.x : b.max.x,
				(i & 2) == 0 ? b.min.y : b.max.y,
				(i & 4) == 0 ? b.min.z : b.max.z);
			Vector3 p = camera.WorldToScreenPoint(go.transform.TransformPoint(corner));

			min = new Vector2(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y));
			max = new Vector2(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y));
		}

		return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
	}
}
