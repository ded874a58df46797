using UnityEngine;

/// <summary>
/// Three clip names for attacks to the right, left and front.
/// </summary>
[System.Serializable]
public class TripartiteAttackClipSet
{
	public string clipRight;
	public string clipLeft;
	public string clipFront;

	/// <summary>
	/// Blends the front clip with the side clip the angle turns to (positive is left, negative
	/// right). The side's weight eases toward |angle| / 90 and is carried between calls in weight.
	/// </summary>
	public void GetAnimationStateCurveWeight(Animation animator, float angle, bool squatting, ref float weight)
	{
		weight = Mathf.Lerp(weight, Mathf.Clamp01(Mathf.Abs(angle) / 90f), Time.deltaTime * 5f);

		animator.Blend(clipFront, 1f - weight);
		animator.Blend(angle > 0 ? clipLeft : clipRight, weight);
		animator.Blend(angle > 0 ? clipRight : clipLeft, 0f);
	}
}
