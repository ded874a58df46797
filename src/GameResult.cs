using UnityEngine;

/// <summary>
/// Final summary handed to the hosting page; field names are kept so the page can read them.
/// </summary>
public class GameResult
{
    [NotRenamed]
    public int score;
    [NotRenamed]
    public int targets;
    [NotRenamed]
    public int animals;
    [NotRenamed]
    public int buildings;
    [NotRenamed]
    public AchievementStatus achievement1;
    [NotRenamed]
    public AchievementStatus achievement2;
    [NotRenamed]
    public AchievementStatus achievement3;
    [NotRenamed]
    public AchievementStatus achievement4;

    /// <summary>
    /// Category counts are passed as zero by SendEndData and filled in afterwards when lists are
    /// set.
    /// </summary>
    public GameResult(int score, int targets, int animals, int buildings, AchievementStatus achievement1, AchievementStatus achievement2, AchievementStatus achievement3, AchievementStatus achievement4)
    {
        this.score = score;
        this.targets = targets;
        this.animals = animals;
        this.buildings = buildings;
        this.achievement1 = achievement1;
        this.achievement2 = achievement2;
        this.achievement3 = achievement3;
        this.achievement4 = achievement4;
    }

    /// <summary>
    /// Whether the footprints were found and the fruit eaten in this game; nothing sets them yet.
    /// </summary>
    public bool footprintsPlayed;
    public bool fruitEaten;

    /// <summary>
    /// The counts per category, in the order of Statistic.
    /// </summary>
    public int[] statistics { get { return new int[] { targets, animals, buildings }; } }

    /// <summary>
    /// A statistic is shown when its count is above zero.
    /// </summary>
    public bool[] statisticIsActive { get { return new bool[] { targets > 0, animals > 0, buildings > 0 }; } }

    public AchievementStatus[] achievements { get { return new AchievementStatus[] { achievement1, achievement2, achievement3, achievement4 }; } }

    /// <summary>
    /// The score with the scores of the achievements earned.
    /// </summary>
    public int TotalScore()
    {
        int total = score;
        foreach (AchievementStatus a in achievements)
        {
            if (a != null) { total += a.score; }
        }
        return total;
    }

    /// <summary>
    /// The stars of the result: one for each achievement earned (an earned achievement has its
    /// score).
    /// </summary>
    public int Ranked()
    {
        int stars = 0;
        foreach (AchievementStatus a in achievements)
        {
            if (a != null && a.score > 0) { ++stars; }
        }
        return stars;
    }
}
