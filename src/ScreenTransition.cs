/*
 * Lists the screen transition kinds, either none or a fade out and in.
 */
using UnityEngine;

public enum ScreenTransition  {
	None,
	FadeOutAndIn,
}
