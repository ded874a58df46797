using UnityEngine;

public partial class RandomGridBehaviour : GridBehaviour
{
    /// <summary>
    /// A setting read by the random grid behaviour.
    /// </summary>
    public bool canSharp;
}
