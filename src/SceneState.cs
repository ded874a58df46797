using UnityEngine;

using System.Collections.Generic;

/// <summary>
/// What the level's phases share: the entities a camera can aim at, the scene's state and the
/// state machine that holds renderers locked away during play.
/// </summary>
public static class SceneState
{
    public enum State
    {
        None,
        BossInPursuit
    }

    /// <summary>
    /// The spawned giant, the giant model shown in cutscenes and the end boss; each may be unset.
    /// </summary>
    public static GameObject mainGiantEntity;
    public static GameObject mainModelEntity;
    public static GameObject endBossEntity;

    private static State _state = State.None;

    /// <summary>
    /// Setting a new state raises GameEvents.GameStateChanged.
    /// </summary>
    public static State state
    {
        get { return _state; }
        set
        {
            if (_state == value)
                return;

            _state = value;
            GameEvents.RaiseGameStateChanged();
        }
    }

    public static StateMachine fsm = new StateMachine();

    public class StateMachine
    {
        /// <summary>
        /// Renderers held hidden by the scene; a cutscene unlocks them all before it starts.
        /// </summary>
        public List<Renderer> lockedRenderers = new List<Renderer>();

        public void UnlockAllRenderers()
        {
            foreach (Renderer renderer in lockedRenderers)
            {
                if (renderer != null)
                    renderer.enabled = true;
            }

            lockedRenderers.Clear();
        }
    }
}
