using UnityEngine;

[System.Serializable]
public class Node
{
    public bool isNull;
    public Connection[] connections;

    public Node(Vector3 position, Vector2 coordinate)
    {
        // Each node starts with an east and a west connection, both with a target of -1.
        connections = new [] { new Connection(-1, Direction.East), new Connection(-1, Direction.West) };
    }
}
