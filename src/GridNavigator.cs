using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class GridNavigator : MonoBehaviour
{
    private Transform _trans;

    public GridBehaviour behaviour;

    #region Demensions

    public Node target { get; private set; }
    public Node lastNode { get; private set; }

    public Grid.Side homeSide { get; private set; }

    public static Grid grid { get; private set; }

    /// <summary>
    /// Setting the node to head for first makes it the only starting target and sets the navigator
    /// moving.
    /// </summary>
    public Node nextTarget
    {
        get { return target; }
        set
        {
            startingTargets = new List<Node> { value };
            moving = true;
        }
    }

    /// <summary>
    /// The node where the danger this unit came from is.
    /// </summary>
    public Node danger;

    #endregion

    #region Speed

    public float minSpeed, maxSpeed;
    float speed;
    
    #endregion

    #region Bool Properties

    public bool moving;

    /// <summary>
    /// Flags that spawners set on a unit they place; the navigator does not read them.
    /// </summary>
    public bool dynamic;
    public bool step;

    /// <summary>
    /// While on, the unit keeps facing the giant.
    /// </summary>
    public bool autoRotate;

    public List<Node> startingTargets;

    #endregion

    #region Loading / Move / Switch

    void Awake()
    {
        // grid is static, so the last navigator to wake sets it for every reader.
        grid = GameObject.FindObjectOfType<Grid>();

        if (startingTargets == null) moving = false;
    }

    void Start()
    {
        if (startingTargets == null)
            return;

        _trans = transform;
        if (!moving) return;

        // Needs at least one starting target.
        Node firstTarget = startingTargets.RandomFromList();
        speed = UnityEngine.Random.Range(minSpeed, maxSpeed);
        target = firstTarget;
        // lastNode is the first live node that links to the target's neighbour through connection
        // 0, or connection 1 when 0 is null.
        lastNode = grid.nodes.FirstOrDefault(n => n.isNull == false && n.connections.Any(o => o.target == ((target.connections[0].current.isNull) ? target.connections[1].current : target.connections[0].current).nodeIndex));

        if (lastNode == null)
            Debug.LogError("HELP");
    }

    public void Initialize(Node node, Grid.Side side)
    {
        homeSide = side;

        SetNode(node);

        speed = UnityEngine.Random.Range(minSpeed, maxSpeed);
        moving = true;
    }

    public void SetNode(Node node)
    {
        target = node;
    }

    void SetAvailability(Node from, Node to, bool available)
    {
        for (int i = 0; i < from.connections.Length; i++)
        {
            if (from.connections[i].target == to.nodeIndex)
                from.connections[i].available = available;
        }
    }

    void Update()
    {
        if (!moving)
            return;

        if (target == null || target.isNull)
        {
            moving = false;
            return;
        }

        if (grid == null)
            return;

        // Steps toward the target and acts only once the position matches it exactly.
        _trans.position = _trans.position.Towards(target.position, Time.deltaTime * speed);

        if (_trans.position != target.position)
            return;

        // The link back to the previous node is freed before the next node is chosen, then the link
        // back from the new target is reserved, so no unit comes the other way along it.
        SetAvailability(target, lastNode, true);
        Connection next = behaviour.ChooseNextNode(target, lastNode);

        lastNode = target;
        target = grid.nodes[next.target];

        // Snaps to the reached node to remove any small error from stepping.
        _trans.position = lastNode.position;

        SetAvailability(target, lastNode, false);

    }

    void OnDestroy()
    {
        // On destroy, frees the link from the target back to the last node.
        if (lastNode != null)
            SetAvailability(target, lastNode, true); 
    }

    #endregion

    #region Giant

    private Transform _giant;

    /// <summary>
    /// Hands on the giants the scene's spawner spawns; a giant already spawned is handed on at once.
    /// </summary>
    public event Action<GameObject> onGiantSpawned
    {
        add
        {
            GiantSpawner spawner = FindObjectOfType<GiantSpawner>();
            if (spawner == null)
                return;

            spawner.onSpawned += value;
            if (spawner.instance != null)
                value(spawner.instance);
        }
        remove
        {
            GiantSpawner spawner = FindObjectOfType<GiantSpawner>();
            if (spawner != null)
                spawner.onSpawned -= value;
        }
    }

    void OnEnable()
    {
        onGiantSpawned += OnGiantSpawned;
    }

    void OnDisable()
    {
        onGiantSpawned -= OnGiantSpawned;
    }

    void OnGiantSpawned(GameObject giant)
    {
        _giant = giant.transform;
    }

    void LateUpdate()
    {
        if (autoRotate && _giant != null)
            transform.LookAt(new Vector3(_giant.position.x, transform.position.y, _giant.position.z));
    }

    #endregion

    #region Gizmo Debug

    void OnDrawGizmosSelected()
    {
    }

    #endregion
}
