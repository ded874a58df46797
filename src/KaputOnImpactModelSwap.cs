/*
 * Replaces the object with an instance of kaputPrefab that has the same parent, position, rotation
 * and local scale, then deactivates the original. Breaking and being eaten do the same thing. The
 * base class calls both, and _kaput keeps the swap to one instance.
 */
using UnityEngine;

public class KaputOnImpactModelSwap : KaputOnImpact
{
	public GameObject kaputPrefab;
	protected bool _kaput;

	protected override void OnBreak()
	{
		Debug.Log("Building knocked over on: " + this.gameObject.name);
		
		if (_kaput == false) 
		{ 
			GameObject kaput = Instantiate(this.kaputPrefab, this.transform.position, this.transform.rotation, this.transform.parent);
			kaput.transform.localScale = this.transform.localScale;
			this.gameObject.SetActive(false);

			_kaput = true;
		}
	}

	protected override void OnDevoured()
	{
		Debug.Log("Building eaten on: " + this.gameObject.name); 
		
		if (_kaput == false) 
		{ 
			GameObject kaput = Instantiate(this.kaputPrefab, this.transform.position, this.transform.rotation, this.transform.parent);
			kaput.transform.localScale = this.transform.localScale;
			this.gameObject.SetActive(false);

			_kaput = true;
		}
	}
}
