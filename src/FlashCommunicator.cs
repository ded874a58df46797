/*
 * Defines static callbacks and a communicator component that other code can call; every method
 * body here is empty, so each call returns at once without effect.
 */
using UnityEngine;

[NotRenamed]
[NotConverted]
public static class Callbacks
{
    [NotRenamed]
    public static void Initialize(object obj)
    {

    }

    [NotRenamed]
    public static void ShowHint(string key)
    {

    }

    [NotRenamed]
    public static void ShowFloater(float x, float y, string content, Color color, float scale)
    {

    }

    [NotRenamed]
    public static void OnLoadingFinished()
    {

    }

    [NotRenamed]
    public static void OnGameFinished(object obj)
    {

    }
}

/// <summary>
/// ApplicationControl fetches this component with GetComponent from its own object.
/// </summary>
public class FlashCommunicator : MonoBehaviour
{
    void Awake()
    {

    }

    void Initialize(object data)
    {

    }

    public void ShowHud()
    {

    }

    public void HideHud()
    {

    }

    public void Prepare()
    {

    }

    public void Play()
    {

    }

    public void Pause()
    {

    }

    public void Resume()
    {

    }

    public void Quit()
    {

    }
}
