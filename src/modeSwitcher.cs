/// <summary>
/// The giant's fighting mode: Rage switches rage mode on for as long as it rages, and the hit
/// volumes read it.
/// </summary>
public static class modeSwitcher
{
	public static bool rageModeOn;
}
