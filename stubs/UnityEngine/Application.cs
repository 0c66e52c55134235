// Stand-in for the UnityEngine engine (not available here): paths and facts about the program.
using System;
using System.IO;

namespace UnityEngine
{
	public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Icelandic = 19, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown }

	public static class Application
	{
		public static string companyName = "Company";
		public static string productName = "Game";
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static string dataPath = Path.Combine(AppContext.BaseDirectory, "Assets");

		public static int targetFrameRate = -1;
		public static ThreadPriority backgroundLoadingPriority = ThreadPriority.BelowNormal;
		public static string loadedLevelName { get { return SceneManagement.SceneManager.GetActiveScene().name; } }
		public static AsyncOperation LoadLevelAsync(string name) { return SceneManagement.SceneManager.LoadSceneAsync(name); }

		// Set by Quit; the start ends its frame loop when it is set.
		public static bool quitRequested { get; private set; }
		public static void Quit() { quitRequested = true; }

		// Kept per user, as the engine does; the start or a test may point it elsewhere.
		public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), companyName, productName);
	}
}
