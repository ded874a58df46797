/*
 * Holds four animation clip names: a side clip and a front clip for each side.
 */
using UnityEngine;

[System.Serializable]
public class QuadrupleAnimationSet
{
	public string clipRightSide;
	public string clipRightFront;
	public string clipLeftSide;
	public string clipLeftFront;
}
