using UnityEngine;

/// <summary>
/// Times a cutscene: interruptTimer counts from Initialize, and a press of any interrupt key moves
/// it past any wait so the cutscene ends early.
/// </summary>
public class CutsceneInterruptManager
{
    public Timer interruptTimer;
    private KeyCode[] _interruptKeys;

    public void Initialize(KeyCode[] interruptKeys)
    {
        _interruptKeys = interruptKeys;
        interruptTimer = new Timer();
    }

    /// <summary>
    /// Call once a frame while waiting.
    /// </summary>
    public void Update()
    {
        for (int i = 0; i < _interruptKeys.Length; i++)
        {
            if (Input.GetKeyDown(_interruptKeys[i]))
            {
                interruptTimer.AddOffset(float.PositiveInfinity);
                return;
            }
        }
    }
}
