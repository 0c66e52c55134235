// Stand-in for the UnityEngine engine (not available here): cameras, renderers, materials,
// textures, sprites and meshes. Nothing is drawn: each keeps only the state the code reads back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TextureFormat { ARGB32 = 5, RGB24 = 3 }
	public enum RenderTextureFormat { ARGB32 = 0 }
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }
	public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public FilterMode filterMode;
		public TextureWrapMode wrapMode;
		public int anisoLevel = 1;
	}

	// The pixels are kept, so what the code writes it reads back.
	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height, format, mipmap, false) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}
		// A block of pixels, row by row from (x, y).
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			Color[] block = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++)
					if (x + i < width && y + j < height) block[j * blockWidth + i] = pixels[(y + j) * width + x + i];
			return block;
		}
		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++)
					if (x + i < width && y + j < height) pixels[(y + j) * width + x + i] = colors[j * blockWidth + i];
		}
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		// Lays the textures side by side in one row (with padding) and returns each one's rect in
		// 0..1 atlas coordinates; the atlas takes the size that holds them.
		public Rect[] PackTextures(Texture2D[] textures, int padding, int maximumAtlasSize, bool makeNoLongerReadable)
		{
			int w = 0, h = 0;
			foreach (Texture2D t in textures) { w += t.width + padding; h = Math.Max(h, t.height); }
			// Unlike the engine, which copies each texture's pixels into the atlas, the atlas
			// pixels here stay blank; only the atlas size and the rects are worked out.
			width = Math.Max(1, Math.Min(w, maximumAtlasSize)); height = Math.Max(1, Math.Min(h, maximumAtlasSize));
			pixels = new Color[width * height];
			Rect[] rects = new Rect[textures.Length];
			float x = 0f, total = Math.Max(1, w);
			for (int i = 0; i < textures.Length; i++)
			{
				rects[i] = new Rect(x / total, 0f, textures[i].width / total, h > 0 ? (float)textures[i].height / h : 0f);
				x += textures[i].width + padding;
			}
			return rects;
		}
		// Reads from the active render texture; nothing is rendered, so the pixels are blank.
		public void ReadPixels(Rect source, int destX, int destY) { }
		// There is no image codec here: the bytes are a blank placeholder image's size facts.
		public byte[] EncodeToPNG() { return Encode(); }
		public byte[] EncodeToJPG() { return Encode(); }
		byte[] Encode() { return System.BitConverter.GetBytes(width * 65536 + height); }
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 4) return false;
			// Any four or more bytes load here, read back as width * 65536 + height the way Encode
			// writes them; the engine instead decodes PNG or JPG data and returns false for bytes
			// it cannot decode.
			int v = System.BitConverter.ToInt32(data, 0);
			width = v / 65536; height = v % 65536;
			pixels = new Color[width * height];
			return true;
		}
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		public int antiAliasing = 1;
		public RenderTextureFormat format;
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
		/// <summary>
		/// The format argument is dropped, so the format field stays ARGB32 whatever is asked,
		/// unlike the engine.
		/// </summary>
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { }
		public void Release() { }
	}

	// A video texture: Play/Pause/Stop keep whether it plays.
	public class MovieTexture : Texture
	{
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { texture = texture, rect = rect, name = texture != null ? texture.name : "" };
		}
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader here; the engine returns null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	// Properties are kept by name, so what is set is read back.
	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		readonly HashSet<string> keywords = new HashSet<string>();
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			foreach (var kv in source.props) props[kv.Key] = kv.Value;
			keywords.UnionWith(source.keywords);
		}
		T Get<T>(string key, T fallback) { return props.TryGetValue(key, out object v) ? (T)v : fallback; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return Get("_MainTex_ST", Vector2.zero); } set { SetTextureOffset("_MainTex", value); } }
		public void SetColor(string name, Color value) { props[name] = value; }
		public Color GetColor(string name) { return Get(name, Color.white); }
		public void SetFloat(string name, float value) { props[name] = value; }
		public void SetInt(string name, int value) { props[name] = (float)value; }
		public void SetTexture(string name, Texture value) { props[name] = value; }
		public Texture GetTexture(string name) { return Get<Texture>(name, null); }
		public void SetTextureOffset(string name, Vector2 value) { props[name + "_ST"] = value; }
		public void EnableKeyword(string keyword) { keywords.Add(keyword); }
		public void DisableKeyword(string keyword) { keywords.Remove(keyword); }
	}

	public struct BoneWeight
	{
		public int boneIndex0, boneIndex1, boneIndex2, boneIndex3;
	}

	// Keeps its geometry; triangles set as a whole make one submesh.
	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public BoneWeight[] boneWeights = new BoneWeight[0];
		public Matrix4x4[] bindposes = new Matrix4x4[0];
		public Bounds bounds;
		List<int[]> submeshes = new List<int[]> { new int[0] };
		public int subMeshCount { get { return submeshes.Count; } }
		public int[] triangles
		{
			get { List<int> all = new List<int>(); foreach (int[] t in submeshes) all.AddRange(t); return all.ToArray(); }
			set { submeshes = new List<int[]> { (int[])value.Clone() }; }
		}
		public int[] GetTriangles(int submesh) { return (int[])submeshes[submesh].Clone(); }
		public void Optimize() { }
		public void RecalculateBounds()
		{
			if (vertices.Length == 0) { bounds = new Bounds(); return; }
			Vector3 min = vertices[0], max = vertices[0];
			foreach (Vector3 v in vertices)
			{
				min = new Vector3(Mathf.Min(min.x, v.x), Mathf.Min(min.y, v.y), Mathf.Min(min.z, v.z));
				max = new Vector3(Mathf.Max(max.x, v.x), Mathf.Max(max.y, v.y), Mathf.Max(max.z, v.z));
			}
			bounds = new Bounds((min + max) / 2f, max - min);
		}
		// Joins the meshes (moved by their matrices when useMatrices) into this one: one submesh
		// per mesh, or a single one when mergeSubMeshes.
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
		{
			List<Vector3> v = new List<Vector3>(), n = new List<Vector3>();
			List<Vector2> u = new List<Vector2>();
			List<int[]> subs = new List<int[]>();
			foreach (CombineInstance c in combine)
			{
				if (c.mesh == null) continue;
				int offset = v.Count;
				foreach (Vector3 p in c.mesh.vertices) v.Add(useMatrices ? c.transform.MultiplyPoint3x4(p) : p);
				// Normals are appended as they are, not turned by the matrix as the engine turns
				// them.
				n.AddRange(c.mesh.normals); u.AddRange(c.mesh.uv);
				foreach (int[] t in c.mesh.submeshes) subs.Add(Array.ConvertAll(t, i => i + offset));
			}
			vertices = v.ToArray(); normals = n.ToArray(); uv = u.ToArray();
			submeshes = mergeSubMeshes || subs.Count == 0 ? new List<int[]> { subs.SelectMany(t => t).ToArray() } : subs;
			RecalculateBounds();
		}
	}

	public struct CombineInstance
	{
		public Mesh mesh;
		public Matrix4x4 transform;
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
	}

	public class Renderer : Component
	{
		bool _enabled = true;
		public bool enabled { get { return _enabled; } set { _enabled = value; } }
		public bool receiveShadows = true;
		public Rendering.ShadowCastingMode shadowCastingMode = Rendering.ShadowCastingMode.On;
		Material[] _materials = { new Material((Shader)null) };
		// The engine gives a renderer its own copy of a shared material when .material is read.
		public Material material { get { return _materials.Length > 0 ? _materials[0] : null; } set { _materials = new[] { value }; } }
		/// <summary>
		/// This is the same object as material: reading material here makes no copy, so a change
		/// through either shows on every renderer holding that material.
		/// </summary>
		public Material sharedMaterial { get { return material; } set { material = value; } }
		public Material[] materials { get { return _materials; } set { _materials = value; } }
		/// <summary>
		/// A one-unit box at the object's position, whatever its mesh or scale; the engine gives
		/// the world bounds of what is drawn.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.one); } }
	}

	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}
	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;
		public Transform[] bones = new Transform[0];
		public Transform rootBone;
	}
	public class MeshFilter : Component
	{
		public Mesh mesh;
		public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
	}

	public class Light : Behaviour
	{
	}

	// Lighting is not computed; the emissive colour given to a renderer is kept on its material.
	public static class DynamicGI
	{
		public static void SetEmissive(Renderer renderer, Color color) { renderer.material.SetColor("_EmissionColor", color); }
	}

	public static class RenderSettings
	{
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
	}

	public static class QualitySettings
	{
		static int level = 3;
		public static int vSyncCount = 1;
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
	}

	public static class SystemInfo
	{
		/// <summary>
		/// These are fixed values, where the engine reports the running device.
		/// </summary>
		public static string graphicsDeviceName = "Stand-in";
		public static bool supportsImageEffects = true;
	}

	public class Camera : Behaviour
	{
		static Camera _main;
		// The enabled camera tagged MainCamera, as in the engine.
		public static Camera main
		{
			get
			{
				if (_main != null && _main.isActiveAndEnabled && _main.CompareTag("MainCamera")) return _main;
				foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = g.GetComponent<Camera>();
					if (c != null && c.enabled) return _main = c;
				}
				return null;
			}
		}
		public float fieldOfView = 60f;
		public RenderTexture targetTexture;
		public void Render() { }

		// A ray from the camera's position along its forward axis.
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, transform.forward); }
		// Projects with the camera's field of view onto a screen of Screen.width x Screen.height.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float f = Screen.height / 2f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			if (Mathf.Abs(local.z) < 1E-05f) return new Vector3(Screen.width / 2f, Screen.height / 2f, local.z);
			return new Vector3(Screen.width / 2f + local.x * f / local.z, Screen.height / 2f + local.y * f / local.z, local.z);
		}
	}
}

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}
