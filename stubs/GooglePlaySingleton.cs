// Stand-in for the online leaderboard and cloud save service: nothing leaves the process; what is
// submitted is kept in memory for the host and tests to read.
using System.Collections.Generic;

public class GooglePlaySingleton
{
	public const string LeaderboardId2 = "leaderboard-2";

	public static readonly GooglePlaySingleton Instance = new GooglePlaySingleton();

	/// Scores submitted to the global leaderboard, oldest first.
	public readonly List<int> submittedScores = new List<int>();
	/// Scores saved to the cloud, oldest first.
	public readonly List<int> savedScores = new List<int>();

	public void SubmitScoreToGlobalLeaderboard(int score)
	{
		submittedScores.Add(score);
	}

	public void SaveCloudScore(int score)
	{
		savedScores.Add(score);
	}
}
