/*
 * Shows the splash for at least four seconds while the database starts, then loads the "main"
 * scene. Once the database is ready, a key or click can skip the rest of the wait.
 */
using UnityEngine;

public class Splashscreen : MonoBehaviour {

	bool hasJumped;
	float startTime;
	bool canEscapeScene;


	// Use this for initialization
	void Start()
	{
		GameCursor.instance.SetCursor(GameCursor.CursorType.NORMAL);
		startTime = Time.realtimeSinceStartup;
		SqliteDatabase.instance.StartDB(SqliteDatabase.getTempDBPath(),delegate() {
			float timeElapsed = Time.realtimeSinceStartup-startTime;
			if(timeElapsed < 4.0f)
			{
				// E.g. if the database is ready after 1.5 s, the jump is scheduled 2.5 s later.
				Invoke("JumpToMain", 4.0f - timeElapsed);
				canEscapeScene = true;
			}
			else
			{
				JumpToMain();
			}
		});

	}

	void JumpToMain()
	{
		// The scheduled Invoke and a key press can both call this; only the first call goes
		// through.
		if (hasJumped) {
			return;
		} else {
			hasJumped = true;
		}
		CancelInvoke ();
		SoundManager.setCurrentMusic ("menu_music");
		Loader.LoadScene ("main");
	}

	void Update()
	{
		if(Input.anyKey | Input.GetMouseButton(0))
		{
			if(canEscapeScene)
			{
				JumpToMain();
			}
		}
	}
}
