/*
 * Base for objects knocked out when a collider carrying HitInfo enters their trigger, or when
 * OnEaten is called. Either path runs the subclass's OnBreak, then OnDevoured, then disables this
 * component. OnWasEaten is a narrower path for subclasses: it skips kicked objects and only
 * disables the component for a boss.
 */
using UnityEngine;

public abstract class KaputOnImpact : MonoBehaviour
{
	bool wasKick = false;

	public void OnTriggerEnter(Collider other)
	{
		HitInfo hit = other.GetComponent<HitInfo>();

		if(hit)
		{
			OnKilled(hit);
		}
	}

	/// <summary>
	/// A collision passed on from another object counts as one on this object.
	/// </summary>
	public void OnRigidBodyEnter(Collider other)
	{
		OnTriggerEnter(other);
	}

	protected void OnKilled(HitInfo info)
	{
		// The kick flag is kept so that a later OnWasEaten does nothing for an object knocked over
		// by a kick.
		wasKick = info.fromBossKick;

		TriggerEvents();
	}

	public void OnEaten()
	{
		TriggerEvents();
	}

	/// <summary>
	/// A boss eater only disables this component. Any other eater runs OnDevoured alone, without
	/// OnBreak.
	/// </summary>
	protected void OnWasEaten(HitInfo info)
	{
		if(wasKick) return;

		if(info.isBoss)
		{
			this.enabled = false;
			return;
		}

		OnDevoured();
	}

	private void TriggerEvents()
	{
		OnBreak();
		OnDevoured();
		this.enabled = false; 
	}

	protected abstract void OnBreak();
	protected abstract void OnDevoured();
}
