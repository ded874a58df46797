using UnityEngine;

/// <summary>
/// The host of the control screen; it knows the giant whose health the characters watch.
/// </summary>
public class ControlScreenHost : MonoBehaviour
{
	public static ControlScreenHost Instance;

	public GiantHealth giantHealth;

	void Awake()
	{
		Instance = this;
	}
}
