using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Places the giant beside a curve chain that starts at the current segment's curve, offset
/// sideways by the player's input.
/// </summary>
public class GiantFollowCurve : MonoBehaviour
{
	public System.Action<LevelSegment> onSegmentLeave = delegate { };

	public delegate void CameraMove(ref Vector3 pos, ref Vector3 fwd, ref Vector3 up);
	/// <summary>
	/// Camera scripts that follow this giant hook their pose in here.
	/// </summary>
	public event CameraMove onCameraMove = delegate { };

	private float distanceFromCurve;
	public GiantCombat giantCombat;
	public LevelSegment currentSegment;
	public Transform rootTransform;
	public Vector3 travelPosition { get; private set; }
	public Vector3 travelDerivative { get; private set; }
	public PlayerInput playerInput;
	public float currentT;
	public float maxCurveOffset = 10f;
	public float keyStrafeMultiplier = 1f;
	public float progress = 0f;

	/// <summary>
	/// How far the giant has walked along the curve chain, and how its travel position moved in the
	/// last frame.
	/// </summary>
	public float distance { get; private set; }
	public Vector3 deltaPosition { get; private set; }
	private int curveIndex;

	public float maxOffset
	{
		get { return maxCurveOffset; }
		set { maxCurveOffset = value; }
	}

	/// <summary>
	/// The share of the curve chain walked so far; 0 until Start has gathered the curves.
	/// </summary>
	public float normalizedProgress
	{
		get
		{
			if (curves == null)
				return 0;

			float total = 0;
			foreach (Curve c in curves)
				total += c.length;

			return Mathf.Clamp01(distance / total);
		}
	}

	List<Curve> curves;
	Grid grid;
	public Node currentNode {get; private set;}
	public LevelSegment prevSegment {get; private set;}

	private const float maxSidewaysAcceleration = 8f;
	private const float accelerationIncrement = 25f;
	private float acceleration = 0f;
	private float lastDir = 1;

	private const float minDistForEase = 2f;

	private GiantSpeedProperties giantSpeedProperties;

	private Camera cam;

	void Start()
    {
		cam = Camera.main;
		InitCurveData();
		giantSpeedProperties = rootTransform.GetComponent<GiantSpeedProperties>();
    }
	
	/// <summary>
	/// Walks the connection chain from the current segment's curve, resolving each curve against
	/// the next before storing it; the last curve resolves against null. A chain that loops back on
	/// itself never ends.
	/// </summary>
	void InitCurveData()
    {
    	curves = new List<Curve>();
		CurveObject curveObject = currentSegment.curve;

		while(curveObject != null)
		{
			CurveObject next = curveObject.connection;
			Curve curve = curveObject.Get();
			curve.ResolveConnection(next);
			curves.Add(curve);
			curveObject = next;
		}
    }
	
	void Update()
    {
    	// Read again every frame because GridNavigator sets the static grid only in its own Awake.
    	grid = GridNavigator.grid;
    	
    	giantCombat.arming = true;
    	
    	Travel();
    	MoveSideways();
		transform.position = travelPosition + Vector3.Cross(Vector3.up, travelDerivative).normalized * distanceFromCurve;
		MoveAlongCurve();
		if(playerInput.horzSnap == Side.Left)
			giantSpeedProperties.Run();
    }

    void MoveAlongCurve()
    {
		if(playerInput.group4)
			transform.position = new Vector3(transform.position.x, 4.9f, transform.position.z);
		
		if(travelDerivative == Vector3.zero)
			return;
		
		Vector3 travelNormal = Vector3.Cross(Vector3.up, travelDerivative).normalized;
		transform.rotation = Quaternion.AngleAxis(Mathf.Atan2(travelNormal.x, travelNormal.z) * Mathf.Rad2Deg - 90f, Vector3.up);
    }

    void MoveSideways()
    {
    	distanceFromCurve = playerInput.horzMove * maxCurveOffset;
    }

    /// <summary>
    /// Walks the curve chain at the giant's speed; each curve passed leaves the current segment for
    /// the next.
    /// </summary>
    void Travel()
    {
		distance += giantSpeedProperties.speed * Time.deltaTime;

		float t;
		int index = CurveAt(distance, out t);

		for (; curveIndex < index; curveIndex++)
		{
			prevSegment = currentSegment;
			currentSegment = currentSegment.nextSegment;
			onSegmentLeave(prevSegment);
		}

		Vector3 lastPosition = travelPosition;
		currentT = t;
		travelPosition = curves[index].GetPositionAlongCurve(t);
		travelDerivative = curves[index].DerivativeAt(t);
		deltaPosition = travelPosition - lastPosition;
    }

    /// <summary>
    /// The curve of the chain that holds the distance from the chain's start, and t on it; a
    /// distance past the end stays at the end of the last curve.
    /// </summary>
    int CurveAt(float dist, out float t)
    {
		int i = 0;

		while (i < curves.Count - 1 && dist > curves[i].length)
		{
			dist -= curves[i].length;
			i++;
		}

		t = curves[i].Reparameterize(Mathf.Clamp01(dist / curves[i].length), 4);
		return i;
    }

    /// <summary>
    /// The point ahead units further along the curve chain than the giant, and the curve's direction
    /// there; until Start has gathered the curves, the travel position and world forward.
    /// </summary>
    public void GetLookAheadAt(float ahead, out Vector3 pos, out Vector3 fwd)
    {
		pos = travelPosition;
		fwd = Vector3.forward;

		if (curves == null)
			return;

		float t;
		Curve c = curves[CurveAt(distance + ahead, out t)];
		pos = c.GetPositionAlongCurve(t);
		fwd = c.DerivativeAt(t).normalized;
    }

    /// <summary>
    /// How far along the curve chain the point nearest to position lies, measured in 50 straight steps
    /// up to it on its curve; 0 until Start has gathered the curves.
    /// </summary>
    public float CalculateU(Vector3 position, int iterations)
    {
		float u = 0;
		float before = 0;
		float nearest = float.MaxValue;

		if (curves == null)
			return 0;

		foreach (Curve c in curves)
		{
			float t = Hunt.PositionToPoint(position, c, iterations);
			float d = (c.GetPositionAlongCurve(t) - position).sqrMagnitude;

			if (d < nearest)
			{
				nearest = d;
				u = before;

				for (int i = 1; i <= 50; i++)
					u += (c.GetPositionAlongCurve(t * i / 50) - c.GetPositionAlongCurve(t * (i - 1) / 50)).magnitude;
			}

			before += c.length;
		}

		return u;
    }

    /// <summary>
    /// dir turned by angle degrees about the up axis.
    /// </summary>
    public Vector3 Rotate(Vector3 dir, float angle)
    {
		return Quaternion.AngleAxis(angle, Vector3.up) * dir;
    }

    public void SetPosition(Vector3 pos, float offset)
    {
    	transform.position = pos + transform.right * offset;
    }
}
