using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Imágenes de la interfaz por su ruta en Resources ("Other/arrow_face", "Store/Cloth/...").
/// cLoadUIImages registra las rutas del índice "ui_images" (una por línea); cada sprite se carga
/// la primera vez que se pide.
/// </summary>
public class AssetsLoader
{
	public class UIImage
	{
		public string path;
		private Sprite _sprite;

		public UIImage(string _path)
		{
			path = _path;
		}

		public Sprite sprite
		{
			get
			{
				if (_sprite == null)
					_sprite = Resources.Load<Sprite>(path);
				return _sprite;
			}
		}
	}

	private const string indexResource = "ui_images";
	private const int entriesPerFrame = 100;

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

	public static Dictionary<string, UIImage> images = new Dictionary<string, UIImage>();

	private bool loaded = false;

	public IEnumerator cLoadUIImages()
	{
		if (loaded)
			yield break;
		TextAsset index = Resources.Load<TextAsset>(indexResource);
		string[] lines = index.text.Split('\n');
		for (int i = 0; i < lines.Length; i++)
		{
			string path = lines[i].Trim();
			if (path.Length > 0 && !images.ContainsKey(path))
				images.Add(path, new UIImage(path));
			if (i % entriesPerFrame == entriesPerFrame - 1)
				yield return null;
		}
		loaded = true;
	}
}
