using UnityEngine;

public class ResultManager
{
	/// <summary>
	/// The result handed on at the end of the last game, kept until it is saved.
	/// </summary>
	public static GameResult preSavedResult;
}
