/*
 * Fires each balista at the target with the same index, first in order and then in reverse,
 * waiting 0.3 s before and 0.5 s after every shot and playing the club sound with each throw.
 * BeginShow restarts the sequence. The targets array must be at least as long as balistas.
 */
using UnityEngine;
using System.Collections;

public class BodyThrowers : MonoBehaviour {
	
	public AudioPlayer player;
	public AudioAsset clubSound;
	
	public Balista[] balistas;
	public Transform[] targets;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void BeginShow()
	{
		StopCoroutine("BodyThrow");
		StartCoroutine("BodyThrow");
	}
	
	public void EndShow()
	{
		
	}
	
	IEnumerator BodyThrow()
	{
		for(int i = 0; i < balistas.Length; i++)
		{
			yield return new WaitForSeconds(0.3f);
			
			Throw(balistas[i], targets[i].position);
			
			yield return new WaitForSeconds(0.5f);
		}
		
		// The reverse pass starts on the last balista, so that one fires twice in a row, 0.8 s
		// apart.
		for(int i = balistas.Length-1; i >= 0; i--)
		{
			yield return new WaitForSeconds(0.3f);
			
			Throw(balistas[i], targets[i].position);
			
			yield return new WaitForSeconds(0.5f);
		}
	}
	
	
	void Throw(Balista balista, Vector3 at)
	{
		balista.Fire( FiringCalc.VelocityForAccurateLobAngle(balista.firePosition.position, at, 12f, 15f, 20) );
		player.PlayAsset(clubSound);
	}
	
	void OnDestroy()
	{
		StopCoroutine("BodyThrow");
	}
}
