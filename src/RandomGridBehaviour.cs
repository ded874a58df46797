using UnityEngine;

public partial class RandomGridBehaviour : GridBehaviour
{
    /// <summary>
    /// A setting read by the random grid behaviour.
    /// </summary>
    public bool canSharp;

    /// <summary>
    /// Any free way on; with canSharp the way straight back is as likely as the others.
    /// </summary>
    public override Connection ChooseNextNode(Node current, Node lastNode)
    {
        return AnyOf(Choices(current, canSharp ? null : lastNode));
    }
}
