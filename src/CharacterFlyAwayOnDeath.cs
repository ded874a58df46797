/*
 * Sends this character into a tumbling flight when the giant dies, then settles it onto the
 * ground, or destroys it when no ground lies below. Awake finds the giant's GiantHealth through
 * ControlScreenHost, falls back to GiantHealth.instance, and hooks onDied. OnDied rolls the flight
 * duration, speed and vertical jitter and clears alive so that PlayAnim will crossfade. It starts
 * Fly when a ControlScreenHost exists and FlyController when none does. Fly moves along a chosen
 * local axis for a time scaled by the damage the giant had taken. FlyController rises along the
 * giant's movement and then hands over to EndFly. Both landings ease toward the ground over one
 * timed second.
 */
using System;
using UnityEngine;
using System.Collections;

public class CharacterFlyAwayOnDeath : MonoBehaviour {
	public LayerMask groundLayers;
	public FlyAlongAxis flyAlongAxis;
	public FlyAlongAxis corpseUpAxis;
	public string flyAnim;
	public string walkAnim;
	
	public bool alive = true;
	
	public GameObject fx;
	
	GameObject giant;
	Transform _trans;
	
	float flightDuration;
	float flightSpeed;
	float minYOffset;
	float maxYOffset;
	
	/// <summary>
	/// Found among the children in Awake; PlayAnim does nothing while this is null.
	/// </summary>
	Animation animation;
	
	void Awake()
	{
		_trans = transform;
		animation = GetComponentInChildren<Animation>();
		
		ControlScreenHost controlScreenhost = ControlScreenHost.Instance;
		GiantHealth giant_health = null;
		
		if ( controlScreenhost == null )
		{
			Debug.LogError("ControlScreenHost Instance is NULL.");
		}
		else
		{
			giant_health = controlScreenhost.giantHealth;
			
			if ( giant_health == null )
			{
				Debug.LogWarning( "CharacterFlyAwayOnDeath: Giant_Health is NULL. Possible Editor Launch" );
			}
			else
			{
				giant_health.onDied += OnDied;
				
				this.giant = giant_health.gameObject;
			}
		}
	
		// Reached when the host is missing or has no giantHealth; the static instance is the
		// second source.
		if ( this.giant == null )
		{
			GiantHealth instanceHealth = GiantHealth.instance;
			
			if ( instanceHealth == null )
			{
				Debug.LogError("FATAL ERROR. CANT FIND GIANTHEALTH OBJECT.");
			}
			else
			{
				this.giant = instanceHealth.gameObject;
				
				Debug.LogWarning("Found Giant By GiantHealth.instance.gameObject." );
				
				instanceHealth.onDied += OnDied;
			}
		}
	}

	void OnDied(HitInfo info)
	{
		alive = false;
		// The flight lasts 3 to 5.5 s at 9 to 17 units per second; each frame's vertical jitter
		// falls between minYOffset (-0.5 to 0) and maxYOffset (0.3 to 1).
		flightDuration = UnityEngine.Random.Range(3.0f, 5.5f);
		flightSpeed = UnityEngine.Random.Range(9.0f, 17.0f);
		minYOffset = UnityEngine.Random.Range(-0.5f, 0.0f);
		maxYOffset = UnityEngine.Random.Range(0.3f, 1.0f);
		PlayAnim(flyAnim);
		StopCoroutine("Fly");
		StopCoroutine("FlyController");
		// Stopping both coroutines first means a repeated death event never runs two flights at
		// once.
		StartCoroutine( ControlScreenHost.Instance != null ? "Fly" : "FlyController" );
	}
	
