using System;
using System.IO;
using UnityEngine;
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
			// A new game leaves its own save file open; the next start is a fresh one.
			if (databaseReady && DAO.SQL.DBPATH == SqliteDatabase.getTempDBPath()) return;
			Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Application.persistentDataPath);
			PlayerPrefs.Reload();
			Debug.enabled = false;
			if (SqliteDatabase.instance == null)
				new GameObject("SqliteDatabase").AddComponent<SqliteDatabase>();
			Open(SqliteDatabase.getTempDBPath());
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

		// A new game in a save file of its own, as the house scene's Game starts it after
		// character creation: the Game object holds the engine and the engine makes the save.
		public static Engine NewGame()
		{
			StartDatabase();
			Open(Path.Combine(Application.persistentDataPath, Guid.NewGuid().ToString("N") + SqliteDatabase.DBDefaultExtension));
			if (Game.instance == null)
			{
				new GameObject("AvatarCombination").AddComponent<AvatarCombination>();
				new GameObject("Game").AddComponent<Game>();
			}
			Game.createdYoutuber = new YoutuberController();
			Game.createdYoutuber.Init("Tester", new AvatarData(), YoutuberDAO.Perks.Undefined);
			Game.newChannelName = "Test channel";
			Engine engine = new Engine();
			Game.instance.SetEngine(engine);
			engine.createNewGame(ChannelDAO.ChannelType.Gaming);
			return engine;
		}
	}
}
