using UnityEngine;

public partial class ResultScreenAnim : MonoBehaviour
{
    public BodyThrowers[] throwers;
    /// <summary>
    /// Notifies all children of game over, then runs this object's own handler too.
    /// </summary>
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
    /// Tells children to bring their sounds back when the result screen goes away.
    /// </summary>
    void OnDestroy()
    {
        BroadcastMessage("RestartSounds");
    }
}
