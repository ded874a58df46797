using UnityEngine;

/// <summary>
/// Settings kept between levels and sessions.
/// </summary>
public static class PersistentLevelSettings
{
	private const string mutedKey = "muted";

	/// <summary>
	/// Whether all sound is off; stored in the player's preferences, and a muted game sets the
	/// listener's volume to zero.
	/// </summary>
	public static bool muted
	{
		get { return PlayerPrefs.GetInt(mutedKey, 0) == 1; }
		set
		{
			PlayerPrefs.SetInt(mutedKey, value ? 1 : 0);
			PlayerPrefs.Save();
			AudioListener.volume = value ? 0.0f : 1.0f;
		}
	}
}
