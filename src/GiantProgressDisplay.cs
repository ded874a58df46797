/*
 * Draws a top-centre progress bar with a castle icon and a pointer placed by the giant's
 * normalizedProgress. Awake subscribes to the spawner and also handles a giant that has already
 * spawned. OnSpawned caches the GiantFollowCurve and unsubscribes.
 */
using UnityEngine;

public class GiantProgressDisplay : MonoBehaviour {
	
	public Material progressBarMat;
	
	public GiantSpawner spawner;
	
	public Texture2D castle;
	
	public Texture2D pointer;
	
	float _progress;
	
	public float progress
	{
		get { return _progress; }
		private set {}
	}
	
	GiantFollowCurve gfc;
	
	void Awake()
	{
		spawner.onSpawned += OnSpawned;
		if(spawner.instance != null)
		{
			OnSpawned(spawner.instance);
		}
	}
	
	void OnSpawned(GameObject go)
	{
		gfc = go.GetComponent(typeof(GiantFollowCurve)) as GiantFollowCurve;
		spawner.onSpawned -= OnSpawned;
	}
	
	void Update()
	{
		if(gfc != null)
		{
			_progress = gfc.normalizedProgress;
		}
		else
		{
			// With no giant, the pointer sits at the start.
			_progress = 0;
		}
	}
	
	void OnGUI()
	{
		GUI.depth = 5;
		
		float padding = Screen.width * 0.05f;
				
		float width = Screen.width * 0.3f;
        float height = Screen.height * 0.0375f;
		
		float x = Screen.width * 0.5f;
		float y = height * 0.75f;
		
		Rect bar = new Rect(x-width*0.5f, y-height*0.5f, width, height);
		Rect castleRect = new Rect(x-width*0.5f-padding, y-height*0.75f, height*1.5f, height*1.5f);
		Rect pointerRect = new Rect(x+width*0.5f, y, height*2, height);
		
		// Progress is shifted back by 1.25 times the bar's screen fraction (0.3 × 1.25 = 0.375)
		// and clamped. The pointer stays at the bar start until 0.375, and progress 0.875 puts it
		// halfway.
		pointerRect.x = Mathf.Lerp(bar.x,bar.xMax,Mathf.Clamp01(_progress-(width/Screen.width)*1.25f));
		
		GUI.color = Color.white;
		GUI.DrawTexture(bar, progressBarMat.mainTexture);
		GUI.DrawTexture(pointerRect, pointer);
		GUI.DrawTexture(castleRect, castle);
	}
	
	void OnDestroy()
	{
		spawner.onSpawned -= OnSpawned;
	}
}
