using UnityEngine;

/// <summary>
/// Settings kept between levels and sessions.
/// </summary>
public static class PersistentLevelSettings
{
	private const string mutedKey = "muted";

	// A game started muted is silent from the first use on.
	static PersistentLevelSettings()
	{
		AudioListener.volume = muted ? 0.0f : 1.0f;
	}

	/// <summary>
	/// Whether all sound is off; stored in the player's preferences, and a muted game sets the
	/// listener's volume and the channels' volume to zero.
	/// </summary>
	public static bool muted
	{
		get { return PlayerPrefs.GetInt(mutedKey, 0) == 1; }
		set
		{
			PlayerPrefs.SetInt(mutedKey, value ? 1 : 0);
			PlayerPrefs.Save();
			AudioListener.volume = value ? 0.0f : 1.0f;
			// The AudioPlayers follow the channels' new volume.
			foreach (AudioPlayer player in Object.FindObjectsOfType<AudioPlayer>())
				player.SendMessage("OnChannelVolumeChanged", AudioAsset.channelVolume);
		}
	}
}
