/*
 * Base for UI screens that ScreenManager activates, draws each GUI frame and deactivates.
 * Subclasses override the hooks they need and must supply Draw. Animator is a coroutine that eases
 * a named value between two numbers over a duration. It stores the value in animProgress and,
 * through reflection, in any same-named field or property. A screen can therefore animate its
 * alpha fields just by naming them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public abstract class InterfaceScreen : MonoBehaviour
{
	public Screens screen;
	public ScreenTransition transition;
	protected Dictionary<string, float> animProgress = new Dictionary<string, float>();

	/// <summary>
	/// This reads the transition settings, so transition must be assigned before the property is
	/// used.
	/// </summary>
	public float deactivateDelay { get { return transition.onDeactivate; } }

	public virtual void Activate() { }
	public virtual void Deactivate() { }
	protected virtual void Animate(bool visible) { }
	public virtual void OnNoLongerVisible() { }
	public abstract void Draw();

	/// <summary>
	/// Writes eased values into animProgress[id], and into the screen's float field or property of
	/// that name (such as buttonAlpha) where there is one; it ends at the to value.
	/// </summary>
	protected IEnumerator Animator(string id, float from, float to, float duration, Action onStart = null, 
		Action onEnd = null, float waitTime = 0f)
	{
		yield return new WaitForSeconds(waitTime);

		if (onStart != null) { onStart(); }

		Timer time = new Timer(duration);

		// Both lookups are done once per run. If the name matches neither, only animProgress is
		// written. A matching member must accept a float, since a boxed float is assigned.
		FieldInfo field = GetType().GetField(id, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		PropertyInfo property = GetType().GetProperty(id, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

		while (time.normalized < 1f) 
		{
			// SmoothStep eases in and out. For 0 to 1, halfway through gives 0.5, and a quarter
			// through gives 0.15625.
			animProgress[id] = Mathf.SmoothStep(from, to, time.normalized);
			if (field != null) { field.SetValue(this, animProgress[id]); }
			if (property != null) { property.SetValue(this, animProgress[id]); }
			yield return null;
		}

		// Writing exactly to here lets callers test for equality with the end value, as the
		// loading screens do with 1.
		animProgress[id] = to;
		if (field != null) { field.SetValue(this, to); }
		if (property != null) { property.SetValue(this, to); }

		if (onEnd != null) { onEnd(); }
	}
}
