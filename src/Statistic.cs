using UnityEngine;

/// <summary>
/// The statistics of a result, in the order of GameResult.statistics; NUM_VALUES counts them.
/// </summary>
public enum Statistic
{
	HumansEaten,
	AnimalsKilled,
	BuildingsDestroyed,
	NUM_VALUES
}
