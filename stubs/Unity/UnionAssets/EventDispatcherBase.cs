// Stand-in for the outside event library UnionAssets.FLE (its EventDispatcherBase and CEvent), which
// is not available here: listeners by event name, and dispatch to them. It is compiled into the
// game's assembly (src/Game.csproj), as Unity compiles plug-in sources with the scripts, because it
// takes the game's own handler delegates (src/UnionAssets/FLE/).
using System.Collections.Generic;

namespace UnionAssets.FLE
{
    public class CEvent
    {
        public string name { get; private set; }
        public object data { get; private set; }
        public CEvent(string name, object data) { this.name = name; this.data = data; }
    }

    public class EventDispatcherBase
    {
        readonly Dictionary<string, List<EventHandlerFunction>> mListeners = new Dictionary<string, List<EventHandlerFunction>>();

        public void addEventListener(string eventName, EventHandlerFunction handler)
        {
            if (!mListeners.TryGetValue(eventName, out var list)) mListeners[eventName] = list = new List<EventHandlerFunction>();
            if (!list.Contains(handler)) list.Add(handler);
        }

        public void removeEventListener(string eventName, EventHandlerFunction handler)
        {
            if (mListeners.TryGetValue(eventName, out var list)) list.Remove(handler);
        }

        public void dispatchEvent(string eventName)
        {
            if (mListeners.TryGetValue(eventName, out var list))
                foreach (var handler in list.ToArray()) handler();
        }
    }
}
