using UnityEngine;

/// <summary>
/// One clip's playback: speed is a multiple of the speed the clip had when the entry was made, so
/// setting it back to 1 restores the clip.
/// </summary>
public class AnimationEntry
{
	public AnimationState state;
	public float baseSpeed;

	public AnimationEntry(AnimationState state)
	{
		this.state = state;
		baseSpeed = state.speed;
	}

	public float speed
	{
		get { return state.speed / baseSpeed; }
		set { state.speed = baseSpeed * value; }
	}
}
