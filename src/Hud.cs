/*
 * Holds one static flag, enabled, shared by all code and false at start.
 */
using UnityEngine;

public static class Hud
{
	public static bool enabled = false;
}
