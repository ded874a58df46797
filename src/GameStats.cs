/*
 * Counts, per unit type, how many units were started, spawned, killed, eaten and destroyed, all on
 * one static instance that the static Register methods and the readers go through. Awake makes the
 * newest GameStats that instance, and Start then creates an entry for every UnitType with one
 * start counted. RegisterSpawn can also create entries on demand, but the kill, eat and death
 * counters expect the type's entry to exist already. Count and Spawned return 0 for anything
 * missing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameStats : MonoBehaviour
{
    Dictionary<UnitDescriptor.UnitType, Stats> stats;
    /// <summary>
    /// Shared by all static methods; a later GameStats replaces it in its own Awake.
    /// </summary>
    static GameStats instance;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        foreach (UnitDescriptor.UnitType t in Enum.GetValues(typeof(UnitDescriptor.UnitType)))
        {
            RegisterStart(t);
        }
    }

    /// <summary>
    /// With no instance yet, nothing is counted.
    /// </summary>
    static void RegisterStart(UnitDescriptor.UnitType type)
    {
        if (instance == null)
            return;
        if (instance.stats == null)
            instance.stats = new Dictionary<UnitDescriptor.UnitType, Stats>();
        if (!instance.stats.ContainsKey(type))
            instance.stats.Add(type, new Stats());
        instance.stats[type].amountStarted += 1;
    }

    public static void RegisterSpawn(UnitDescriptor.UnitType type)
    {
        // Also counts a start and makes sure the entry exists, so the index on the next line finds
        // it.
        RegisterStart(type);
        if (instance != null)
            instance.stats[type].amountSpawned += 1;
    }

    public static void RegisterKill(UnitDescriptor.UnitType type)
    {
        // Indexes the dictionary directly, so the type needs an entry from Start or RegisterSpawn
        // first.
        if (instance != null)
            instance.stats[type].amountKilled += 1;
    }
    public static void RegisterEat(UnitDescriptor.UnitType type)
    {
        if (instance != null)
            instance.stats[type].amountEaten += 1;
    }
    public static void RegisterDeath(UnitDescriptor.UnitType type)
    {
        if (instance != null)
            instance.stats[type].amountDestroyed += 1;
    }

    /// <summary>
    /// How many of a type were killed, destroyed or eaten; 0 before Start or without an instance.
    /// </summary>
    public static int Count(UnitDescriptor.UnitType type, SendEndData.Achievement.TriggerType trigger)
    {
        Stats s;
        if (instance == null || instance.stats == null || !instance.stats.TryGetValue(type, out s))
            return 0;
        switch (trigger)
        {
            case SendEndData.Achievement.TriggerType.Killed: return s.amountKilled;
            case SendEndData.Achievement.TriggerType.Destroyed: return s.amountDestroyed;
            // The only trigger left here is Eaten, which reads the eaten count.
            default: return s.amountEaten;
        }
    }

    public static int Spawned(UnitDescriptor.UnitType type)
    {
        Stats s;
        if (instance == null || instance.stats == null || !instance.stats.TryGetValue(type, out s))
            return 0;
        return s.amountSpawned;
    }

    /// <summary>
    /// Per-type counters, read through Count and Spawned.
    /// </summary>
    class Stats
    {
        public int amountStarted;
        public int amountSpawned;
        public int amountKilled;
        public int amountEaten;
        public int amountDestroyed;
    }
}
