/*
 * When a collider carrying HitInfo enters, takes the Health on that collider's root and damages
 * it. With playHit set, it also spawns a BloodSpark facing back along this object's forward, moved
 * 0.2 units along that direction and destroyed after 0.35 s.
 */
using UnityEngine;

public class DamageOnKaput : MonoBehaviour {
	
	public int damage;
	public bool playHit;
	public UnitDescriptor descriptor;
	Transform _trans;
	Health _health;
	
	/// <summary>
	/// Broken by a hit volume, this object hurts whoever the volume belongs to.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<HitInfo>())
		{
			_health = other.transform.root.GetComponent<Health>();
			DoDamage();
		}
	}
	
	public void DoDamage()
	{
		// A root without Health takes no damage and shows no spark.
		if (_health == null)
			return;
		
		_health.Damage(damage, gameObject);
		
		if(playHit) {
			GameObject spark = Resources.Load("BloodSpark") as GameObject;
			GameObject fx = Instantiate(spark, transform.position, Quaternion.identity);
			fx.transform.forward = -transform.forward;
			fx.transform.position += fx.transform.forward * 0.2f;
			Destroy(fx, 0.35f);
		}
		
		
	}
}
