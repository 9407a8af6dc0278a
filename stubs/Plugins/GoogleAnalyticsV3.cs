// Stand-in for the Google Analytics V3 Unity plugin: logs screens and events to the console.
public class GoogleAnalyticsV3 : UnityEngine.MonoBehaviour
{
	public static GoogleAnalyticsV3 instance;

	void Awake()
	{
		instance = this;
	}

	public void LogScreen(string title)
	{
		UnityEngine.Debug.Log("Analytics: screen " + title);
	}

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		UnityEngine.Debug.Log("Analytics: event " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
	}
}
