/*
 * On each level load, reports the active scene's name as an analytics screen view.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Tracker : MonoBehaviour
{
	public GoogleAnalyticsV3 analytics;

	void OnLevelWasLoaded()
	{
		
		// With no static instance yet, this load goes unlogged.
		if (GoogleAnalyticsV3.instance == null) return;
		string str = SceneManager.GetActiveScene().name;

		GoogleAnalyticsV3.instance.LogScreen(str);
	}
}
