using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// While armed, attacks toward the clicked direction with the weapon in hand: the direction's clip
/// plays and the sweep box turns on. A hit stops the swing for hitDelay, and a knock back staggers
/// the giant so that it cannot attack for knockBackTime.
/// </summary>
public class GiantCombat : MonoBehaviour
{
	public enum WeaponMode
	{
		HAND,
		CLUB,
		FIRE
	}

	public PlayerInput playerInput;
	public Animation animator;
	public GiantSweepCollider sweepCollider;
	/// <summary>
	/// One clip set per WeaponMode, in the enum's order.
	/// </summary>
	public TripartiteAttackClipSet[] attackClips;
	public string knockBackClip = "knockback";
	public float reach = 5f;
	public float hitDelay = 0.1f;
	public float knockBackTime = 1f;

	public bool arming = true;
	/// <summary>
	/// Clicks within this many degrees of the front strike straight ahead.
	/// </summary>
	public float putHandUpThreshold;

	public WeaponMode weaponMode { get; private set; }

	public event Action<WeaponMode> pickedup = delegate { };

	private Transform _trans;
	private string currentClip;
	private float attackTimeLeft;
	private float hitDelayLeft;
	private bool knockedBack;

	private void Awake()
	{
		_trans = transform;
	}

	private void Update()
	{
		if (hitDelayLeft > 0)
		{
			hitDelayLeft -= Time.deltaTime;
			if (hitDelayLeft > 0)
				return;

			animator[currentClip].speed = 1f;
		}

		if (attackTimeLeft > 0)
		{
			attackTimeLeft -= Time.deltaTime;
			return;
		}

		if (arming && !knockedBack && playerInput.mouseDown)
		{
			Attack(Mathf.Abs(playerInput.clickedAngle) <= putHandUpThreshold ? AttackDirection.Front : playerInput.clickedDirection);
		}
	}

	/// <summary>
	/// Plays the current weapon's clip for the direction (back attacks swing to the front) and
	/// sweeps reach units that way: the sweep box is set halfway along, facing out. The next attack
	/// waits for the clip to end.
	/// </summary>
	public void Attack(AttackDirection direction)
	{
		TripartiteAttackClipSet clips = attackClips[(int)weaponMode];

		if (direction == AttackDirection.Left)
			currentClip = clips.clipLeft;
		else if (direction == AttackDirection.Right)
			currentClip = clips.clipRight;
		else
			currentClip = clips.clipFront;

		animator.CrossFade(currentClip);
		attackTimeLeft = animator[currentClip].length;

		Vector3 dir = _trans.TransformDirection(direction.dir);
		GiantCombatArc.GiantSweepRange range = new GiantCombatArc.GiantSweepRange(_trans.position, _trans.position + dir * reach, reach);

		sweepCollider.transform.position = (range.start + range.end) * 0.5f;
		sweepCollider.transform.rotation = Quaternion.LookRotation(dir);
		sweepCollider.StartSweep(range);
	}

	/// <summary>
	/// The weapon picked up replaces the one in hand.
	/// </summary>
	public void PickUp(WeaponMode weapon)
	{
		weaponMode = weapon;
		pickedup(weapon);
	}

	/// <summary>
	/// The giant staggers: the knock back clip plays, it stands still and does not attack, then walks
	/// on.
	/// </summary>
	public void KnockBack()
	{
		StopCoroutine("KnockBackRoutine");
		StartCoroutine("KnockBackRoutine");
	}

	private IEnumerator KnockBackRoutine()
	{
		GiantSpeedProperties speedProperties = GetComponent<GiantSpeedProperties>();

		knockedBack = true;
		animator.CrossFade(knockBackClip);
		speedProperties.Stop(0f);

		yield return new WaitForSeconds(knockBackTime);

		speedProperties.Walk();
		knockedBack = false;
	}

	/// <summary>
	/// A landed hit holds the swing still for hitDelay seconds; the attack lasts that much longer.
	/// </summary>
	public void OnApplyHitDelay()
	{
		if (currentClip == null)
			return;

		animator[currentClip].speed = 0f;
		hitDelayLeft = hitDelay;
	}
}
