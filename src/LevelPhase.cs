/*
 * Base for level phases. ActivatePhase marks the phase running and calls OnActivate. A subclass
 * sets ingamePhaseComplete, and the next Update completes the phase: the unlocks objects are
 * activated, the deactivates objects are deactivated, every phase in LevelSetup is marked
 * completed and OnCompleted runs. A game over while running fails the phase in the same way, with
 * unlockOnFailure and OnFailure. The game-over handler is held only while the component is
 * enabled.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract partial class LevelPhase : MonoBehaviour
{
    public List<LevelPhase> unlocks;
    public List<LevelPhase> deactivates;
    public List<LevelPhase> unlockOnFailure;
    
    protected CameraControl _cameraControl;

    public bool _running = false;
    bool _completed, _failed;
    public bool completed { set { _completed = value; UpdateRunning(); } }
    public bool failed { set { _failed = value; UpdateRunning(); } }

    public bool running { get { return _running; } private set { _running = value; } }

    /// <summary>
    /// Set by a phase once its goal is reached; the phase's next Update completes it.
    /// </summary>
    protected bool ingamePhaseComplete;

    void UpdateRunning()
    {
        // Either flag set stops the phase; clearing both makes it run again.
        if (_completed || _failed)
            running = false;
        else
            running = true;
    }

    public void ActivatePhase(MonoBehaviour activator)
    {
        running = true;
        OnActivate();
    }

    void Complete()
    {
        for (int i = 0; i < unlocks.Count; i++)
            unlocks[i].gameObject.SetActive(true);
        for (int i = 0; i < deactivates.Count; i++)
            deactivates[i].gameObject.SetActive(false);

        // Every phase of the level setup is marked, not only this one, so all of them stop
        // running.
        foreach (LevelPhase lp in LevelSetup.instance.phases)
            lp.completed = true;

        // Cleared so the next Update does not complete the phase again.
        ingamePhaseComplete = false;

        OnCompleted();
    }

    void Fail()
    {
        for (int i = 0; i < unlockOnFailure.Count; i++)
            unlockOnFailure[i].gameObject.SetActive(true);

        foreach (LevelPhase lp in LevelSetup.instance.phases)
            lp.failed = true;

        ingamePhaseComplete = false;

        OnFailure();
    }

    void Start()
    {
    }

    void Update()
    {
        if (ingamePhaseComplete)
            Complete();
    }

    void OnEnable()
    {
        GameState.OnGameOver += OnGameOver;
    }

    void OnDisable()
    {
        GameState.OnGameOver -= OnGameOver;
    }

    /// <summary>
    /// The game ending while this phase runs fails it.
    /// </summary>
    void OnGameOver()
    {
        if (running)
            Fail();
    }

    /// <summary>
    /// Only coroutines are stopped here; flags are left to OnReset.
    /// </summary>
    public void Reset()
    {
        StopAllCoroutines();
        OnReset();
    }

    public virtual void Initialize()
    {
    }

    public virtual void OnActivate()
    {
    }

    public virtual void OnDeactivate()
    {
    }

    public virtual void OnCompleted()
    {
    }

    public virtual void OnFailure()
    {
    }

    public virtual void OnReset()
    {
    }


}
