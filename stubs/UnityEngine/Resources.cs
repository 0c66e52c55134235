// Stand-in for the UnityEngine engine (not available here): Resources read from Assets/Resources.
// A file there loads as the kind of asset its extension names (text, image, sound); art is a blank
// placeholder named after the file. Prefabs cannot be files here: the start builds them with
// AddPrefab. A missing resource loads as null, as in the engine.
using System;
using System.Collections.Generic;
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
		static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		static readonly string[] images = { ".png", ".jpg", ".jpeg", ".tga", ".psd" };
		static readonly string[] sounds = { ".wav", ".ogg", ".mp3" };

		public static string Folder { get { return Path.Combine(Application.dataPath, "Resources"); } }

		// Stand-in: makes the prefab at a resource path. It is an asset, outside the scenes; the
		// start adds its components and children, and Instantiate makes live copies.
		public static GameObject AddPrefab(string path)
		{
			GameObject go = new GameObject(Path.GetFileName(path)) { assetRoot = true };
			prefabs[path] = go;
			return go;
		}

		// Stand-in: keeps another asset the start makes (an animator controller) at a resource path.
		public static void AddAsset(string path, Object asset)
		{
			prefabs[path] = asset;
		}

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

		static Object FromFile(string file, Type type)
		{
			string ext = Path.GetExtension(file).ToLowerInvariant(), name = Path.GetFileNameWithoutExtension(file);
			Object asset;
			if (images.Contains(ext))
			{
				Texture2D tex = new Texture2D(1, 1) { name = name };
				asset = type == typeof(Sprite) ? Sprite.Create(tex, new Rect(0f, 0f, 1f, 1f), new Vector2(0.5f, 0.5f)) : (Object)tex;
			}
			else if (sounds.Contains(ext)) asset = new AudioClip();
			else asset = new TextAsset(File.ReadAllBytes(file));
			asset.name = name;
			return type.IsInstanceOfType(asset) ? asset : null;
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (prefabs.TryGetValue(path, out Object prefab)) return systemTypeInstance.IsInstanceOfType(prefab) ? prefab : null;
			string file = Find(path);
			return file == null ? null : FromFile(file, systemTypeInstance);
		}
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		// Every asset of the type in the folder at the path (or the file at the path), in name order.
		public static T[] LoadAll<T>(string path) where T : Object
		{
			string dir = Path.Combine(Folder, path);
			IEnumerable<string> files = Directory.Exists(dir) ? Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal) : new[] { Find(path) }.Where(f => f != null);
			return files.Select(f => FromFile(f, typeof(T))).OfType<T>().ToArray();
		}

		public static AsyncOperation UnloadUnusedAssets() { AsyncOperation op = new AsyncOperation(() => { }); EngineHost.AddOperation(op); return op; }
	}
}
