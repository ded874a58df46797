using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Places the giant beside a curve chain that starts at the current segment's curve, offset
/// sideways by the player's input.
/// </summary>
public class GiantFollowCurve : MonoBehaviour
{
	public System.Action<LevelSegment> onSegmentLeave = delegate { };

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
		CurveObject _co = currentSegment.curve;

		while(_co != null)
		{
			CurveObject _n = _co.connection;
			Curve _c = _co.Get();
			_c.ResolveConnection(_n);
			curves.Add(_c);
			_co = _n;
		}
    }
	
	void Update()
    {
    	// Read again every frame because GridNavigator sets the static grid only in its own Awake.
    	grid = GridNavigator.grid;
    	
    	giantCombat.arming = true;
    	
    	MoveSideways();
		// The offset is along world right, not along the curve normal, so on a bend it does not
		// point straight out from the curve.
		transform.position = travelPosition + Vector3.right * distanceFromCurve;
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
		transform.rotation = Quaternion.AngleAxis(Mathf.Atan2(travelNormal.x, travelNormal.z) * Mathf.Rad2Deg + 90f, Vector3.up);
    }

    void MoveSideways()
    {
    	// Mathf.Sign gives 1 for zero input, so with no input the giant sits at +maxCurveOffset
    	// rather than on the curve.
    	distanceFromCurve = Mathf.Sign(playerInput.horzMove) * maxCurveOffset;
    }

    public void SetPosition(Vector3 pos, float offset)
    {
    	transform.position = pos + transform.right * offset;
    }
}
