/// <summary>
/// The side of the giant that the horizontal input last pointed to.
/// </summary>
public enum Side
{
	Left,
	Right
}
