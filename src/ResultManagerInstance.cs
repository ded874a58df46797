using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The results of the game: the last result, how statistics and achievements are shown, and the
/// achievements and scores kept in the player's preferences.
/// </summary>
public static class ResultManagerInstance
{
	public class AchievementInfo
	{
		public string description;

		public AchievementInfo(string description) { this.description = description; }
	}

	private const string achievementKey = "achievement";
	private const string lastScoreKey = "lastScore";
	private const string bestScoreKey = "bestScore";

	/// <summary>
	/// The last game's result, set when SendEndData hands it on; an empty one before that.
	/// </summary>
	public static GameResult gameResult = new GameResult(0, 0, 0, 0, null, null, null, null);

	/// <summary>
	/// Whether both footprint items were found, which is worth a bonus.
	/// </summary>
	public static bool footprintsBonus;

	private static readonly StatisticsInfo[] statisticsInfo =
	{
		new StatisticsInfo("humans", StatisticsInfo.StatisticTexture.Good),
		new StatisticsInfo("animals", StatisticsInfo.StatisticTexture.Good),
		new StatisticsInfo("buildings", StatisticsInfo.StatisticTexture.Good)
	};

	private static readonly AchievementInfo[] achievementsInfo =
	{
		new AchievementInfo("Found the Fabled Footprints"),
		new AchievementInfo("Found Both Items")
	};

	public static StatisticsInfo GetStatisticsInfo(Statistic statistic)
	{
		return statisticsInfo[ (int)statistic ];
	}

	public static AchievementInfo GetAchievementsInfo(Achievement achievement)
	{
		return achievementsInfo[ (int)achievement ];
	}

	/// <summary>
	/// Keeps the achievement as achieved for good.
	/// </summary>
	public static void MaintainAchievement(Achievement achievement)
	{
		PlayerPrefs.SetInt(achievementKey + (int)achievement, 1);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// For each achievement: Achieved once kept (the result's earned achievements are kept), else
	/// NotAchieved; and as alpha the share of its target the result reached (0 when the result has
	/// none for it, and for all on the first screen of a result).
	/// </summary>
	public static void GetAchievementsStatuses(GameResult result, out List<AchievementStatus> statuses, out List<float> alphas, bool firstResultScreen)
	{
		statuses = new List<AchievementStatus>();
		alphas = new List<float>();

		for (int i = 0; i < (int)Achievement.NUM_VALUES; ++i)
		{
			AchievementStatus status = null;
			if (result != null)
			{
				foreach (AchievementStatus a in result.achievements)
				{
					if (a != null && a.index == i) { status = a; }
				}
			}

			bool kept = PlayerPrefs.GetInt(achievementKey + i, 0) == 1;

			if (!kept && status != null && status.score > 0)
			{
				MaintainAchievement((Achievement)i);
				kept = true;
			}

			statuses.Add(kept ? AchievementStatus.Achieved : AchievementStatus.NotAchieved);
			alphas.Add(!firstResultScreen && status != null && status.target != 0.0f ? Mathf.Clamp01(status.value / status.target) : 0.0f);
		}
	}

	/// <summary>
	/// Stores the result's total score as the last score, and as the best when it beats it.
	/// Nothing is saved without a result.
	/// </summary>
	public static void SaveResult(GameResult result)
	{
		if (result == null) { return; }

		int total = result.TotalScore();

		PlayerPrefs.SetInt(lastScoreKey, total);
		if (total > PlayerPrefs.GetInt(bestScoreKey, 0)) { PlayerPrefs.SetInt(bestScoreKey, total); }
		PlayerPrefs.Save();
	}
}
