using UnityEngine;

[System.Serializable]
public class Connection
{
    /// <summary>
    /// A target of -1 means no neighbour.
    /// </summary>
    public int target;
    public bool available;
    public Direction direction;

    /// <summary>
    /// Stands for the neighbour of a connection that has none.
    /// </summary>
    static readonly Node nullNode = new Node(Vector3.zero, new Vector2(0f, 0f)) { isNull = true };

    /// <summary>
    /// The node this connection leads to, in the navigators' grid.
    /// </summary>
    public Node current
    {
        get { return target >= 0 ? GridNavigator.grid.nodes[target] : nullNode; }
    }

    public Connection(int target, Direction direction)
    {
        this.target = target;
        this.direction = direction;
    }
}
