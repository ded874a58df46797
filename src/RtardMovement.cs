/*
 * Each frame sets the speed of three named clips to aniSpeed. It snaps the object onto whatever a
 * downward ray within 500 units hits on the mask layers, then shifts it by 140 times the
 * horizontal and vertical axes. Q sets runSpeed to -10 and E to 10; otherwise, or with no axis
 * input, it is 0.5.
 */
using UnityEngine;

public class RtardMovement : MonoBehaviour {

	public float runSpeed;
	public float aniSpeed;
	public Animation knaanimation;
	public LayerMask mask;

	private Transform trans;

	// Use this for initialization
	void Start ()
	{
		trans = transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
		knaanimation["ani1"].speed = aniSpeed;
        knaanimation["ani2"].speed = aniSpeed;
        knaanimation["run"].speed = aniSpeed;

        RaycastHit _hit;

        if (Physics.Raycast(trans.position, -Vector3.up, out _hit, 500f, mask))
        {
            Vector3 _p  = trans.position;
            _p.y        = _hit.point.y;
            trans.position = _p;
        }

		Vector3 trailerPosition = trans.position;
		trailerPosition.x += Input.GetAxis("Horizontal") * 140f;
		trailerPosition.z += Input.GetAxis("Vertical") * 140;
		transform.position = trailerPosition;

		if (Input.GetKey(KeyCode.Q))
		{
			runSpeed = -10f;
		}
		else if (Input.GetKey(KeyCode.E))
		{
			runSpeed = 10f;
		}
		else
		{
			runSpeed = 0.5f;
		}
		
		if (Input.GetAxis("Horizontal") == 0 && Input.GetAxis("Vertical") == 0)
			runSpeed = 0.5f;
	}
}
