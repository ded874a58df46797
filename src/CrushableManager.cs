using UnityEngine;
using System.Collections.Generic;

public class CrushableManager : MonoBehaviour {
	
	/// <summary>
	/// Order matters: Crush always works from index 0.
	/// </summary>
	public List<GameObject> crushables;
	
	
	Crushable selectedCrushable;
	
	// Use this for initialization
	void Start () {
		foreach(GameObject go in crushables)
		{
			go.GetComponent<Crushable>().Scare();
		}
	}
	
	public void Scare()
	{
		Crushable crushable = null;
		
		// Picks random entries, removing inactive ones, until an active one is found or the list
		// is empty.
		while(crushable == null && crushables.Count > 0)
		{
			int i = Random.Range(0,crushables.Count);
			crushable = crushables[i].GetComponent<Crushable>();
			
			if(crushable.gameObject.activeInHierarchy == false)
			{
				crushable = null;
				crushables.RemoveAt(i);
			}
		}
		
		if(crushable != null && crushables.Count > 0)
		{
			crushable.Scare();
		}
	}
	
	public void Crush()
	{
		// Each call first removes the head crushed last time, then crushes the new head. A head that
		// destroyed itself on its crush is removed too.
		if(!ReferenceEquals(selectedCrushable, null))
		{
			selectedCrushable = null;
			crushables.RemoveAt(0);
		}
		
		if(crushables.Count > 0)
		{
			selectedCrushable = crushables[0].GetComponent<Crushable>();
			selectedCrushable.Crush();
			
			
			// With an empty clip on the player, loads the crush sound and its volume into it.
			if(selectedCrushable.player.audio.clip.length == 0)
			{
				selectedCrushable.player.audio.clip = selectedCrushable.crushSound.clip;
				selectedCrushable.player.audio.volume = selectedCrushable.crushSound.volume;
			}
		}
	}
}
