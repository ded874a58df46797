using System;
using System.Collections.Generic;

/// <summary>
/// Named messages with one argument: listeners added under a name are called by each Broadcast of
/// that name, such as "OnGiantSpawned" with the new giant.
/// </summary>
public static class Messenger<T>
{
    private static Dictionary<string, Action<T>> _listeners = new Dictionary<string, Action<T>>();

    public static void AddListener(string message, Action<T> listener)
    {
        Action<T> listeners;
        _listeners.TryGetValue(message, out listeners);
        _listeners[message] = listeners + listener;
    }

    public static void RemoveListener(string message, Action<T> listener)
    {
        Action<T> listeners;
        if (_listeners.TryGetValue(message, out listeners))
            _listeners[message] = listeners - listener;
    }

    public static void Broadcast(string message, T arg)
    {
        Action<T> listeners;
        if (_listeners.TryGetValue(message, out listeners) && listeners != null)
            listeners(arg);
    }
}
