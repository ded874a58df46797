/*
 * Shows a word over the place of any single score addition of at least 250, chosen from three
 * thresholds.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScoreFloaters : MonoBehaviour
{
    public Scoring scoring; //set in script in the editor
    public Floaters floaters; //set in script in the editor
    readonly Dictionary<int, string> scoreMessages = new Dictionary<int, string>() {
            {250, "Hack"},
            {750, "Smash"},
            {2000, "Massacre"}
    };

    void Start() { scoring.onScoreAdded += OnScoreAdded; }
    void OnScoreAdded(int score, ScoreType scoreType, UnitDescriptor.UnitType type, Vector3 position, bool raging)
    {
        string message = "";
        foreach (KeyValuePair<int, string> kvp in scoreMessages)
        {
            // Keeps the last matching label in enumeration order; a score of 800 matches 250 and
            // 750 but not 2000.
            if (score >= kvp.Key) message = kvp.Value;
        }
        if (message != "" && score >= 250)
            floaters.Spawn(position, message, 2f, false, ScoreType.Negative);
    }
}
