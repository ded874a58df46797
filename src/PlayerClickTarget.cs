/*
 * Publishes the main camera and mouse position each frame. On OnAttackStarted it raycasts from the
 * mouse against clickableLayers within 100 units. When there is no pending target, a hit places a
 * temporary Interactable straight ahead of this object at the hit's distance. The next hit enables
 * that target's sphere collider and lets it go, so hits alternate between placing and releasing.
 */
using UnityEngine;

public class PlayerClickTarget : MonoBehaviour
{
	public LayerMask clickableLayers;

	private Transform _trans;
	private Interactible currentHoverTarget;
	private Interactible tempTarget;
	private Camera cachedCamera;

	public Camera mainCamera { private set; get; }
	public Vector2 mousePosition { private set; get; }

	private void Awake()
	{
		cachedCamera = Camera.main;
	}

	private void Update()
	{
		mainCamera = cachedCamera;
		mousePosition = Input.mousePosition;
	}

	public void OnAttackStarted()
	{
		Ray r = cachedCamera.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;

		if (Physics.Raycast(r, out hit, 100, clickableLayers))
		{
			if (!tempTarget)
			{
				// Only the distance to the hit is used. A hit 5 units away to the side puts the
				// target 5 units along this object's forward.
				float fwdDist = (hit.point - this.gameObject.transform.position).magnitude;
				Vector3 p = this.gameObject.transform.position + this.gameObject.transform.forward * fwdDist;

				tempTarget = Helpers.Instantiate("PlayerClickTarget/TempTargets/Interactable");
				tempTarget.transform.position = p;
			}
			else
			{
				tempTarget.gameObject.GetComponent<SphereCollider>().enabled = true;
				// Dropping the reference means the next hit places a new target, while this one
				// stays in the scene.
				tempTarget = null;
			}
		}
	}

	private void OnDrawGizmos()
	{

	}
}
