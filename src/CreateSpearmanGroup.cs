/*
 * Spawns a spearman prefab at each pivot's position and rotation. Each instance starts on one
 * animation picked at random, at a random point in it. The same normalized time is written to the
 * clip state of the armor, spear, shield tip and spear-holder children, and then the root and each
 * of those children play the clip.
 */
using UnityEngine;

public class CreateSpearmanGroup:MonoBehaviour {
	public GameObject[] pivots;
	
	public GameObject spearManPrefab;
	
	public string[] randomTimeAnimationNames;
	
	public CreateSpearmanGroup() {}
	
	// Use this for initialization
	void Start () {
		
		foreach(GameObject pivot in pivots) {
			// A value of 0.25 starts the clip a quarter of the way through.
			float animationTime = Random.Range(0f,1f);
			string animationName = randomTimeAnimationNames[Random.Range(0,randomTimeAnimationNames.Length)];
			
			GameObject child = Instantiate(
				spearManPrefab,
				pivot.transform.position,
				pivot.transform.rotation
			);
			
			// These hierarchy paths must match the prefab exactly, including its "Bib01 Spine1"
			// spelling.
			child.transform.Find("Spearman Armor").animation[animationName].normalizedTime = animationTime;
			child.transform.Find("spearman asset rigged/Bip01/Bip01 Pelvis/Bip01 Spine/Bib01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand/Bip01 R Finger0/Spear_main").animation[animationName].normalizedTime = animationTime;
			child.transform.Find("spearman asset rigged/Bip01/Bip01 Pelvis/Bip01 Spine/Bib01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand/Bip01 R Finger0/Shield_tip").animation[animationName].normalizedTime = animationTime;
			child.transform.Find("spearman asset rigged/spear holding object").animation[animationName].normalizedTime = animationTime;
			
			// The root plays the clip first; the four children then play the same clip.
			child.animation.Play(animationName);
			
			child.transform.Find("Spearman Armor").animation.Play(animationName);
			child.transform.Find("spearman asset rigged/Bip01/Bip01 Pelvis/Bip01 Spine/Bib01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand/Bip01 R Finger0/Spear_main").animation.Play(animationName);
			child.transform.Find("spearman asset rigged/Bip01/Bip01 Pelvis/Bip01 Spine/Bib01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand/Bip01 R Finger0/Shield_tip").animation.Play(animationName);
			child.transform.Find("spearman asset rigged/spear holding object").animation.Play(animationName);		
		}
	}
}
