using UnityEngine;

public class Floaters : MonoBehaviour
{	
	public GameObject titleFloaterPrefab;
	public GameObject textFloaterPrefab;
	
	/// <summary>
	/// Speed is added to the GUI y each second; GUI y grows downward, so -100 rises 100 pixels per
	/// second.
	/// </summary>
	const float defaultFloaterSpeed = -100; 
	
	
	
	
	
	/// <summary>
	/// The title is white unless colorTitle is set; title and text start at the same point.
	/// </summary>
	public void CreateFloater(string title, string text, Vector3 position, Color color, float speed = defaultFloaterSpeed, float scale = 1.0f, bool colorTitle = false) 
	{
		Create(title, position, colorTitle == true ? color : Color.white, speed, scale, titleFloaterPrefab);
		Create(text, position, color, speed, scale, textFloaterPrefab);
	}
	
	public void CreateFloater(string text, Vector3 position, Color color, float speed = defaultFloaterSpeed, float scale = 1.0f) 
	{
		Create(text, position, color, speed, scale, textFloaterPrefab);
	}
	
	/// <summary>
	/// A floater at a world position, coloured by the score type (Negative red, Normal white,
	/// Positive green), from the title prefab when title is set, else the text prefab.
	/// </summary>
	public void Spawn(Vector3 position, string text, float scale, bool title, ScoreType scoreType)
	{
		Color color = scoreType == ScoreType.Negative ? Color.red : (scoreType == ScoreType.Positive ? Color.green : Color.white);
		Create(text, position, color, defaultFloaterSpeed, scale, title == true ? titleFloaterPrefab : textFloaterPrefab);
	}
	
	/// <summary>
	/// A title floater at this object's place.
	/// </summary>
	public void Spawn(string text)
	{
		Spawn(transform.position, text, 1.0f, true, ScoreType.Normal);
	}
	
	void Create(string text, Vector3 position, Color? color, float speed, float scale, GameObject prefab) {
		// The world position is converted to screen coordinates before the floater is made.
		Create(text, (Vector2)UI3DCoordinates.World3DPositionOnScreen(position), color, speed, scale, prefab);
	}
	
	void Create(string text, Vector2 position, Color? color, float speed, float scale, GameObject prefab)
	{
		// Spawns at this object's transform; the screen position is passed on separately.
		GameObject go = GameObject.Instantiate(prefab, transform.position, transform.rotation);
		
		SimpleFloater floater = go.GetComponent<SimpleFloater>();
		floater.Initialize(text, position, color, speed, scale);
	}
} 
