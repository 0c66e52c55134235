using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Interface images by their path in Resources ("Other/arrow_face", "Store/Cloth/...").
/// Each sprite is loaded the first time it is asked for; cLoadUIImages preloads the paths of the
/// "ui_images" index (one a line), if there is one.
/// </summary>
public class AssetsLoader
{
	public class UIImage
	{
		public string path;
		private Sprite _sprite;
		private bool loaded = false;

		public UIImage(string _path)
		{
			path = _path;
		}

		public Sprite sprite
		{
			get
			{
				if (!loaded)
				{
					_sprite = Resources.Load<Sprite>(path);
					loaded = true;
				}
				return _sprite;
			}
		}
	}

	/// <summary>
	/// The images by path; a path is there if Resources has its sprite.
	/// </summary>
	public class UIImages
	{
		private Dictionary<string, UIImage> cache = new Dictionary<string, UIImage>();

		public UIImage this[string path]
		{
			get
			{
				UIImage image;
				if (!cache.TryGetValue(path, out image))
				{
					image = new UIImage(path);
					cache.Add(path, image);
				}
				return image;
			}
		}

		public bool ContainsKey(string path)
		{
			return this[path].sprite != null;
		}
	}

	private const string indexResource = "ui_images";
	private const int imagesPerFrame = 20;

	private static AssetsLoader _instance = null;

	public static AssetsLoader Instance
	{
		get
		{
			if (_instance == null)
				_instance = new AssetsLoader();
			return _instance;
		}
	}

	public static UIImages images = new UIImages();

	private bool preloaded = false;

	public IEnumerator cLoadUIImages()
	{
		if (preloaded)
			yield break;
		preloaded = true;
		TextAsset index = Resources.Load<TextAsset>(indexResource);
		if (index == null)
			yield break;
		string[] lines = index.text.Split('\n');
		for (int i = 0; i < lines.Length; i++)
		{
			string path = lines[i].Trim();
			if (path.Length > 0 && images[path].sprite == null)
				Debug.LogError("Could not find image: " + path);
			if (i % imagesPerFrame == imagesPerFrame - 1)
				yield return null;
		}
	}
}
