using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	// J1: scene 0 applies the settings and loads the splash, which opens the temporary database;
	// the loading screen then brings the main menu.
	public class StartTests
	{
		[Fact]
		public void TheSplashOpensTheDatabaseAndTheLoadingScreenBringsTheMainMenu()
		{
			TestWorld.StartFromSceneZero();
			EngineHost.RunFrame();
			Assert.Equal("splashscreen", SceneManager.GetActiveScene().name);
			Assert.NotNull(EngineHost.Find("Splashscreen"));
			Assert.Equal(GameCursor.CursorType.NORMAL, GameCursor.instance.current);

			// The splash stays at least four seconds, until the database is ready.
			EngineHost.RunFrames(60);
			Assert.Equal("splashscreen", SceneManager.GetActiveScene().name);

			Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "main", 2000), "the splash never left");
			Assert.Equal(SqliteDatabase.getTempDBPath(), DAO.SQL.DBPATH);
			DAO.Savegames version = new DAO.Savegames();
			version.GetAll();
			Assert.Equal(SqliteDatabase.DBVersion, version[0].Db_version);

			TestWorld.ToMainMenu();
			Assert.False(UILoading.instance.IsShowing());
			Assert.False(UILoading.instance.screen.gameObject.activeSelf);
			Assert.Equal("main", GoogleAnalyticsV3.instance.lastScreen);
			// What lives on from the splash: the database, the loading screen, the cursor.
			Assert.NotNull(EngineHost.Find("SqliteDatabase"));
			Assert.NotNull(EngineHost.Find("UILoading"));
			Assert.NotNull(EngineHost.Find("GameCursor"));
			Assert.Equal("New game", TestWorld.TextOf("/MainMenu/screenMain/buttonNew/label"));
		}
	}
}
