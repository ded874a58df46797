/*
 * Plays one animation picked at random from breakAnimations, both on break and when eaten. The
 * base class calls both, so Play runs twice with separate picks.
 */
using UnityEngine;

public class KaputOnImpactPlayAnimation : KaputOnImpact
{
	public Animation animator;
	public string[] breakAnimations;

	protected override void OnBreak()
	{
		Debug.Log("Building knocked over on: " + this.gameObject.name);


		// The integer Random.Range excludes its upper bound, so any index from 0 to Length-1 can
		// come up. An empty array would throw here.
		string animName = this.breakAnimations[Random.Range(0, this.breakAnimations.Length)];

		animator.Play(animName);
	}

	protected override void OnDevoured()
	{
		Debug.Log("Building eaten on: " + this.gameObject.name);

		string animName = this.breakAnimations[Random.Range(0, this.breakAnimations.Length)];

		animator.Play(animName);
	}
}
