/*
 * Once at Start, scales height by a random 0.9 to 1.3 and width and depth together by 1.0 to 1.1,
 * relative to the current scale.
 */
using UnityEngine;

public class RandomSizeOnStart : MonoBehaviour {
	
	public RandomSizeOnStart() {}

	// Use this for initialization
	void Start () {
		float scaleY = Random.Range(0.9f,1.3f);
		float scaleXZ = Random.Range(1.0f,1.1f);
		Vector3 scale = transform.localScale;
		scale.y *= scaleY;
		scale.x *= scaleXZ;
		scale.z *= scaleXZ;
		transform.localScale = scale;
		}
}
