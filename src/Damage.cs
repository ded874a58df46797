using UnityEngine;

/// <summary>
/// An amount of damage and the object that dealt it.
/// </summary>
public class Damage
{
	public GameObject source;
	public int amount;

	public Damage(GameObject source, int amount)
	{
		this.source = source;
		this.amount = amount;
	}
}
