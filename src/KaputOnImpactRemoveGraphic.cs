/*
 * Deactivates the object, and peasantCapsule when it is set, on break or when eaten. _kaput keeps
 * the deactivation to a single pass even though the base class runs both calls.
 */
using UnityEngine;

public class KaputOnImpactRemoveGraphic : KaputOnImpact
{
	protected bool _kaput;

	public GameObject peasantCapsule;

	protected override void OnBreak()
	{
		Debug.Log("Building knocked over on: " + this.gameObject.name);

		if(peasantCapsule)
			peasantCapsule.SetActive(false);

		if (_kaput == false) 
		{
			this.gameObject.SetActive(false);
			_kaput = true;
		}
	}

	protected override void OnDevoured()
	{
		Debug.Log("Building eaten on: " + this.gameObject.name);

		if(peasantCapsule)
			peasantCapsule.SetActive(false);

		if (_kaput == false) 
		{
			this.gameObject.SetActive(false);
			_kaput = true;
		}
	}
}
