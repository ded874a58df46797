/*
 * Draws a floating text through OnGUI, placed by its GUITexture's pixelInset. Initialize sets the
 * text, colour, speed and scale, then starts two 1.5 s coroutines. One moves the inset by speed
 * per second, and the other fades alpha from 1 to 0.3 and then destroys the object. The vertical
 * position lives in yOffset, which OnGUI reads.
 */
using UnityEngine;
using System.Collections;

public class SimpleFloater : MonoBehaviour {

	const float LIFESPAN = 1.5f;

	Vector2 screenPos
	{
		set
		{
			yOffset = value.y;
			
			// The setter keeps the inset on screen, clamped for a 25 by 10 box.
			GetComponent<GUITexture>().pixelInset = new Rect(Mathf.Clamp(value.x, 0, Screen.width - 25), Mathf.Clamp(yOffset, 0, Screen.height - 10), 25, 10);
		}
	}
	public GUIStyleAsset textStyle;
	
	float yOffset;
	
	float alpha;
	
	GUIStyle style;
	
	string text;
	
	float speed;
	
	float scale;
	
	
	public void Initialize(string text, Vector2 position, Color? color, float speed, float scale)
	{
		screenPos = position;
		this.style = textStyle.Get();
		this.text = text;
		this.speed = speed;
		this.scale = scale;
		
		// A null colour shows as magenta.
		style.normal.textColor = color == null ? Color.magenta : (Color)color;
		
		Vector2 textSize = style.CalcSize(new GUIContent(text));
		
		GetComponent<GUITexture>().pixelInset = new Rect(Mathf.Clamp(position.x, 0, Screen.width - textSize.x), Mathf.Clamp(yOffset, 0, Screen.height - textSize.y), textSize.x, textSize.y);
		StartCoroutine("FloatUpwards");
		StartCoroutine("Vanish");
	}
	
	void OnGUI()
	{
		GUI.depth = (int)transform.position.z;
		
		
		// This style only sizes the text rectangle; the label itself is drawn with style.
		GUIStyle sizeStyle = textStyle.Get(new GUIStyle(gameObject.name));
		sizeStyle.fontSize = (int)(sizeStyle.fontSize * scale);
		
		Vector2 textSize = sizeStyle.CalcSize(new GUIContent(text));
		UI2DTools.PushStyle(sizeStyle);
		Rect textRect = new Rect(Mathf.Clamp(GetComponent<GUITexture>().pixelInset.xMin, 0, Screen.width - textSize.x), Mathf.Clamp(yOffset, 0, Screen.height - textSize.y), textSize.x, textSize.y);
		
		Color orig = GUI.color;
		// The fade goes through the style's text colour, not GUI.color.
		style.normal.textColor = new Color(style.normal.textColor.r, style.normal.textColor.g, style.normal.textColor.b, alpha);
		
		GUI.Label(textRect, text, style);
		GUI.color = orig;
		
		UI2DTools.PopStyle();
	}
	
	IEnumerator FloatUpwards()
	{
		Timer destroy = new Timer(LIFESPAN);
		
		while(destroy.complete == false)
		{
			Rect inset = GetComponent<GUITexture>().pixelInset;
			// At the default speed of -100, the inset's y falls by 150 pixels over the lifespan.
			inset.y += speed*Time.deltaTime;
			
			yOffset = inset.y;
			
			GetComponent<GUITexture>().pixelInset = inset;
			yield return null;
		}
	}
	
	IEnumerator Vanish()
	{
		Timer fade = new Timer(LIFESPAN);
		
		while(fade.complete == false)
		{
			// Halfway through, alpha is 1-0.5×0.7 = 0.65.
			alpha = ( 1f - fade.normalizedValue * 0.7f);
			
			yield return null;
		}
		
		Destroy (gameObject);
	}
}
