/*
 * Turns the inspector list of per-type scores into a lookup by unit type in Start; until then
 * scoresPerType is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ScoringInfo : MonoBehaviour
{
    public List<ObjectScore> scoresPerObject;

    public Dictionary<UnitDescriptor.UnitType, ObjectScore> scoresPerType { get; private set; }

    private void Start()
    {
        // ToDictionary throws if two entries share a type, so each type may appear once.
        scoresPerType = scoresPerObject.ToDictionary(v => v.type, v => v);
    }

    [Serializable]
    public class ObjectScore
    {
        public UnitDescriptor.UnitType type;
        public int eatScore;
        public int hitScore;
        public float nutritionalValue;
    }

    public class ScoreValues
    {
        public int eatScore;
        public int hitScore;
        public float nutritionalValue;
    }
}
