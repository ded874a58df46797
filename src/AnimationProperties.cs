using UnityEngine;

/// <summary>
/// The giant's clips, handed out by name as entries whose playback can be changed.
/// </summary>
public class AnimationProperties : MonoBehaviour
{
	public Animation animator;

	public AnimationEntry GetEntry(string clipName)
	{
		return new AnimationEntry(animator[clipName]);
	}
}
