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
			if (databaseReady) return;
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
	}
}
