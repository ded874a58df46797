/*
 * Plays like PlayRandom, then finds a GiantCombat in the scene and calls OnApplyHitDelay on it.
 * The scene search repeats only until one is cached.
 */
using UnityEngine;

public class PlayRandomClubHit : PlayRandom {
	
	GiantCombat _giantCombat;

	public override void Play()
	{
		base.Play();
		
		if(_giantCombat == null)
		{
			GiantCombat giantCombat = GameObject.FindObjectOfType(typeof(GiantCombat)) as GiantCombat;
		
			if(giantCombat != null)
			{
				_giantCombat = giantCombat;
			}
		}
		
		if(_giantCombat != null)
		{
			_giantCombat.OnApplyHitDelay();
		}
	}
	
}
