using UnityEngine;

/// <summary>
/// The achievements the result screen lists; an achievement rule of SendEndData names its
/// achievement by index. NUM_VALUES counts them.
/// </summary>
public enum Achievement
{
	SignedTheBack,
	WhereIsHe,
	NUM_VALUES
}
