using System;
using UnityEngine;

/// <summary>
/// Payload for one achievement; names are kept for the hosting page.
/// </summary>
public class AchievementStatus
{
    [NotRenamed]
    public int score;
    [NotRenamed]
    public float value;
    [NotRenamed]
    public float target;
    [NotRenamed]
    public int index;

    public AchievementStatus(int score, float value, float target, int index)
    {
        this.score = score;
        this.value = value;
        this.target = target;
        this.index = index;
    }

    /// <summary>
    /// What the result screen shows an achievement as.
    /// </summary>
    public static readonly AchievementStatus NotAchieved = new AchievementStatus(0, 0f, 1f, -1);
    public static readonly AchievementStatus Achieved = new AchievementStatus(0, 1f, 1f, -1);
}

public enum EasingType
{
    none,
    easeIn,
    easeOut,
    easeInOut,
    easeInOutMild,
    Linear = none,
    SlowInOut = easeInOut
};

public enum AnchorExt
{
    UpperLeft,
    UpperCenter,
    UpperRight,
    MiddleLeft,
    MiddleCenter,
    MiddleRight,
    LowerLeft,
    LowerCenter,
    LowerRight
};

/// <summary>
/// Picks the floater and sound style: Negative is used for word floaters, Positive for soldiers.
/// </summary>
public enum ScoreType
{
    Negative,
    Normal,
    Positive
}

public enum AttackDirection
{
    Front,
    Left,
    Right,
    back,
    front = Front,
    left = Left,
    right = Right
}

public enum AspectType
{
    scaleWithResolution,
    keepPixelSize,
    scaleHeight,
    scaleWidth,
    scaleHeightOnly,
    scaleWidthOnly,
    scaleSmart,
};

public enum PivotType
{
    none,
    fixedAlign,
    freeAlign
}

public enum CameraCutType
{
    crossfade,
    hardcut
}

public enum Direction
{
    N,
    NE,
    E,
    SE,
    S,
    SW,
    W,
    NW,
    East = E,
    West = W
}

/// <summary>
/// Common interface for path curves; the iterations counts control accuracy.
/// </summary>
public interface Curve
{
    ControlPoints points { get; }
    float length { get; }
    Vector3 GetPositionAlongCurve(float t);
    Vector3 DerivativeAt(float t);
    /// <summary>
    /// Joins this curve's end to the start of the next curve object's curve; null leaves it open.
    /// </summary>
    void ResolveConnection(CurveObject next);
    float Reparameterize(float time, int iterations);
    Bounds Boundingbox(int iterations);
    Curve Flipped();
    void DrawGizmos(int density);
}

public partial class SendEndData : MonoBehaviour
{
    /// <summary>
    /// Assigned in the editor; not read in the code here.
    /// </summary>
    public GameStats stats; //set in script in the editor
    public Scoring scoring; //set in script in the editor
    public UnitDescriptor.UnitType[] targets;
    public UnitDescriptor.UnitType[] animals;
    public UnitDescriptor.UnitType[] buildings;
    public Achievement[] achievements;

    void Start()
    {
    }
    void OnDestroy()
    {
    }
    
    void Update()
    {
    }

    /// <summary>
    /// Runs when ResultScreenAnim broadcasts GameOver.
    /// </summary>
    void OnGameOver()
    {
        // Exactly four achievements must be set, or indexing throws.
        GameResult result = new GameResult(scoring.current.score, 0, 0, 0, 
            GetAchievementStatusFor(achievements[0]),
            GetAchievementStatusFor(achievements[1]),
            GetAchievementStatusFor(achievements[2]),
            GetAchievementStatusFor(achievements[3]));

        // A null or empty category list leaves its count at zero.
        if (targets != null && targets.Length > 0)
        {
            result.targets = GetAmountFor(targets);
        }
        if (animals != null && animals.Length > 0)
        {
            result.animals = GetAmountFor(animals);
        }
        if(buildings != null && buildings.Length > 0)
        {
            result.buildings = GetAmountFor(buildings);
        }

        // Sends the result from a coroutine after all fields are filled.
        StartCoroutine(SendEndDataToVG(result));
    }

    /// <summary>
    /// The name ResultScreenAnim broadcasts.
    /// </summary>
    void GameOver() { OnGameOver(); }

    /// <summary>
    /// Hands the result on: it becomes the last game's result, waits to be saved, and is raised
    /// to the result screen.
    /// </summary>
    System.Collections.IEnumerator SendEndDataToVG(GameResult result)
    {
        ResultManagerInstance.gameResult = result;
        ResultManager.preSavedResult = result;
        GameState.OnGameResult(result);
        yield break;
    }

    /// <summary>
    /// How many units of these types were killed, destroyed or eaten.
    /// </summary>
    int GetAmountFor(UnitDescriptor.UnitType[] types)
    {
        int amount = 0;
        foreach (UnitDescriptor.UnitType type in types)
        {
            amount += GameStats.Count(type, Achievement.TriggerType.Killed)
                + GameStats.Count(type, Achievement.TriggerType.Destroyed)
                + GameStats.Count(type, Achievement.TriggerType.Eaten);
        }
        return amount;
    }

    /// <summary>
    /// Tests an achievement's rule against the counts: the value is the count of its trigger over
    /// its types, as a percentage of those spawned for Percent. An achievement met carries its score,
    /// one not met a score of 0.
    /// </summary>
    AchievementStatus GetAchievementStatusFor(Achievement achievement)
    {
        float value = 0f;
        float spawned = 0f;
        foreach (UnitDescriptor.UnitType type in achievement.types)
        {
            value += GameStats.Count(type, achievement.triggerType);
            spawned += GameStats.Spawned(type);
        }

        if (achievement.valueType == Achievement.ValueType.Percent)
        {
            value = spawned > 0f ? value / spawned * 100f : 0f;
        }

        bool met = achievement.conditionType == Achievement.ConditionType.MoreThanOrEqual
            ? value >= achievement.triggerValue
            : value <= achievement.triggerValue;

        return new AchievementStatus(met ? achievement.score : 0, value, achievement.triggerValue, achievement.index);
    }

    [Serializable]
    public class Achievement
    {
        /// <summary>
        /// Picks which counter an achievement tests.
        /// </summary>
        public enum TriggerType
        {
            Killed,
            Destroyed,
            Eaten
        }
        public enum ValueType
        {
            Value,
            Percent
        }
        public enum ConditionType
        {
            MoreThanOrEqual,
            /// <summary>
            /// Lets an achievement require staying at or under a limit.
            /// </summary>
            LessThenOrEqual
        }

        public int index;
        public UnitDescriptor.UnitType[] types;
        public TriggerType triggerType;
        public ConditionType conditionType;
        public float triggerValue;
        /// <summary>
        /// Value compares raw counts; Percent treats the trigger value as a share.
        /// </summary>
        public ValueType valueType;
        public int score;
    }
}
