/*
 * Merges the main textures of the listed renderers into one packed atlas and gives each renderer a
 * single new Standard material that uses it. A first pass numbers every material slot across all
 * renderers in order and maps the textured ones to an index in a list of distinct textures. The
 * atlas is packed from that list. A second pass walks the sub-meshes in the same order, rescales
 * their UVs into the matching atlas rectangle and installs a rebuilt mesh. The work starts from
 * Awake in a coroutine that finishes in its first step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MaterialCombiner : MonoBehaviour
{
    public Renderer[] renderers;
    public Color color;
    public float glossiness;
    public float metallic;

    public bool useMipMaps = true;
    public TextureFormat textureFormat = TextureFormat.RGB24;
    public int ansioLevel = 1;
    public FilterMode filterMode = FilterMode.Trilinear;
    public TextureWrapMode texMode = TextureWrapMode.Clamp;
    public TextureSize textureSize = TextureSize.TEX_1024x1024;

    public enum TextureSize
    {
        TEX_32x32 = 32,
        TEX_64x64 = 64,
        TEX_128x128 = 128,
        TEX_256x256 = 256,
        TEX_512x512 = 512,
        TEX_1024x1024 = 1024,
        TEX_2048x2048 = 2048,
        TEX_4096x4096 = 4096
    }

    void Awake()
    {
        PackMaterials();
    }

    public void PackMaterials()
    {
        StartCoroutine(cPack());
    }

    IEnumerator cPack()
    {

        int numSubs = 0;
        int indexTextures = 0;
        List<Texture2D> textures = new List<Texture2D>();
        // Maps a slot number, counted over every material of every renderer, to the texture's
        // index in textures, which is also its index in the packing result. Untextured slots get
        // no entry.
        Dictionary<int, int> dictionarySubPerIndexTexture = new Dictionary<int, int>();

        for (int i = 0; i < renderers.Length; i++)
        {
            var r = renderers[i];

            for (int j = 0; j < r.materials.Length; j++)
            {
                var m = r.materials[j];

                if (m.mainTexture != null)
                {
                    // A texture used by several materials is added once, and later slots reuse its
                    // first index. Slots using A, B, A give 0→0, 1→1, 2→0.
                    if (!textures.Contains(m.mainTexture as Texture2D))
                    {
                        dictionarySubPerIndexTexture.Add(numSubs, indexTextures);
                        Texture2D textoAdd = m.mainTexture as Texture2D;
                        textures.Add(textoAdd);
                        indexTextures++;
                    }
                    else
                    {
                        dictionarySubPerIndexTexture.Add(numSubs, textures.IndexOf(m.mainTexture as Texture2D));
                    }
                }

                numSubs++;
            }
        }

        Texture2D texAtlas = null;
        Rect[] packingResult = null;

        texAtlas = new Texture2D((int)textureSize, (int)textureSize, textureFormat, true, true);
        // Packs with 2 pixels of padding and at most textureSize pixels per side. The returned
        // rectangles are in 0–1 UV units, one per texture in list order.
        packingResult = texAtlas.PackTextures(textures.ToArray(), 2, (int)textureSize, true);

        texAtlas.anisoLevel = ansioLevel;
        texAtlas.filterMode = filterMode;
        texAtlas.wrapMode = texMode;

        Material newMaterial = new Material(Shader.Find("Standard"));
        newMaterial.name = "Atlas";
        newMaterial.SetFloat("_Glossiness", glossiness);
        newMaterial.SetFloat("_Metallic", metallic);
        newMaterial.mainTexture = texAtlas;
        newMaterial.color = color;

        // Advances once per sub-mesh, in the same renderer order that numSubs counted materials.
        // The lookup therefore lines up with the first pass when each renderer has as many
        // materials as sub-meshes.
        int currentSubMesh = 0;

        for (int i = 0; i < renderers.Length; i++)
        {
            var r = renderers[i];

            MeshFilter meshFilter = r.gameObject.GetComponent<MeshFilter>();

            Mesh newMesh = new Mesh();

            Mesh m = UFTMeshUtil.getObjectMesh(r.gameObject);

            Vector2[] originalUVs = m.uv;
            Vector2[] atlasUVs = originalUVs.Clone() as Vector2[];

            for (int sub = 0; sub < m.subMeshCount; sub++)
            {
                if (r.materials[sub].mainTexture == null)
                {
                    currentSubMesh++;
                    continue;
                }

                int indexRect = dictionarySubPerIndexTexture[currentSubMesh];
                int[] subTriangles = m.GetTriangles(sub);

                for (int t = 0; t < subTriangles.Length; t++)
                {
                    int j = subTriangles[t];
                    // Scales the UV into the texture's rectangle and offsets it. With a rectangle
                    // at (0.5, 0) sized 0.25 by 0.5, UV (0.4, 0.8) becomes (0.6, 0.4). A vertex
                    // shared by two sub-meshes keeps the later mapping.
                    atlasUVs[j] = new Vector2((originalUVs[j].x * packingResult[indexRect].width) + packingResult[indexRect].x, (originalUVs[j].y * packingResult[indexRect].height) + packingResult[indexRect].y);
                }

                newMesh.vertices = m.vertices;
                newMesh.triangles = m.triangles;
                newMesh.normals = m.normals;

                newMesh.uv = atlasUVs.Clone() as Vector2[];
                
                newMesh.RecalculateBounds();

                meshFilter.mesh = newMesh;

                currentSubMesh++;
            }

            // Each pass over a sub-mesh rewrites the same new mesh with the UVs remapped so far,
            // so the result holds the UVs of every textured sub-mesh.
            meshFilter.sharedMesh = newMesh;
            renderers[i].material = newMaterial;
        }

        Resources.UnloadUnusedAssets();
        yield break;
    }

}
