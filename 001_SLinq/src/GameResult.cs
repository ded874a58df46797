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
}
