using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A node's connections; taken as a list of nodes they are the neighbours they lead to.
/// </summary>
[System.Serializable]
public class Connections : IEnumerable<Connection>
{
    public Connection[] items;

    public Connection this[int index] { get { return items[index]; } }
    public int Length { get { return items.Length; } }

    public IEnumerator<Connection> GetEnumerator()
    {
        return ((IEnumerable<Connection>)items).GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return items.GetEnumerator();
    }

    public static implicit operator Connections(Connection[] items)
    {
        return new Connections { items = items };
    }

    public static implicit operator List<Node>(Connections connections)
    {
        return connections.Where(c => c.target >= 0).Select(c => c.current).ToList();
    }
}
