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
}
