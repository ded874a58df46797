using System;
using UnityEngine;

public class PlayerInput : MonoBehaviour
{
	private GiantSpeedProperties _giantSpeedProperties;
	public Transform rootTransform;
	private Camera cachedCamera;

	private bool hasClicked;
	private float absClickedAngle;
	private AttackDirection attackDirection;
	private float sweepSign;

	public static bool enableInput = false;

	public Camera mainCamera { private set; get; }
	public Vector2 mousePosition { private set; get; }
	public Vector2 giantRootPosition { private set; get; }
	public bool mouseDown { private set; get; }
	public float clickedDot { private set; get; }
	private Vector3 toClickedPosition { set; get; }
	public Vector3 clickedPosition { private set; get; }
	public AttackDirection clickedDirection { private set; get; }
	public float clickedAngle { private set; get; }

	public float horzMove { private set; get; }
	public float vertMove { private set; get; }
	/// <summary>
	/// The side the horizontal input last pointed to; it stays when the input is let go.
	/// </summary>
	public Side horzSnap { private set; get; }
	public bool horzSnapRight { get { return horzSnap == Side.Right; } }
	public bool strafingRight { get { return horzMove > 0.1f; } }
	public bool strafingLeft { get { return horzMove < -0.1f; } }
	/// <summary>
	/// Shifting to the right, the right foot kicks, otherwise the left.
	/// </summary>
	public bool shiftRight { get { return strafingRight; } }
	/// <summary>
	/// The angle the legs face, that of the last click.
	/// </summary>
	public float angle { get { return clickedAngle; } }

	/// <summary>
	/// Set by the actions and the control scheme while they last.
	/// </summary>
	public bool kicking;
	public bool animationTesting;
	public bool squatting;
	public bool hasOption;
	public bool option1;
	public bool group4;

	private void Awake()
	{
		_giantSpeedProperties = Helpers.FindObjectOfType<GiantSpeedProperties>("Giant");
		cachedCamera = Camera.main;
	}

	private void Update()
	{
		mainCamera = cachedCamera;
		mousePosition = Input.mousePosition;
		giantRootPosition = rootTransform.position;
		horzMove = Input.GetAxis("Horizontal");
		vertMove = Input.GetAxis("Vertical");

		if (strafingLeft)
			horzSnap = Side.Left;
		else if (strafingRight)
			horzSnap = Side.Right;

		// A click is latched while the button is held, so no input is read until it is released.
		if (!Input.GetMouseButton(0))
		{
			hasClicked = false;
		}

		if (enableInput && !hasClicked)
		{
			GetMouseInput();
		}
	}

	private void GetMouseInput()
	{
		// The terrain is looked up on every call; without a collider no direction is computed and
		// an error is logged.
		Collider terrain = Helpers.FindObjectOfType<Collider>("Terrain");

		Ray r = cachedCamera.ScreenPointToRay(Input.mousePosition);

		RaycastHit hit = new RaycastHit();

		mouseDown = false;

		absClickedAngle = 0f;

		if (terrain != null && terrain.Raycast(r, out hit, 9999.0f))
		{
			mouseDown = Input.GetMouseButton(0);

			if (!mouseDown) { return; }

			Vector3 clickWorldPos = hit.point;
			Vector3 giantPos = rootTransform.position;

			// Forward and click vectors are flattened to the ground plane so height differences do
			// not skew the angle.
			Vector3 fwd = rootTransform.forward;
			fwd.y = 0.0f;
			fwd.Normalize();

			Vector3 toClick = clickWorldPos - giantPos;
			toClick.y = 0.0f;
			toClick.Normalize();

			if (fwd != Vector3.zero && toClick != Vector3.zero && toClick.normalized != Vector3.zero)
			{
				// Dot product returns 1.0f for forward directions, 
				// 0.0f for sub 90 degree turns, 
				// and -1.0f for exact opposite direction(180 degree turning)
				float dotProd = toClick.normalized.x * fwd.x + toClick.normalized.z * fwd.z;

				// Invert dot so it feels like our stick
				dotProd = -dotProd;

				clickedDot = dotProd;

				Vector3 cross = Vector3.Cross(fwd, toClick);

				{
					// Atan2 of the cross's y against the forward dot gives a signed angle: near 0
					// straight ahead, negative to the left and positive to the right.
					float angle = Mathf.Atan2(cross.y, -dotProd);
					angle *= Mathf.Rad2Deg;

					clickedAngle = angle;
					attackDirection = AttackDirection.front;

					absClickedAngle = Mathf.Abs(clickedAngle);

					{
						// Bands: up to 45 degrees is front, up to 135 is left or right by sign,
						// and beyond that is back.
						if (absClickedAngle <= 45.0f)
						{
							attackDirection = AttackDirection.front;
							clickedDirection = AttackDirection.front;
						}
						else if (absClickedAngle <= 135.0f)
						{
							if (angle < 0.0f)
							{
								attackDirection = AttackDirection.left;
								clickedDirection = AttackDirection.left;
							}
							else
							{
								attackDirection = AttackDirection.right;
								clickedDirection = AttackDirection.right;
							}
						}
						else
						{
							attackDirection = AttackDirection.back;
							clickedDirection = AttackDirection.back;
						}
					}
				}
			}
		}
		else
		{
			Debug.LogError("NO TERRAIN FOUND OR TERRAIN HAS NO COLLIDER");
			mouseDown = false;
		}

		// Latches the first held click and stores the terrain hit point as clickedPosition.
		if (Input.GetMouseButton(0) && mouseDown)
		{
			hasClicked = true;
			clickedPosition = hit.point;
		}
	}
}
