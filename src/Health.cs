using UnityEngine;

public class Health : MonoBehaviour
{
	public Transform hitFloaterPos;
	public AnimationProperties properties;
	public Animation animation;

	private Scoring _scoring;
	private PlayHurt _playHurt;
	private GiantMaterialFlasher _matFlash;
	private GiantHealth _giantHealth;

	/// <summary>
	/// Whatever hit this object last.
	/// </summary>
	public GameObject killer { get; private set; }

	private void Start()
	{
		_scoring = GetComponent<Scoring>();
		_playHurt = GetComponentInChildren<PlayHurt>();
		_matFlash = GetComponentInChildren<GiantMaterialFlasher>();
		_giantHealth = GetComponent<GiantHealth>();
	}

	/// <summary>
	/// A hit from source, which becomes the killer; on the giant the damage comes off its health,
	/// elsewhere it is taken as a hit of source's unit type.
	/// </summary>
	public void Damage(int damage, GameObject source)
	{
		killer = source;

		if (_giantHealth)
		{
			_giantHealth.OnHit(damage);
			return;
		}

		UnitDescriptor descriptor = source.GetComponent<UnitDescriptor>();
		GetHit(damage, descriptor ? descriptor.unitType : UnitDescriptor.UnitType.None, true);
	}

	/// <summary>
	/// A blow from the giant itself, which deals no damage of its own but becomes the killer.
	/// </summary>
	public void Damage()
	{
		Damage(0, GiantHealth.instance.gameObject);
	}

	/// <summary>
	/// Each collaborator is optional; scoring, the hurt sound and the flash each run only when
	/// their reference is set.
	/// </summary>
	public void GetHit(float damage, UnitDescriptor.UnitType unitType, bool playHit)
	{
		if (_scoring)
		{
			_scoring.OnTakenDamage(damage, unitType);
		}

		if (playHit && _playHurt)
		{
			_playHurt.Yahling();
		}

		if (_matFlash)
		{
			StartCoroutine(_matFlash.FlashRoutine(6.0f, 4.0f));
		}
	}
}
