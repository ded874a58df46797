/*
 * A prop that can be scared and crushed. Scare crossfades to idleAnim and plays the fear sound.
 * Crush with an Animation crossfades to impactAnim and, after the default clip's length, spawns
 * crushEffect and deactivates the object. Without an Animation, Crush spawns the effect and
 * destroys the object at once. The crush sound plays in both cases.
 */
using UnityEngine;
using System.Collections;

public class Crushable : MonoBehaviour {
	
	public GameObject crushEffect;
	public Renderer mainRenderer;
	
	public AudioAsset defaultSound;
	public AudioAsset fearSound;
	public AudioAsset crushSound;
	
	public AudioPlayer player;
	public Animation animation;
	
	public string idleAnim;
	public string impactAnim;
	
	public void Scare()
	{
		if ( animation )
		{
			animation.CrossFade(idleAnim);
		}
		
		player.PlayAsset(fearSound);
	}
	
	public void Crush()
	{	
		if ( animation )
		{
			animation.CrossFade(impactAnim);
			StartCoroutine("WaitAndHideObject");
		}
		else
		{
			GameObject.Instantiate(crushEffect, transform.position, Quaternion.identity);
			GameObject.Destroy(gameObject);
		}
		
		player.PlayAsset(crushSound);
	}
	
	IEnumerator WaitAndHideObject()
	{
		// The wait uses the Animation's default clip length, which may differ from impactAnim's.
		yield return new WaitForSeconds(animation.clip.length);
		
		GameObject.Instantiate(crushEffect, transform.position, Quaternion.identity);
		
		gameObject.SetActive(false);
	}
}
