// The part of the session played in the game scene.
using UnityEngine;

static partial class Program
{
	static void PlayGame()
	{
		Run(1f);
	}
}
