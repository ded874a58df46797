using UnityEngine;

using System.Collections.Generic;

/// <summary>
/// Holds the level's phases and runs them: all are initialized at the start, and each phase is
/// activated once its object is active, the first ones from the start and the others when a
/// finished phase unlocks them.
/// </summary>
public class LevelSetup : MonoBehaviour
{
    public static LevelSetup instance;

    public List<LevelPhase> phases;
    private List<LevelPhase> _activated = new List<LevelPhase>();

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        for (int i = 0; i < phases.Count; i++)
            phases[i].Initialize();
    }

    void Update()
    {
        for (int i = 0; i < phases.Count; i++)
        {
            if (phases[i].gameObject.activeInHierarchy && !_activated.Contains(phases[i]))
            {
                _activated.Add(phases[i]);
                phases[i].ActivatePhase(this);
            }
        }
    }
}
