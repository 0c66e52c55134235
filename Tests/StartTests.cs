using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	// Scene 0 applies the settings and loads the splash, which opens the temporary database;
	// the loading screen then brings the main menu.
	public class StartTests
	{
		[Fact]
		public void TheSplashOpensTheDatabaseAndTheLoadingScreenBringsTheMainMenu()
		{
			TestWorld.StartFromSceneZero();
			EngineHost.RunFrame();
			Assert.Equal("splashscreen", SceneManager.GetActiveScene().name);
			Assert.Equal(GameCursor.CursorType.NORMAL, GameCursor.instance.current);

			// The splash stays at least four seconds, until the database is ready.
			EngineHost.RunFrames(60);
			Assert.Equal("splashscreen", SceneManager.GetActiveScene().name);

			Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "main", 2000), "the splash never left");
			Assert.Equal(SqliteDatabase.getTempDBPath(), DAO.SQL.DBPATH);

			TestWorld.ToMainMenu();
			Assert.False(UILoading.instance.IsShowing());
			Assert.False(UILoading.instance.screen.gameObject.activeSelf);
			Assert.Equal("New game", TestWorld.TextOf("/MainMenu/screenMain/buttonNew/label"));
		}
	}
}
