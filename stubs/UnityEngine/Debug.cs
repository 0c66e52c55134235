// Stand-in for the UnityEngine engine (not available here): the log goes to the console.
using System;

namespace UnityEngine
{
	public class UnityException : Exception { }

	public static class Debug
	{
		// The program's start may silence the log; the game's own prints still reach the console.
		public static bool enabled = true;
		public static void Log(object message) { if (enabled) Console.WriteLine(message); }
		public static void LogWarning(object message) { Log("Warning: " + message); }
		public static void LogError(object message) { Log("Error: " + message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
		public static void LogException(Exception e) { Log("Exception: " + e); }
	}
}
