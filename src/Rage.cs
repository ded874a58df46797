/*
 * Tracks a rage meter filled by eaten food. ProcessFood adds the food's nutritional value from
 * ScoringInfo, capped at maxRage, raises onEaten, and starts rage once the meter is full; the rage
 * coroutine then speeds up the listed animations, drains the meter over rageDuration and restores
 * everything before raising onDeactivated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class Rage : MonoBehaviour
{
    public const float RAGE_SPEED_MULTIPLIER = 1.3f;
    public float maxRage;
    public float rageDuration;
    public GiantMaterialFlasher matFlash;
    public List<string> rageAffectedAnimations;
    public PlayRandom rageAudio;

    private Floaters floaters;
    private AnimationProperties animationProperties;
    private List<AnimationEntry> rageAffectedEntries;
    private ScoringInfo _scoringInfo;
    private Transform _trans;

    /// <summary>
    /// Empty default handlers let the events be raised without a null check.
    /// </summary>
    public event Action onEaten = delegate { };
    public event Action onActivated = delegate { };
    public event Action onDeactivated = delegate { };

    public float currentRage { get; private set; }
    public bool raging { get; private set; }

    public float rage { get { return currentRage; } }
    public float max { get { return maxRage; } }

    /// <summary>
    /// The meter fills through levels 0 to 2; rage itself is level 3.
    /// </summary>
    public int currentLevel
    {
        // Example: maxRage 90 and currentRage 45 give (int)(0.5 * 3) = 1; a full meter before rage
        // starts also gives 3.
        get { return raging ? 3 : (int)(currentRage / maxRage * 3); }
    }

    private void Start()
    {
        _trans = GetComponent<Transform>();
        _scoringInfo = GetComponent<ScoringInfo>();
        floaters = GetComponentInChildren<Floaters>();
        rageAffectedEntries = new List<AnimationEntry>();
        animationProperties = GetComponent<AnimationProperties>();
    }

    public void ProcessFood(UnitDescriptor.UnitType unitType)
    {
        ScoringInfo.ObjectScore objectScore;
        // Types without a score entry, or a missing ScoringInfo, leave the meter unchanged but
        // still raise onEaten.
        if (_scoringInfo != null && _scoringInfo.scoresPerType != null && _scoringInfo.scoresPerType.TryGetValue(unitType, out objectScore))
        {
            currentRage = Mathf.Min(currentRage + objectScore.nutritionalValue, maxRage);
        }
        onEaten();
        // The raging check keeps food eaten during rage from starting a second routine.
        if (!raging && currentRage >= maxRage)
        {
            StartRage();
        }
    }

    private void StartRage()
    {
        raging = true;
        onActivated();
        StartCoroutine(RageRoutine());
    }

    /// <summary>
    /// For rageDuration seconds rage mode is on, the meter drains to empty, the giant pulses and its
    /// rage-affected clips play RAGE_SPEED_MULTIPLIER times as fast; then all is put back.
    /// </summary>
    private IEnumerator RageRoutine()
    {
        modeSwitcher.rageModeOn = true;

        if (matFlash)
            matFlash.RagePulse();
        if (rageAudio)
            rageAudio.Play();

        foreach (string clipName in rageAffectedAnimations)
        {
            AnimationEntry entry = animationProperties.GetEntry(clipName);
            entry.speed = RAGE_SPEED_MULTIPLIER;
            rageAffectedEntries.Add(entry);
        }

        float elapsed = 0f;
        while (elapsed < rageDuration)
        {
            // Example: rageDuration 4 and elapsed 1 put currentRage at three quarters of maxRage;
            // this overwrites whatever food adds meanwhile.
            currentRage = Mathf.Lerp(maxRage, 0f, elapsed / rageDuration);
            elapsed += Time.deltaTime;
            yield return null;
        }

        // The loop ends with the last lerp above 0, so the meter is zeroed here.
        currentRage = 0f;

        // Speeds go back to 1, whatever they were before rage.
        foreach (AnimationEntry entry in rageAffectedEntries)
            entry.speed = 1f;
        rageAffectedEntries.Clear();

        if (matFlash)
            matFlash.StopPulse();

        modeSwitcher.rageModeOn = false;
        raging = false;
        onDeactivated();
    }
}
