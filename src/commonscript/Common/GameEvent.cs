/*
 * Routes events by tag to listeners kept in a static dictionary. The listeners of one tag form one
 * multicast delegate and run in the order they were added.
 */
using System;
using System.Collections.Generic;

public class GameEvent
{
    public string tag;

    public GameEvent(string _tag)
    {
        tag = _tag;
    }
}

public class GameEventDispatcher
{
    private static Dictionary<string, Action<GameEvent>> listeners = new Dictionary<string, Action<GameEvent>>();

    //监听某个事件
    public static void addEventListener(string tag, Action<GameEvent> listener)
    {
        Action<GameEvent> current;
        listeners.TryGetValue(tag, out current);
        // For a new tag current stays null, and null plus listener is just the listener.
        listeners[tag] = current + listener;
    }

    //派发事件给它的监听者
    public static void dispatcherEvent(string tag, GameEvent evt)
    {
        Action<GameEvent> current;
        if (listeners.TryGetValue(tag, out current))
        {
            current(evt);
        }
    }
}
