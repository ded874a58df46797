/*
 * Turns eat and hit reports from this object's colliders into score: each report spawns a floating
 * "+N" label, adds its nutritional value times footMultiplier to Scoring, and posts an audio
 * notification.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ScoreEventListener : MonoBehaviour
{
    public Scoring scoring; //set in script in the editor
    public float footMultiplier = 1.0f;

    private ScoringInfo scInfo;
    private Floaters floaters;
    private AudioNotifications audioNotifications;

    private void Start()
    {
        scInfo = GetComponent<ScoringInfo>();
        floaters = GetComponentInChildren<Floaters>();
        GetComponent<EatCollider>().onPostScore += PostScore;
        GetComponent<HitCollider>().onPostScore += PostScore;
        audioNotifications = GetComponentInChildren<AudioNotifications>();
    }

    void OnDisable()
    {
        GetComponent<EatCollider>().onPostScore -= PostScore;
        GetComponent<HitCollider>().onPostScore -= PostScore;
    }

    void PostScore(HitInfo info)
    {
        // Soldier types rate as Positive for the label and audio; everything else rates Normal.
        ScoreType t = new List<UnitDescriptor.UnitType>()
        {
            UnitDescriptor.UnitType.FootSoldier,
            UnitDescriptor.UnitType.HorseSoldier,
            UnitDescriptor.UnitType.Spearman
        }.Contains(info.type) ? ScoreType.Positive : ScoreType.Normal;
        
        // Also tells the floater whether this object has BreathingSoundEffects.
        floaters.Spawn(info.worldPoint, string.Format("+{0}", (int)MathHelper.RoundTo(info.nutritionalValue, 10)), 2.0f, GetComponent<BreathingSoundEffects>() != null, t);
        // Always added as Normal; AddScore truncates, so 12.7 times 1.5 = 19.05 passes 19 before
        // rage and club adjustments.
        scoring.AddScore(info.nutritionalValue * footMultiplier, ScoreType.Normal, info.type, info.worldPoint);
        audioNotifications.Post(t);
    }
}
