/// <summary>
/// The events a Unit reacts to through Do.
/// </summary>
public enum DamageEvent
{
	DAMAGE
}
