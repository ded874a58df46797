using UnityEngine;

/// <summary>
/// A unit on the field: events reach it through Do, and when knocked down it dies.
/// </summary>
public class Unit : MonoBehaviour, IKnockedDown
{
	/// <summary>
	/// Damage goes on to this object's Health, with the dealer as the source.
	/// </summary>
	public void Do(DamageEvent damageEvent, Damage damage)
	{
		switch (damageEvent)
		{
			case DamageEvent.DAMAGE:
				GetComponent<Health>().Damage(damage.amount, damage.source);
				break;
		}
	}

	/// <summary>
	/// Counted as destroyed for its unit type, then removed.
	/// </summary>
	public void Die()
	{
		UnitDescriptor descriptor = GetComponent<UnitDescriptor>();
		if (descriptor != null)
			GameStats.RegisterDeath(descriptor.unitType);

		Destroy(gameObject);
	}
}
