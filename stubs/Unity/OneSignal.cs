// Stand-in for the outside push-notification SDK's OneSignal class, which is not available here:
// only the two members the game's OneSignalPlatform interface names.
public class OneSignal
{
    public enum LOG_LEVEL { NONE, FATAL, ERROR, WARN, INFO, DEBUG, VERBOSE }

    public delegate void NotificationReceived(string message, System.Collections.Generic.Dictionary<string, object> additionalData, bool isActive);
}
