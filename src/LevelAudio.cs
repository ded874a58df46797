using UnityEngine;
using System.Collections;

public static class LevelAudio {
	
	/// <summary>
	/// Fades every AudioSource under root (root's own included) from its volume to volume over
	/// duration seconds; the fade runs as a coroutine of a behaviour on runner.
	/// </summary>
	public static void FadeChildAudio(Transform root, Transform runner, float volume, float duration)
	{
		AudioSource[] sources = root.GetComponentsInChildren<AudioSource>();
		runner.GetComponent<MonoBehaviour>().StartCoroutine(Fade(sources, volume, duration));
	}
	
	static IEnumerator Fade(AudioSource[] sources, float volume, float duration)
	{
		float[] from = new float[sources.Length];
		for(int i = 0; i < sources.Length; i++)
		{
			from[i] = sources[i].volume;
		}
		
		Timer timer = new Timer(duration);
		while(timer.complete == false)
		{
			for(int i = 0; i < sources.Length; i++)
			{
				if(sources[i] != null)
				{
					sources[i].volume = Mathf.Lerp(from[i], volume, timer.normalizedValue);
				}
			}
			yield return null;
		}
		
		for(int i = 0; i < sources.Length; i++)
		{
			if(sources[i] != null)
			{
				sources[i].volume = volume;
			}
		}
	}
}
