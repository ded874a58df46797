/*
 * At start, sends GameOver to this object and its children and starts each body thrower's show,
 * one per frame; on destroy it broadcasts RestartSounds.
 */
using UnityEngine;

public partial class ResultScreenAnim : MonoBehaviour
{
    public BodyThrowers[] throwers;
    void Start()
    {
        BroadcastMessage("GameOver");
        OnGameOver();
    }

    void OnGameOver()
    {
        StartCoroutine(Throw());
    }

    /// <summary>
    /// Starts each thrower's show, one a frame.
    /// </summary>
    System.Collections.IEnumerator Throw()
    {
        foreach (BodyThrowers thrower in throwers)
        {
            thrower.BeginShow();
            yield return null;
        }
    }

    void OnDestroy()
    {
        BroadcastMessage("RestartSounds");
    }
}
