// Stand-in for the OneSignal push-notification SDK: only the types that OneSignalPlatform names.
public class OneSignal
{
	public enum LOG_LEVEL { NONE, ERROR, WARN, INFO, DEBUG }

	/// <summary>Receives a notification's JSON payload.</summary>
	public delegate void NotificationReceived(string jsonPayload);
}