	IEnumerator Fly()
	{
		// This is the fraction of health the giant lost, clamped to 0.1 to 1. With max 100 and
		// health 80 it gives 0.2, so a 4 s roll flies for 0.8 s.
		float normalizedTimeSpentFlying = Mathf.Clamp(((GiantHealth.instance.maxHealth - GiantHealth.instance.health) / (float)GiantHealth.instance.maxHealth), 0.1f, 1);
		
		// The axis is sampled once, so later spinning does not bend the flight path.
		Vector3 dir = flyAlongAxis == FlyAlongAxis.Up ? _trans.up : (flyAlongAxis == FlyAlongAxis.Right ? _trans.right : _trans.forward);
		
		Timer t = new Timer(flightDuration*normalizedTimeSpentFlying);

		
		while(t.complete == false)
		{
			
			// The ray origin is raised by half the giant collider's height.
			Vector3 giantOrigin = giant.transform.position+Vector3.up*giant.GetComponent<Collider>().bounds.extents.y;
			RaycastHit giantHit;
			
			// Casts from 50 units above, over up to 200 units, to find the ground under the giant.
			// If the cast misses, the character neither moves nor advances its timer that frame.
			if(Physics.Raycast(giantOrigin+Vector3.up*50,Vector3.down*100, out giantHit, 200, groundLayers.value))
			{
				// The flight goes on only while the character is more than 4 units from that
				// ground point; getting closer ends it early.
				if(Vector3.Distance(giantHit.point, _trans.position) > 4)
				{
					CharacterRandomRotate rotator = GetComponent<CharacterRandomRotate>();
					if(rotator == null)
					{
						// The spinner is added once, at 6 to 9 degrees per second on each axis.
						rotator = gameObject.AddComponent("CharacterRandomRotate") as CharacterRandomRotate;
						rotator.minDegreesPerSecond = 6;
						rotator.maxDegreesPerSecond = 9;
					}
					
					// The jitter is a per-frame offset along local up and is not scaled by frame
					// time.
					Vector3 yOff = _trans.up*UnityEngine.Random.Range(minYOffset, maxYOffset);
					_trans.position += (dir*Time.deltaTime*flightSpeed) + yOff;
					
					t.Update();
				}
				else
				{
					break;
				}
			}
			
			yield return null;
		}
		
		CharacterRandomRotate rotate = GetComponent<CharacterRandomRotate>();
		
		if(rotate != null)
		{
			Component.Destroy(rotate);
		}
		
		// The corpse faces back against the flight direction, then turns 90 degrees about an axis
		// chosen by corpseUpAxis.
		Quaternion targetRotation = Quaternion.LookRotation(-dir.normalized, Vector3.Slerp(_trans.up, _trans.up, 0.3f).normalized) * Quaternion.AngleAxis(90*(corpseUpAxis == FlyAlongAxis.Up ? -1 : 1), corpseUpAxis == FlyAlongAxis.Forward ? -_trans.right : (corpseUpAxis == FlyAlongAxis.Right ? -_trans.up : _trans.forward));
		
		
		// The body then settles for a second, as in EndFly.
		t = new Timer(1);
		
		while(t.complete == false)
		{
			RaycastHit hit;
			
			// Looks for ground from 2 units above the character to 8 units below it.
			if( Physics.Raycast(_trans.position + Vector3.up*2, Vector3.down*4, out hit, 10.0f, groundLayers.value ) )
			{
				// The turn factor grows with the timer, so the corpse rotates faster toward the
				// end of the second.
				_trans.rotation = Quaternion.Slerp(_trans.rotation, targetRotation, Time.deltaTime*t.normalizedValue);
				// Each frame covers half the remaining gap times the elapsed seconds, capped at
				// half; at 0.5 s elapsed, a quarter of the gap closes per frame.
				_trans.position = Vector3.Lerp( _trans.position, hit.point, 0.5f * Mathf.Min(1, t.elapsed) );
				
				t.Update();
			}
			else
			{
				// With no ground below, the effect and sound play only when fx is set, but the
				// character is destroyed in either case.
				if(fx != null)
				{
					GameObject.Instantiate(fx, _trans.position, Quaternion.identity);
					
					float vol = 1.0f;
					if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
					{
						vol = 0.6f;
					}
					AudioSource.PlayClipAtPoint(Resources.Load("Audio/TreasureExplode", typeof(AudioClip)) as AudioClip, _trans.position, vol);
				}
				Destroy(gameObject);
			}
			
			if ( t.complete )
			{
				PlayAnim(walkAnim);
			}
			
			yield return null;
		}
	}

	
	IEnumerator FlyController()
	{
		// FlyController runs only when no ControlScreenHost exists, so the first branch gives the
		// height of the giant's centre.
		float giantYPosition = ControlScreenHost.Instance == null ? (giant.transform.position + Vector3.up * giant.GetComponent<Collider>().bounds.extents.y).y :
		(GiantHealth.instance.transform.position + Vector3.up * giant.GetComponent<Collider>().bounds.extents.y).y;
		
		// The flight ends 3 units above that height.
		float standardFlightEnd = giantYPosition + 3;
		
		bool ended = false;
		
		Timer t = new Timer( flightDuration );
		
		while( ! ended )
		{
			Vector3 newPosition = _trans.position;
			
			// Movement and the timer advance only while the character is below standardFlightEnd;
			// reaching it ends the flight.
			if( newPosition.y < standardFlightEnd )
			{
				t.Update();
				
				if ( t.complete )
				{
					ended = true;
				}
				
				GiantFollowCurve giantCurve = giant.GetComponent<GiantFollowCurve>();
				
				if ( giantCurve == null )
				{
					Debug.LogError("GiantFollowCurve is null");
				}
				
				// The giant's movement delta, with y forced to 1 and normalized, gives a step of
				// one unit per frame that is not scaled by time. A delta of (1, 0, 0) moves the
				// character by (0.707, 0.707, 0).
				Vector3 dir = giantCurve.deltaPosition;
				
				dir.y = 1;
				dir.Normalize();
				
				newPosition += dir;
				
				_trans.position = newPosition;
			}
			else
			{
				ended = true;
			}
			
			yield return null;
		}
		
		StopCoroutine("EndFly");
		StartCoroutine("EndFly");
	}
	
