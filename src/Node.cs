using UnityEngine;

[System.Serializable]
public class Node
{
    public bool isNull;
    public Connections connections;
    public Vector3 position;
    /// <summary>
    /// This node's place in the grid's node list, which connections name as their target.
    /// </summary>
    public int nodeIndex;

    public Node(Vector3 position, Vector2 coordinate)
    {
        this.position = position;
        // Each node starts with an east and a west connection, both with a target of -1.
        connections = new [] { new Connection(-1, Direction.East), new Connection(-1, Direction.West) };
    }
}
