/*
 * Flies a launched projectile for up to two seconds under its own gravity, with an optional
 * raycast ahead each frame. It then damages what it hit, spawns the impact effect and sound, and
 * destroys the materialization effect object it was parented under. Launch must come first,
 * because it caches the transform, reparents, sets the velocity and starts FireUpdate.
 */
using UnityEngine;
using System.Collections;

public class BalistaProjectile : MonoBehaviour {
	
	Transform _trans;
	public ParticleEmitter fireEffect;
	
	public UnitDescriptor descriptor;
	public float gravity;
	public int damage;
	
	public GameObject effect;
	
	public bool useRaycast;
	public LayerMask raycastLayers;
	
	public void Launch(Vector3 velocity)
	{
		_trans = transform;
		GameObject fx = descriptor.SpawnMaterializationEffect(_trans.position, _trans.rotation);
		// Parenting to the effect object means destroying that parent removes the projectile with
		// it.
		_trans.parent = fx.transform;
		fireEffect.emit = true;
		
		rigidbody.velocity = velocity;
		StartCoroutine("FireUpdate");
	}
	
	void Destroy()
	{
		Destroy (_trans.parent.gameObject);
	}
	
	IEnumerator FireUpdate()
	{
		RaycastHit hit = new RaycastHit();
		bool hitSomething = false;
		
		float t = Time.time;
		// The flight is capped at two seconds of game time; with no hit, the effect and sound
		// still play wherever the projectile is.
		while(Time.time - t < 2.0f)
		{
			Vector3 vel = rigidbody.velocity;
			// Gravity is applied here by hand each frame, scaled by the frame time.
			vel.y -= gravity*Time.deltaTime;
			rigidbody.velocity = vel;
			
			if(useRaycast == true)
			{
				// The ray covers the next frame's travel, gravity included, so thin targets are not
				// skipped: at 30 units/s and 1/60 s it is 0.5 long.
				if(Physics.Raycast(new Ray(_trans.position, rigidbody.velocity), out hit, Time.deltaTime * rigidbody.velocity.magnitude, raycastLayers.value))
				{
					hitSomething = true;
					break;
				}
			}
			
			// Faces the model along the current velocity, turned a further 90 degrees about the
			// left axis.
			_trans.rotation = Quaternion.LookRotation(vel)*Quaternion.AngleAxis(90, Vector3.left);
			yield return null;
		}
		
		float vol = 1.0f;
		// Mobile players get the impact sound at half volume.
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			vol = 0.5f;
		}
		
		if(hitSomething == true)
		{
			Collider col = hit.collider;
			// A Unit receives a damage event; Health is damaged directly only when no Unit is
			// found.
			Unit unit = col.gameObject.GetComponent(typeof(Unit)) as Unit;
			if (unit != null)
			{
				Damage dmg = new Damage(gameObject, damage);
				unit.Do(DamageEvent.DAMAGE, dmg);
			}
			else
			{
				Health health = col.gameObject.GetComponent(typeof(Health)) as Health;
			
				if (health != null)
				{
					health.Damage(damage, gameObject);
				}
			}
		}
		
		if(effect != null)
		{
			GameObject.Instantiate(effect, _trans.position, Quaternion.identity);
		}
		
		AudioSource.PlayClipAtPoint(Resources.Load("Audio/BalistaImpact", typeof(AudioClip)) as AudioClip, _trans.position, vol);
		
		Destroy (_trans.parent.gameObject);
	}
}
