/*
 * An empty component with only an explicit parameterless constructor.
 */
using UnityEngine;


public class DebugLines : MonoBehaviour
{
    public DebugLines()
    {
    }
}
