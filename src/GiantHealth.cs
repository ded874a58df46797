using System;
using UnityEngine;

/// <summary>
/// The giant's health: each hit takes its damage off, with the flash, hurt sound and score loss of
/// the giant's Health, and the hit that empties it raises onDied and ends the game.
/// </summary>
public class GiantHealth : MonoBehaviour
{
	/// <summary>
	/// The last giant to wake.
	/// </summary>
	public static GiantHealth instance { get; private set; }

	public int maxHealth = 100;
	public int health { get; private set; }

	public event Action<HitInfo> onDied = delegate { };

	private Health _health;

	private void Awake()
	{
		instance = this;
		health = maxHealth;
	}

	private void Start()
	{
		_health = GetComponent<Health>();
	}

	/// <summary>
	/// A dead giant takes no more hits, so onDied is raised once.
	/// </summary>
	public void OnHit(int damage)
	{
		if (health <= 0)
			return;

		health = Mathf.Max(health - damage, 0);

		if (_health)
		{
			_health.GetHit(damage, UnitDescriptor.UnitType.None, true);
		}

		if (health == 0)
		{
			onDied(new HitInfo(UnitDescriptor.UnitType.None, true, false, false, transform.position));
			GameState.GameOver = true;
		}
	}
}
