// Stand-in for GoogleAnalyticsV3, the Google Analytics plug-in for Unity (an outside
// analytics service that cannot be had here): the tracker object and the screen hits the
// game logs. Nothing is sent; the name of the screen reported last is kept.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public static GoogleAnalyticsV3 instance = null;

	public string lastScreen;

	void Awake()
	{
		instance = this;
	}

	public void LogScreen(string title)
	{
		lastScreen = title;
	}
}
