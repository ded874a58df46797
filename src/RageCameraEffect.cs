/*
 * Fades camera overlay planes in and out through their material's _Alpha. Keys 2 and 1 fade the
 * multiply and additive planes in or out by hand. When the giant's rage reaches level 3, the rage
 * plane is shown and pulses while the other two fade in; they fade out again when rage drops. The
 * fading flag blocks a new fade until a fade coroutine ends, and rageFXOn records whether the last
 * fade to finish went in or out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RageCameraEffect : MonoBehaviour
{
	public Animation anim;
	public Renderer additivePLane;
	public Renderer multiplyPlane;
	public Renderer ragePlane;
	private float additiveAlpha;
	private float multiplyAlpha;
	private Material mat;
	public float fadeInTime;
	public float fadeOutTime;
	private Rage rage;
	private bool rageFXOn = false;
	private bool fading = false;

    void Start()
    {
        Messenger<GameObject>.AddListener("OnGiantSpawned", OnGiantSpawned);
    }

    void OnGiantSpawned(GameObject giant)
    {
        rage = giant.GetComponent<Rage>();
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Alpha2) && !fading)
        {
        	fading = true;
        	StartCoroutine(FadeIn(multiplyPlane, 1f));
        	StartCoroutine(FadeIn(additivePLane, 1f));
        }
        
        if(Input.GetKeyDown(KeyCode.Alpha1) && !fading)
        {
        	fading = true;
        	StartCoroutine(FadeOut(multiplyPlane, 1f));
        	StartCoroutine(FadeOut(additivePLane, 1f));
        }

        if(rage == null)
        	return;
        
        // Level 3 and above keeps the effect on; a lower level falls through to turn it off.
        if(rage.currentLevel >= 3)
        {
        	if(!rageFXOn && !fading)
        	{
        		fading = true;
        		ragePlane.gameObject.SetActive(true);
        		StartCoroutine(ToggleRageMaterial(ragePlane, true));
        		StartCoroutine(FadeIn(multiplyPlane, 1f));
        		StartCoroutine(FadeIn(additivePLane, 1f));
        	}
        	return;
        }

        if(rageFXOn && !fading)
        {
        	fading = true;
        	StartCoroutine(FadeOut(multiplyPlane, 1f));
        	StartCoroutine(FadeOut(additivePLane, 1f));
       		StartCoroutine(ToggleRageMaterial(ragePlane, false));
        }
    }

    IEnumerator ToggleRageMaterial(Renderer ren, bool toggle)
    {
    	// The pulse lasts until fadeInTime has passed on the way in, or fadeOutTime on the way
    	// out. The time is checked only after each inner loop finishes.
    	var waitTime = toggle ? Time.time + fadeInTime : Time.time + fadeOutTime;

    	float pulseTime = 2f;
    	Timer timer = new Timer(pulseTime / 2);

    	if(toggle)
    	{
	    	// Each pass lerps _Alpha from 1 down to 0.8 and back, using the timer value as the
	    	// lerp factor.
	    	while(Time.time < waitTime)
	    	{
	    		timer.Reset();
		    	while(!timer.Expired)
		    	{
		    		ren.material.SetFloat("_Alpha", Mathf.Lerp(1f, 0.8f, timer.Value));
		    		yield return null;
		    	}
	    		timer.Reset();
		    	while(!timer.Expired)
		    	{
		    		ren.material.SetFloat("_Alpha", Mathf.Lerp(0.8f, 1f, timer.Value));
		    		yield return null;
		    	}
	    	}

	    	ren.material.SetFloat("_Alpha", 1f);

	    	yield return null;
	    	yield break;
    	}

		while(Time.time < waitTime)
    	{
    		timer.Reset();
    		Timer _t = new Timer(fadeOutTime / 2);
    		float value = ren.material.GetFloat("_Alpha");
    		while(!timer.Expired)
    		{
    			ren.material.SetFloat("_Alpha", Mathf.Lerp(value, 0.5f * value, _t.Value) );
    			yield return null;
    		}
    		yield return null;
    	}

		ren.material.SetFloat("_Alpha", 0.0f);

	   	ren.gameObject.SetActive(false);
    }


    IEnumerator FadeIn(Renderer ren, float fadeTime)
    {
    	float targetA = 1f;
    	Timer timer = new Timer(fadeTime);

    	while(!timer.Expired)
    	{
    		ren.material.SetFloat("_Alpha", Mathf.Lerp(0, targetA, timer.Value));
    		yield return null;
    	}

    	// Both plane fades set these flags, so the first fade to finish clears fading.
    	fading = false;
    	rageFXOn = true;
    }

    IEnumerator FadeOut(Renderer ren, float fadeTime)
    {
    	float targetA = 0f;
    	Timer timer = new Timer(fadeTime);

    	while(!timer.Expired)
    	{
    		// Lerping from the alpha just read each frame makes the fade ease out rather than run
    		// at a steady rate.
    		ren.material.SetFloat("_Alpha", Mathf.Lerp(ren.material.GetFloat("_Alpha"), targetA, timer.Value));
    		yield return null;
    	}

    	fading = false;
    	rageFXOn = false;
    }
}
