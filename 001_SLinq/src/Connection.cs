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

    public Connection(int target, Direction direction)
    {
        this.target = target;
        this.direction = direction;
    }
}
