using UnityEngine;

/// <summary>
/// The game's scenes, in build order; each is loaded by its name (ToString), so the names must
/// match the scenes' names.
/// </summary>
public enum Scene
{
	MainMenu,
	Loading,
	Game
}
