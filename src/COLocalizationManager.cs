using System.Collections.Generic;
using UnityEngine;

public static class COLocalizationManager
{
	/// <summary>
	/// The keys of the images shown in the player's language.
	/// </summary>
	private static readonly string[] imageKeys = { "mainmenulogo" };

	/// <summary>
	/// Fills the component's texture map with the localized images from its Resources folder.
	/// </summary>
	public static void LocalizationSetup(LocalizedImages images)
	{
		images.localizedImages = new Dictionary<string, Texture2D>();

		foreach (string key in imageKeys)
		{
			images.localizedImages[ key ] = Resources.Load<Texture2D>(images.path + "/" + key);
		}
	}
}