	IEnumerator EndFly()
	{
		// EndFly always adds a new spinner, because FlyController never adds one.
		CharacterRandomRotate rotator = gameObject.AddComponent("CharacterRandomRotate") as CharacterRandomRotate;
		rotator.minDegreesPerSecond = 6;
		rotator.maxDegreesPerSecond = 9;
		
		// The landing rotation faces down and keeps the current up as its reference.
		Quaternion targetRotation = Quaternion.LookRotation( Vector3.down, _trans.up );
		
		RaycastHit groundHit;
		
		Timer t = new Timer(1);
		
		while(t.complete == false)
		{
			// This cast starts at the character's own position, unlike the one in Fly.
			if ( Physics.Raycast( _trans.position, Vector3.down * 4, out groundHit, 10, groundLayers.value ) )
			{
				_trans.rotation = Quaternion.Slerp(_trans.rotation, targetRotation, Time.deltaTime*t.normalizedValue);
				_trans.position = Vector3.Lerp( _trans.position, groundHit.point, 0.5f * Mathf.Min(1, t.elapsed) );
				
				t.Update();
				
				if ( t.complete )
				{
					PlayAnim(walkAnim);
				}
			}
			else
			{
				if(fx != null)
				{
					GameObject.Instantiate(fx, _trans.position, Quaternion.identity);
					
					float vol = 1.0f;
					if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
					{
						vol = 0.6f;
					}
					AudioSource.PlayClipAtPoint(Resources.Load("Audio/TreasureExplode", typeof(AudioClip)) as AudioClip, _trans.position, vol);
				}
				
				Destroy(gameObject);
			}
			
			yield return null;
		}
	}
	

	/// <summary>
	/// Crossfades only after the giant's death has cleared alive, and only when an Animation was
	/// found.
	/// </summary>
	void PlayAnim(string anim)
	{
		// The flight and landing animations play once the giant has died.
		if ( alive == false && animation != null )
		{
			animation.CrossFade(anim);
		}
	}
	
	/// <summary>
	/// Shows in the editor the drop from this object to the ground within 10 units, plus a 2-unit
	/// marker at the hit point.
	/// </summary>
	void OnDrawGizmos()
	{
		RaycastHit hit;
		
		if(Physics.Raycast(new Ray(transform.position, Vector3.down), out hit, 10, groundLayers.value))
		{
			Gizmos.DrawRay(transform.position, Vector3.down*Vector3.Distance(transform.position, hit.point));
			Gizmos.DrawRay(hit.point, Vector3.up*2);
		}
	}
	
	/// <summary>
	/// Local axes for the flight direction and for turning the corpse.
	/// </summary>
	public enum FlyAlongAxis
	{
		Up,
		Forward,
		Right
	}
}
