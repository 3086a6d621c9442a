using System;
using System.Collections.Generic;

/// <summary>
/// Named battle events (the names of EventsType): listeners attach a handler to a name and every
/// handler attached to it gets the object passed to TriigerEvent.
/// </summary>
public class EventsMgr : ISingleton<EventsMgr>
{
    private readonly Dictionary<string, Action<object>> mEvents = new Dictionary<string, Action<object>>();

    public void AttachEvent(string name, Action<object> handler)
    {
        Action<object> handlers;
        mEvents.TryGetValue(name, out handlers);
        mEvents[name] = handlers + handler;
    }

    public void DetachEvent(string name, Action<object> handler)
    {
        Action<object> handlers;
        if (mEvents.TryGetValue(name, out handlers))
        {
            mEvents[name] = handlers - handler;
        }
    }

    public void TriigerEvent(string name, object param)
    {
        Action<object> handlers;
        if (mEvents.TryGetValue(name, out handlers) && handlers != null)
        {
            handlers(param);
        }
    }
}
