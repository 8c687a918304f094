using UnityEngine;

public delegate void EventHandlerFunction();
/// <summary>
/// Like EventHandlerFunction, but passes the event as a CEvent.
/// </summary>
public delegate void DataEventHandlerFunction(CEvent e);
