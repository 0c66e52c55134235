using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	// Sets the engine stand-in up as the program does: data kept in a fresh folder, and the
	// temporary database built once from the shipped resources through SqliteDatabase.
	public static class TestWorld
	{
		static bool databaseReady;

		public static void StartDatabase()
		{
			if (databaseReady) return;
			if (playerStarted)
			{
				// The game's start built the temporary database already: it is opened afresh
				// without running the game's frames.
				Open(SqliteDatabase.getTempDBPath());
				databaseReady = true;
				return;
			}
			Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Application.persistentDataPath);
			PlayerPrefs.Reload();
			Debug.enabled = false;
			GameObject holder = new GameObject("SqliteDatabase");
			holder.AddComponent<SqliteDatabase>();
			bool called = false;
			SqliteDatabase.instance.StartDB(SqliteDatabase.getTempDBPath(), delegate () { called = true; });
			Assert.True(EngineHost.RunUntil(() => called, 100000), "the database start never called back");
			databaseReady = true;
		}

		// Runs a database coroutine to its end without running frames.
		static void Open(string path)
		{
			System.Collections.Generic.Stack<System.Collections.IEnumerator> steps = new System.Collections.Generic.Stack<System.Collections.IEnumerator>();
			steps.Push(SqliteDatabase.instance.cStartDB(path, null));
			while (steps.Count > 0)
			{
				if (!steps.Peek().MoveNext()) steps.Pop();
				else if (steps.Peek().Current is System.Collections.IEnumerator inner) steps.Push(inner);
			}
		}

		static System.Collections.Generic.List<GameObject> made = new System.Collections.Generic.List<GameObject>();
		static string pathBefore;
		static Engine engineBefore;

		// An object of the house scene that a test needs, gone again at EndGame.
		public static T Make<T>() where T : Component
		{
			GameObject go = new GameObject(typeof(T).Name);
			made.Add(go);
			return go.AddComponent<T>();
		}

		// A new game in a save file of its own, as the house scene's Game starts it after
		// character creation: the Game object holds the engine and the engine makes the save.
		public static Engine NewGame()
		{
			StartDatabase();
			pathBefore = DAO.SQL.DBPATH;
			Open(Path.Combine(Application.persistentDataPath, Guid.NewGuid().ToString("N") + SqliteDatabase.DBDefaultExtension));
			if (Game.instance == null)
			{
				Make<AvatarCombination>();
				Make<Game>();
			}
			engineBefore = Game.instance.GetEngine();
			Game.createdYoutuber = new YoutuberController();
			Game.createdYoutuber.Init("Tester", new AvatarData(), YoutuberDAO.Perks.Undefined);
			Game.newChannelName = "Test channel";
			Engine engine = new Engine();
			Game.instance.SetEngine(engine);
			engine.createNewGame(ChannelDAO.ChannelType.Gaming);
			return engine;
		}

		// Leaves things as before NewGame; the temporary database is built afresh, as at a start.
		public static void EndGame()
		{
			if (Game.instance != null) Game.instance.SetEngine(engineBefore);
			foreach (GameObject go in made) UnityEngine.Object.DestroyImmediate(go);
			made.Clear();
			if (pathBefore == SqliteDatabase.getTempDBPath()) File.Delete(pathBefore);
			Open(pathBefore);
		}

		static bool playerStarted;

		// Starts the game as the program does (its scenes, scene 0, frames) and plays until the
		// main menu shows; later calls go back to the main menu. Saves go to a fresh folder.
		public static void ToMainMenu()
		{
			if (!playerStarted) StartFromSceneZero();
			else if (UIMainController.instance == null)
				Loader.LoadScene("main");
			Assert.True(EngineHost.RunUntil(() => UIMainController.instance != null && UILoading.instance != null && !UILoading.instance.IsShowing(), 2000), "the main menu never showed");
		}

		// Loads scene 0 as the program's start does (the first time, after registering the scenes).
		public static void StartFromSceneZero()
		{
			if (!playerStarted)
			{
				if (!databaseReady)
				{
					Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "tests-" + Guid.NewGuid().ToString("N"));
					Directory.CreateDirectory(Application.persistentDataPath);
					PlayerPrefs.Reload();
					Debug.enabled = false;
				}
				string config = Path.Combine(Application.persistentDataPath, "config");
				Directory.CreateDirectory(config);
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
				Scenes.RegisterAll();
				playerStarted = true;
			}
			SceneManager.LoadScene(0);
		}

		// The saves of earlier tests go (all but the one the database is open on), as the load
		// screen deletes them, so that the four slots do not fill up and New game starts one.
		public static void ClearSaves()
		{
			foreach (string save in SqliteDatabase.getSavegamesList())
				if (SqliteDatabase.getSaveGamePath(save) != DAO.SQL.DBPATH)
					File.Delete(SqliteDatabase.getSaveGamePath(save));
		}

		// A new game from the main menu through character creation to the first house, played as
		// the program plays it, and the frame after the load (the computer then closes any menu).
		public static Game ToHouse()
		{
			ToMainMenu();
			ClearSaves();
			Play("click buttonNew", "wait 100", "click /UICCMain/uiEditor/buttonNext", "click trait2",
				"click /UICCMain/uiPersonality/buttonNext", "click /UICCMain/uiChannels/buttonNext",
				"type inputText Ana", "type inputChannelName Ana Tube", "click /UICCMain/uiName/buttonNext");
			Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "habitacio_marc_house0", 1000), "the house never came");
			Assert.True(EngineHost.RunUntil(() => Game.instance.loaded && !UILoading.instance.IsShowing(), 2000), "the house never loaded");
			Play("wait");
			return Game.instance;
		}

		// A friend hired (as asking him to collaborate does) and the game moved to the third house,
		// whose two desks take him (as the house-info screen moves); the friend hired.
		public static DAO.Friend_data HireAndMoveToThirdHouse(Engine e)
		{
			DAO.Friend_data friend = FriendData.FindFriends().Find(f => f.Relation == (long)FriendData.EFriendRelation.Friend);
			FriendData.IncreaseRelation(friend, false);
			e.current_house = 2;
			Game.instance.loading = true;
			Game.currentEngine = e;
			Loader.LoadRoom();
			Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "habitacio_marc_house2" && Game.instance.loaded && !UILoading.instance.IsShowing(), 1000), "never moved");
			return friend;
		}

		// The same in a new game with the tutorial off; the collaborator, once he is in.
		public static PlayerStateManager ToThirdHouseWithCollaborator()
		{
			Engine e = ToHouse().GetEngine();
			e.tutorial.istutorialActive = false;
			HireAndMoveToThirdHouse(e);
			PlayerStateManager collaborator = Game.instance.player[1];
			Assert.True(EngineHost.RunUntil(() => collaborator.currentStateEnum == EPlayerStates.PS_Idle, 600), "never came in");
			return collaborator;
		}

		// The typed name of a character's body (what the mouse picks it by) among the shown ones.
		public static string BodyOf(PlayerStateManager character)
		{
			int n = 1;
			while (EngineHost.Find("Bip001#" + n).GetComponentInParent<PlayerStateManager>() != character) n++;
			return "Bip001#" + n;
		}

		// The place among the shown menu's buttons ("btn", from 0) of the entry whose text is that
		// literal's; -1 when none is.
		public static int MenuEntry(string literal)
		{
			return EngineHost.AllObjects().Where(o => o.name == "btn" && o.activeInHierarchy).ToList().FindIndex(b => b.transform.parent.Find("textFilter").GetComponent<UnityEngine.UI.Text>().text == LocaleManager.getLiteral(literal));
		}

		// Plays typed lines as the program reads them.
		public static void Play(params string[] lines)
		{
			foreach (string line in lines) Program.Run(line);
		}

		public static string TextOf(string path)
		{
			GameObject go = EngineHost.Find(path);
			Assert.True(go != null, path + " is not shown");
			return go.GetComponent<UnityEngine.UI.Text>().text;
		}
	}
}
