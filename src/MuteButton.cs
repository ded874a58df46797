/*
 * An on-screen toggle for PersistentLevelSettings.muted, drawn as a button with a speaker icon on
 * top and sized from a 1920-pixel-wide layout. A click pops the speaker to 1.4 scale, and Update
 * eases it back toward 1.
 */
using UnityEngine;

public class MuteButton : MonoBehaviour {
	
	public Texture2D onTexture;
	public Texture2D offTexture;
	
	public AudioAsset clickSound;
	
	bool active = false;
	
	float buttonScale;
	
	void Update()
	{
		buttonScale = Mathf.Lerp(buttonScale, 1f, Time.deltaTime*3f);
	}
	
	void OnGUI() 
	{
		// Integer division applies here: at a width of 1280, the width is 128×1280/1920 = 85.
		Rect buttonRect = new Rect(Screen.width*0.01f, Screen.height*0.04f, 128*Screen.width/1920, 32*Screen.width/1920);
		
		bool buttonPress = GUI.Button(buttonRect, active == true ? onTexture : offTexture);
		
		Rect speakerRect = new Rect(buttonRect.x+16*(Screen.width/1920f), buttonRect.y, 32*(Screen.width/1920f), 32*(Screen.width/1920f));
		
		GUIUtility.ScaleAroundPivot(new Vector2(buttonScale, buttonScale), speakerRect.center);
		
		bool speakerPress = GUI.Button(speakerRect, active == true ? offTexture : onTexture);
		
		
		if(buttonPress == true || speakerPress == true)
		{
			buttonScale = 1.4f;
			
			if(PersistentLevelSettings.muted == true)
			{
				PersistentLevelSettings.muted = false;
			}
			else
			{
				PersistentLevelSettings.muted = true;
			}
			
			if(clickSound != null)
			{
				AudioSource.PlayClipAtPoint(clickSound.clip, Vector3.zero, clickSound.volume);
			}
		}
		// Read back every frame, so the textures follow the setting even when it changes
		// elsewhere.
		active = PersistentLevelSettings.muted;
	}
}
