/*
 * Draws the giant's rage meter: a border, a portrait, a fire fill whose width is rage divided by
 * max, and a red glow. Start handles a giant that has already spawned and also subscribes to later
 * spawns. Eating shows the bar and builds glow for 5 s. Activation shows it for 2 s. Deactivation
 * shows it for 2 s and builds glow for 1.25 s. Update decays the glow and refreshes the fill every
 * frame.
 */
using UnityEngine;
using System.Collections;

public class RageBar : MonoBehaviour {
	
	public Texture2D border;
	
	public Texture2D portrait;
	public Texture2D glowTex;
	public Material fireMaterial;
	
	public Material background;
	
	public GiantSpawner spawner;
	
	float progress;
	float _alpha;
	
	Rage rage;
	
	float glow;
	
	Camera camera;
	
	public float alpha
	{
		set
		{
			_alpha = value;
		}
	}
	
	void Start()
	{		
		if(spawner.instance != null)
		{
			OnGiantSpawned(spawner.instance);
		}
		
		spawner.onSpawned += OnGiantSpawned;
	}
	
	void OnGiantSpawned(GameObject instance)
	{
		rage = instance.GetComponent(typeof(Rage)) as Rage;
		alpha = 0;
		StopCoroutine("StopShow");
		rage.onEaten += OnEaten;
		rage.onActivated += OnActivated;
		rage.onDeactivated += OnDeactivated;
		
		if(rage != null) {
			StartCoroutine("CreateFireMesh");
		}
	}
	
	void OnEaten()
	{
		ShowProgress(5.0f);
	}
	
	void OnActivated()
	{
		alpha = 1f;
		StopCoroutine("StopShow");
		StartCoroutine("StopShow");
	}
	
	void OnDeactivated()
	{
		alpha = 1f;
		StopCoroutine("StopShow");
		StartCoroutine("StopShow");
		ShowProgress(1.25f);
	}
	
	void ShowProgress(float time)
	{
		alpha = 1;
		
		StopCoroutine("StopShow");
		StopCoroutine("FadeGlow");
		StartCoroutine("FadeGlow", time);
	}
	
	IEnumerator StopShow()
	{
		yield return new WaitForSeconds(2.0f);
		alpha = 0;
	}
	
	void Update()
	{
		// The glow decays toward zero at a rate of 2 per second.
		glow = Mathf.Lerp(glow,0,Time.deltaTime*2.0f);
		
		if(rage != null) {
			UpdateProgress();
		}
	}
	
	void UpdateProgress () {	
		// A rage of 30 out of 120 fills a quarter of the meter.
		progress = rage.rage/rage.max;
	}
	
	IEnumerator CreateFireMesh()
	{
		while(Camera.main == null)
		{
			yield return null;
		}
	}
	
	IEnumerator ScrollFire() {
		while (true) {
			fireMaterial.mainTextureOffset = new Vector2(Random.value * 0.6f + 0.2f, 0);
			yield return 0;
		}
	}
	
	void OnGUI() {
		
		Rect borderRect = new Rect(Screen.width*0.01f, Screen.height*0.16f, 128*Screen.width/1920, 32*Screen.width/1920);
		
		Rect portraitRect = new Rect(-((portrait.width-borderRect.width+5)*(Screen.width/1920f)), -((portrait.height-borderRect.height-32)* (Screen.width/1920f))/2, portrait.width* (Screen.width/1920f), portrait.height* (Screen.width/1920f));
		
		Rect meterRect = new Rect(Screen.width*0.01f + 15, Screen.height*0.16f + 3, 101*(Screen.width/1920f), 26*(Screen.width/1920f));
		
		// The meter is inset by one pixel; at 1920 wide with progress 0.5, the fill is (101-2)×0.5
		// = 49.5.
		meterRect = 
				new Rect(meterRect.x + 1, meterRect.y + 1, (meterRect.width - 2) *progress, meterRect.height - 2);
		
		Rect glowRect = meterRect;
		
		// The glow reaches 25% past the fill's left edge and 15% above it, and is 1.5 times as
		// wide and 1.3 times as tall.
		glowRect.x -= glowRect.width * 0.25f;
		glowRect.y -= glowRect.height * 0.15f;
		
		glowRect.width *= 1.5f;
		glowRect.height *= 1.3f;
		
		GUI.color = new Color(1, 1, 1, _alpha);
		
		GUI.depth = 8;
		GUI.Label(meterRect, background.mainTexture);
		
		GUI.depth = 7;
		GUI.Label(portraitRect, portrait);
		GUI.DrawTexture(borderRect, border);
		
		
		
		// Glow is drawn only once the fill passes 5%.
		if(progress > 0.05f) {
		
		GUI.depth = 4;

			GUI.color = new Color(0.7f,0f,0f,glow*0.5f) ;
			GUI.Label(glowRect, glowTex);
			GUI.color = new Color(1, 1, 1, _alpha);
		}
		
		GUI.color = new Color(1,1,1,_alpha);
		GUI.depth = 3;
		GUI.DrawTexture(meterRect, fireMaterial.mainTexture);
	}
	
	
	IEnumerator FadeGlow(float time) {
		float startTime = Time.time;
		// Adds the frame time to glow each frame for time seconds, working against the decay in
		// Update.
		while (Time.time <= time + startTime) {
			glow = glow + Time.deltaTime;
			yield return null;
		}
	}
}
