// The game scene, as its scene file would hold it.
using System.Collections.Generic;
using UnityEngine;

static partial class Scenes
{
	public static void Game()
	{
		MainCamera();
		Finish();
	}
}
