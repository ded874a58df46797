/*
 * After two seconds, snaps the giant 10 degrees further on X and eases it back to its starting
 * angles over one second.
 */
using UnityEngine;
using System.Collections;

public class IntroGiantMove : MonoBehaviour {
	public Transform giant;
	 
	public void Run(){
		StopCoroutine("LeanForwards");
		StartCoroutine("LeanForwards");
	}
	IEnumerator LeanForwards()
	{
		yield return new WaitForSeconds(2f);
		Vector3 startAngle = giant.eulerAngles;
		Vector3 relativeAngle = startAngle + new Vector3(10,0,0);
		
		float duration = 1.0f;
		Timer timer = new Timer(duration);
		while(timer.complete == false)
		{
			giant.eulerAngles = Vector3.Lerp(relativeAngle,startAngle,timer.normalizedValue);
			yield return null;
		}
		// Sets the exact start angles at the end.
		giant.eulerAngles = startAngle;
	}
}
