using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class InterfaceScreen : MonoBehaviour
{
	public Screens screen;
	public ScreenTransition transition;
	protected Dictionary<string, float> animProgress = new Dictionary<string, float>();

	public abstract float deactivateDelay { get; }

	public virtual void Activate() { }
	public virtual void Deactivate() { }
	protected virtual void Animate(bool visible) { }
	public virtual void OnNoLongerVisible() { }
	public abstract void Draw();

	/// <summary>
	/// Writes eased values into animProgress[id]. The named fields such as buttonAlpha are not
	/// updated by this.
	/// </summary>
	protected IEnumerator Animator(string id, float from, float to, float duration, Action onStart = null, 
		Action onEnd = null, float waitTime = 0f)
	{
		// waitTime is scaled time, so a paused game stalls the animation.
		yield return new WaitForSeconds(waitTime);

		if (onStart != null) { onStart(); }

		Timer time = new Timer(duration);

		while (time.normalized < 1f) 
		{
			animProgress[id] = Mathf.SmoothStep(from, to, time.normalized);
			yield return null;
		}

		if (onEnd != null) { onEnd(); }
	}
}
