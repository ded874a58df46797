/*
 * Draws in the scene view a half-transparent yellow line eight units long, centred on the object
 * along its right axis.
 */
using UnityEngine;

public class GiantWeaponInfo : MonoBehaviour
{
	private Transform _trans;
	public float arcAngle;
	public float range;

	private void OnDrawGizmos()
	{
		if (!_trans) { _trans = transform; }

		Gizmos.color = new Color(1.0f, 1.0f, 0.0f, 0.5f);
		Gizmos.DrawLine(_trans.position - _trans.right * 4.0f, _trans.position + _trans.right * 4.0f);
	}
}
