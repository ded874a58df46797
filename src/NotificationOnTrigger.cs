/*
 * On its first trigger entry, queues every listed message with the scene's Notifications, then
 * destroys its own object.
 */
using UnityEngine;

public class NotificationOnTrigger : MonoBehaviour
{
    public Notifications.MessageInfo[] messages;

    private void OnTriggerEnter()
    {
        foreach(Notifications.MessageInfo message in messages)
        {
            FindObjectOfType<Notifications>().ShowTimedNotification(message);
        }
        Destroy(gameObject);
    }
}
