/*
 * Drives the giant's intro animations. It gives camera shakes for the landing and the scream, a
 * landing that returns to idle, a pumped animation picked at random, and a run that falls back to
 * idle after five seconds. When the spawner already holds a giant at Start, animator is replaced
 * by that giant's child Animation and the clip names are fixed. Each return to idle waits until
 * the clip's normalizedTime reaches 1.
 */
using UnityEngine;
using System.Collections;

public class GiantIntroAnim : MonoBehaviour {
	
	public Animation animator;
	
	public string jumpAnimation;
	public string landAnimation;
	public string idleAnimation;
	public string pumpedAnimation;
	public string pumpedAnimation2;
	public string runningAnimation;
	
	public float chanceForSecondaryIntroAnimation;
	
	CameraShaker cameraShaker;
	
	public void ShakeLand()
	{
		CameraShaker.instance.ShakeOnce(2.0f, 3.0f, 0.1f, 0.1f, true);
	}
	
	public void ShakeScream()
	{
		CameraShaker.instance.ShakeOnce(2.0f, 6.0f, 0.1f, 0.1f, true);
	}
	
	void Start()
	{
		GiantSpawner spawner = GameObject.FindObjectOfType(typeof(GiantSpawner)) as GiantSpawner;
		
		if(spawner != null)
		{
			GameObject g = spawner.instance;
			if(g != null)
			{
				this.animator = g.GetComponentInChildren<Animation>();
				jumpAnimation = "intro_jump";
				landAnimation = "intro_land01";
				idleAnimation = "idle_01";
				pumpedAnimation = "scream_02_remix";
				pumpedAnimation2 = "pumped2";
				runningAnimation = "run";
			}
		}
	}
	
	public void Land()
	{
		// Both intro clips are set to blend.
		animator[landAnimation].blendMode = AnimationBlendMode.Blend;
		animator[jumpAnimation].blendMode = AnimationBlendMode.Blend;
		
		animator.CrossFade(landAnimation);
		// Restarting keeps only one landing watcher running.
		StopCoroutine("LandToIdle");
		StartCoroutine("LandToIdle");
	}
	
	IEnumerator LandToIdle()
	{
		if(animator == null)
		{
			yield break;
		}
		
		while(animator[landAnimation].normalizedTime < 1.0f)
		{
			yield return null;
		}
		
		animator.CrossFade(idleAnimation);
	}
	
	public void PumpItUp()
	{
		animator[pumpedAnimation].blendMode = AnimationBlendMode.Blend;
		// With a chance of 0.3, pumpedAnimation plays on roughly 30% of calls and pumpedAnimation2
		// on the rest.
		if (Random.value < chanceForSecondaryIntroAnimation){
			StartCoroutine("PlayPowerAnim");}
		else{
			StartCoroutine("PowerUp");}
	}
	
	IEnumerator PlayPowerAnim()
	{
		if(animator == null)
		{
			yield break;
		}
		
		// The pumped clip starts half a second after the call.
		yield return new WaitForSeconds(0.5f);
		
		animator.Play(pumpedAnimation);
		
		while(animator[pumpedAnimation].normalizedTime < 1.0f)
		{
			yield return null;
		}
		
		animator.CrossFade(idleAnimation);
	}
	
	IEnumerator PowerUp()
	{
		if(animator == null)
		{
			yield break;
		}
		
		yield return new WaitForSeconds(0.5f);
		
		animator.Play(pumpedAnimation2);
		
		while(animator[pumpedAnimation2].normalizedTime < 1.0f)
		{
			yield return null;
		}
		
		animator.CrossFade(idleAnimation);
	}
	
	public void Run()
	{
		StopCoroutine("RunToIdle");
		StartCoroutine("RunToIdle");
	}
	
	IEnumerator RunToIdle()
	{
		// The run holds for five seconds before the giant crossfades to idle.
		yield return new WaitForSeconds(5);
		animator.CrossFade(idleAnimation);
	}
	
}
