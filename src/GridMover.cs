using UnityEngine;

/// <summary>
/// Marks a unit that walks the grid; its GridNavigator does the moving.
/// </summary>
public class GridMover : MonoBehaviour
{
}
