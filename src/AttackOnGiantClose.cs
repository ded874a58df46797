/*
 * Makes this unit swing at whatever its Health records as its killer once that target is within
 * distanceToAttack on the ground plane, and reports damage to GiantHealth.instance.OnHit once per
 * swing. Start hooks the giant spawner's onSpawned event, or disables the component when no
 * spawner exists, and OnDestroy unhooks it. Update switches between two states through the
 * attacking flag: idle waits for range and a finished swing, and attacking waits for the hit
 * window inside the clip.
 */
using UnityEngine;

public class AttackOnGiantClose : MonoBehaviour {

	Animation[] animations;
	public string attackAnimation;
	public float distanceToAttack;
	public int damage;
	public bool turnToGiant;
	GiantFollowCurve giant;
	public GridNavigator navigator;
	public UnitDescriptor descriptor;
	
	Health _health;
	Transform _trans;
	
	bool attacking;

	// Use this for initialization
	void Start () {
		animations = GetComponentsInChildren<Animation>();
		attacking = false;
		_health = GetComponent<Health>();
		_trans = transform;
		
		GiantSpawner spawner = GameObject.FindObjectOfType(typeof(GiantSpawner)) as GiantSpawner;
		if (spawner == null)
			enabled = false;
		else
		{
			spawner.onSpawned += OnGiantSpawned;
			enabled = true;
		}
	}
	
	void OnGiantSpawned(GameObject giant)
	{
		GiantFollowCurve fc = giant.GetComponent<GiantFollowCurve>();
		if (fc != null)
		{
			this.giant = fc;
		}
	}
	
	void OnDestroy()
	{
		GiantSpawner spawner = GameObject.FindObjectOfType(typeof(GiantSpawner)) as GiantSpawner;
		if (spawner != null)
		{
			spawner.onSpawned -= OnGiantSpawned;
		}
	}

	// Update is called once per frame
	void Update () {
		if (attacking == false) {
			if (_health.killer != null)
			{
				Health givenKiller = _health.killer.GetComponentInChildren<Health>();
				Vector3 direction = givenKiller.transform.position - _trans.position;
				// Zeroing y measures reach on the horizontal plane only, so a height difference
				// never keeps the target out of range; an offset of (3, 10, 4) counts as 5.
				direction.y = 0;
				// A new attack starts once the last swing has played out.
				if (direction.magnitude < distanceToAttack && animation[attackAnimation].enabled == false) {
					attacking = true;
					if(turnToGiant==true){
						// The navigator may turn the unit while the swing plays; autoRotate is
						// switched off again when the hit lands.
						navigator.autoRotate = true;
					}
					animation.CrossFade(attackAnimation);
				}	
			}
		} else {
			// normalizedTime times length gives the seconds played, so the hit lands on the first
			// frame between 0.5 s and 1.0 s into the clip while it is still enabled.
			if (animation[attackAnimation].normalizedTime * animation[attackAnimation].length > 0.5f 
				&& animation[attackAnimation].normalizedTime * animation[attackAnimation].length < 1.0f
				&& animation[attackAnimation].enabled == true) {
				navigator.autoRotate = false;
				HitGiantScoreDeduct();
				// One hit a swing.
				attacking = false;
			}
		}
		
	}
	void HitGiantScoreDeduct(){
		GiantHealth.instance.OnHit(damage);
	}
}
