using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Gates the player's control of the giant: while a Paused state runs, PlayerInput reads no input.
/// </summary>
public class GiantInput : MonoBehaviour
{
    public enum State
    {
        Paused
    }

    /// <summary>
    /// States that each run for a time, beginning a delay after they were added.
    /// </summary>
    public class States
    {
        private class Entry
        {
            public State state;
            public float start;
            public float end;
        }

        private List<Entry> _entries = new List<Entry>();

        public void AddState(State state, float delay, float duration)
        {
            Entry entry = new Entry();
            entry.state = state;
            entry.start = Time.time + delay;
            entry.end = entry.start + duration;
            _entries.Add(entry);
        }

        /// <summary>
        /// Whether state runs now; states that ran out are dropped.
        /// </summary>
        public bool Has(State state)
        {
            _entries.RemoveAll(e => e.end <= Time.time);
            return _entries.Exists(e => e.state == state && e.start <= Time.time);
        }
    }

    public static GiantInput instance;

    public States state = new States();
    private bool _paused;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Input is turned off when a pause begins and on again when it ends.
    /// </summary>
    void Update()
    {
        bool paused = state.Has(State.Paused);

        if (paused != _paused)
        {
            _paused = paused;
            PlayerInput.enableInput = !paused;
        }
    }
}
