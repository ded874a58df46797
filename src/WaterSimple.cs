/*
 * Declares a Unity component whose per-frame Update callback does no work.
 */
using UnityEngine;

public class WaterSimple : MonoBehaviour
{
	private void Update()
	{
	}
}
