/*
 * StopAmbience waits 0.1 s, then destroys the first object found with the Ambience tag; calling it
 * again restarts the wait.
 */
using UnityEngine;
using System.Collections;

public class StopAmbienceIntro : MonoBehaviour {
	
	
	
	public StopAmbienceIntro() {}

	public void StopAmbience () {
	StopCoroutine("DestroyAmbience");
		StartCoroutine("DestroyAmbience");
		}
	
	IEnumerator DestroyAmbience() {
		yield return new WaitForSeconds(0.1f);
		GameObject.Destroy(GameObject.FindGameObjectWithTag("Ambience"));
	}
}
