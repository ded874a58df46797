/*
 * Shows queued banner messages one at a time. Each request becomes an enumerator in a list, and
 * OnGUI steps the first one by hand with MoveNext, so it advances once per OnGUI call; the
 * enumerator sets the message and banner width that OnGUI draws.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class Notifications : MonoBehaviour
{
    [System.Serializable]
    public class MessageInfo
    {
        public string text;
        public string title;
        public float time;
        public MessageInfo(string text, string title, float time)
        {
            this.text = text;
            this.title = title;
            this.time = time;
        }
    }

    private const float animInTime = 0.5f;
    private const float animOutTime = 0.5f;
    public Texture2D background;
    public GUIStyleAsset textStyle;
    public GUIStyleAsset titleStyle;

    private List<IEnumerator> messages;
    MessageInfo currentMessage;

    float progress { set { _progress = value; } }
    private float _progress;

    private void Start()
    {
        // Created in Start, so ShowTimedNotification needs Start to have run first.
        messages = new List<IEnumerator>();
    }

    public void ShowTimedNotification(string text, string title, float time)
    {
        ShowTimedNotification(new MessageInfo(text, title, time));
    }

    public void ShowTimedNotification(MessageInfo info)
    {
        // Only queues; nothing shows until OnGUI reaches this entry.
        messages.Add(_ShowTimedNotification(info));
    }

    /// <summary>
    /// Shows the message: the banner grows in over animInTime, stays for the message's time and
    /// shrinks away over animOutTime.
    /// </summary>
    private IEnumerator _ShowTimedNotification(MessageInfo info)
    {
        currentMessage = info;

        Timer t = new Timer(animInTime);
        while (!t.complete)
        {
            progress = t.normalized;
            yield return null;
        }

        // Pins the banner fully open even if the last timer step stopped short of 1.
        progress = 1f;
        t = new Timer(info.time);
        while (!t.complete) { yield return null; }

        t = new Timer(animOutTime);
        while (!t.complete)
        {
            progress = 1f - t.normalized;
            yield return null;
        }

        progress = 0f;
        currentMessage = null;
    }

    private void OnGUI()
    {
        if (messages.Count > 0)
        {
            // A finished enumerator is removed and the next one is stepped in the same call, so
            // there is no gap between messages.
            while(messages.Count > 0 && !messages[0].MoveNext())
            {
                messages.RemoveAt(0);
            }
        }

        if (messages.Count > 0 && currentMessage != null)
        {
            // Width follows progress: at 0.5 on a 1920-pixel screen the banner is 960 wide, a
            // quarter of the screen high and 25 pixels from the top.
            Rect rect = new Rect(0, 25, _progress * Screen.width, Screen.height / 4);

            GUI.DrawTexture(rect, background);

            GUI.BeginGroup(rect);

            GUI.Box(new Rect(0, 0, rect.width, 90), currentMessage.title, titleStyle.guiStyle);

            GUILayout.BeginArea(new Rect(0, 80, rect.width, 42));

            GUILayout.Box(currentMessage.text, textStyle.guiStyle);

            GUILayout.EndArea();

            GUI.EndGroup();
        }
    }
}
