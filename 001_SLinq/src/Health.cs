using UnityEngine;

public class Health : MonoBehaviour
{
	public Transform hitFloaterPos;
	public AnimationProperties properties;
	public Animation animation;

	private Scoring _scoring;
	private PlayHurt _playHurt;
	private GiantMaterialFlasher _matFlash;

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
