/*
 * Spins the object at three rates, one per axis, each drawn once in Start between
 * minDegreesPerSecond and maxDegreesPerSecond. Set the bounds before Start runs.
 */
using UnityEngine;

public class CharacterRandomRotate : MonoBehaviour 
{
	public float minDegreesPerSecond;
	public float maxDegreesPerSecond;
	
	float x, y, z;
	
	Transform _trans;
	
	public CharacterRandomRotate() {}
	
	// Use this for initialization
	void Start () 
	{
		x = Random.Range(minDegreesPerSecond, maxDegreesPerSecond);
		y = Random.Range(minDegreesPerSecond, maxDegreesPerSecond);
		z = Random.Range(minDegreesPerSecond, maxDegreesPerSecond);
		
		_trans = transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
		_trans.eulerAngles += new Vector3(x*Time.deltaTime, y*Time.deltaTime, z*Time.deltaTime); 
	}
}
