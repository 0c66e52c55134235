// Stand-in for the UnityEngine engine (not available here): Resources read from Assets/Resources.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] _bytes;
		public TextAsset(byte[] bytes) { _bytes = bytes; }
		public byte[] bytes { get { return _bytes; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(_bytes); } }
	}

	public static class Resources
	{
		public static string Folder { get { return Path.Combine(Application.dataPath, "Resources"); } }

		// A resource is named without its extension, as in the engine: "locales/locales" finds
		// Assets/Resources/locales/locales.txt or the file of that name with no extension.
		static string Find(string path)
		{
			string full = Path.Combine(Folder, path);
			if (File.Exists(full)) return full;
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			string file = Path.GetFileName(full);
			return Directory.GetFiles(dir).Where(f => Path.GetFileNameWithoutExtension(f) == file).OrderBy(f => f).FirstOrDefault();
		}

		public static Object Load(string path)
		{
			string file = Find(path);
			if (file == null) return null;
			return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileNameWithoutExtension(file) };
		}

		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
	}
}
