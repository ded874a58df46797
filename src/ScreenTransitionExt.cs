using UnityEngine;

public static class ScreenTransitionExt
{
	/// <summary>
	/// Seconds a fade takes.
	/// </summary>
	private const float fadeTime = 0.5f;

	extension(ScreenTransition transition)
	{
		/// <summary>
		/// Seconds ScreenManager waits before deactivating the old screen.
		/// </summary>
		public float onDeactivate { get { return transition == ScreenTransition.FadeOutAndIn ? fadeTime : 0.0f; } }

		/// <summary>
		/// Seconds ScreenManager waits after deactivating the old screen before activating the
		/// new one.
		/// </summary>
		public float onActivate { get { return transition == ScreenTransition.FadeOutAndIn ? fadeTime : 0.0f; } }
	}
}
