/*
 * Rebuilds all child skinned meshes as one SkinnedMeshRenderer on this object, driven by a fresh
 * copy of originalRoot used as the skeleton. cCombine remaps each source mesh's bone weights to
 * that copy by bone name, splits the meshes into submeshes and combines them. When packMaterials
 * is set, it bakes each material colour into a copy of its texture, packs those copies into one
 * atlas and shifts UVs into the atlas rects. The source renderers' parent objects are destroyed,
 * and GetSMR returns the result once cCombine has run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkinnedMeshCombiner : MonoBehaviour
{
	public GameObject originalRoot;
	[HideInInspector]
	public bool packMaterials;
	[HideInInspector]
	public int textureSize = 2048;
	public string shaderMaterial = "Standard";
	public GameObject root;
	public string rootToDelete = "Bip001";
	private SkinnedMeshRenderer skinnedMeshRenderer;
	/// <summary>
	/// Cleared on each combine; gets one entry per source submesh, in visiting order.
	/// </summary>
	private List<CombineInstance> combineInstances = new List<CombineInstance>();
	
	/// <summary>
	/// Null until cCombine has run.
	/// </summary>
	public SkinnedMeshRenderer GetSMR() { return skinnedMeshRenderer; }
	
	public IEnumerator cCombine()
	{
		Debug.Log( "Combining..." );
		float startTime = Time.realtimeSinceStartup;
		// A renderer from an earlier combine is removed at once, because Destroy is deferred and
		// GetComponentsInChildren below would still return it as a source.
		var currentSMR = this.gameObject.GetComponent<SkinnedMeshRenderer>();
		if( currentSMR != null )
		{
			DestroyImmediate( currentSMR );
		}

		//Resets
		skinnedMeshRenderer = null;
		if( root )
		{
			DestroyImmediate( root );
		}

		//Copy the skeleton from the original
		root = GameObject.Instantiate( originalRoot );
		root.name = "Bip001";
		root.transform.SetParent( transform );

		//Get all the smr inside
		SkinnedMeshRenderer[] smRenderers = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();

		//Get all the bones
		List<Transform> bones = new List<Transform>();
		// GetComponentsInChildren also returns root itself, so the root appears at both index 0
		// and index 1; name lookups resolve it to 0.
		bones.Add( root.transform );
		bones.AddRange( root.GetComponentsInChildren<Transform>() );

		List<BoneWeight> boneWeights = new List<BoneWeight>();
		combineInstances.Clear();

		//Create a list with the textures of all the materials
		List<Texture2D> textures = new List<Texture2D>();
		List<Material> materials = new List<Material>();
		int numSubs = 0;
		// Maps a running submesh number, counted over every renderer's material slots in order, to
		// an index into textures and packingResult.
		Dictionary<int, int> dictionarySubPerIndexTexture = new Dictionary<int, int>();
		int indexTextures = 0;
		if( packMaterials )
		{
			for( int i = 0; i < smRenderers.Length; i++ )
			{
				var smr = smRenderers[i];
				for( int j = 0; j < smr.materials.Length; j++ )
				{
					Material m = smr.materials[j];
					if( m.mainTexture != null )
					{
						if( !textures.Contains( m.mainTexture as Texture2D ) )
						{
							dictionarySubPerIndexTexture.Add( numSubs, indexTextures );

							Texture2D textoAdd = null;
							textoAdd = new Texture2D( m.mainTexture.width, m.mainTexture.height, TextureFormat.RGB24, true, true );
							Texture2D t = m.mainTexture as Texture2D;					
							Color[] colors = t.GetPixels( 0, 0, textoAdd.width, textoAdd.height );
							Color multSkin = m.color;
							for( int _c = 0; _c < colors.Length; _c++ )
							{
								// Multiplies in the material colour because the combined material
								// uses only the atlas. For example, pixel (1, 0.5, 0.5) with
								// colour (0.8, 0.8, 0.8) becomes (0.8, 0.4, 0.4).
								colors[_c] = colors[_c] * multSkin;
							}
							textoAdd.SetPixels( 0, 0, textoAdd.width, textoAdd.height, colors );
							textoAdd.Apply();
							textures.Add( textoAdd );
							indexTextures++;
						}
						else
						{
							dictionarySubPerIndexTexture.Add( numSubs, textures.IndexOf( m.mainTexture as Texture2D ) );
						}
					}
					numSubs++;
				}
			}
		}
		//Pack the textures into a atlas and get a list of uv
		Texture2D skinnedMeshAtlas = null;
		Rect[] packingResult = null;
		if( packMaterials )
		{
			skinnedMeshAtlas = new Texture2D( textureSize, textureSize, TextureFormat.RGB24, true, true );
			// Uses 2 px padding and a textureSize maximum, and returns one UV-space rect (0–1) per
			// input in the same order as textures.
			packingResult = skinnedMeshAtlas.PackTextures( textures.ToArray(), 2, textureSize, true );
			skinnedMeshAtlas.anisoLevel = 1;
			skinnedMeshAtlas.filterMode = FilterMode.Trilinear;
			skinnedMeshAtlas.wrapMode = TextureWrapMode.Clamp;
		}
		int currentSubMesh = 0;
		for( int s = 0; s < smRenderers.Length; s++ )
		{
			var smr = smRenderers[s];
			if( smr == null || smr.sharedMesh == null )
				Debug.LogError( "Null -> " + smr.name );

			//Read the boneWeights
			BoneWeight[] meshBoneweight = smr.sharedMesh.boneWeights;

			//Re-assign the bones to our new skeleton
			for( int b = 0; b < meshBoneweight.Length; b++ )
			{
				// Rebases each of the four influences from this renderer's bones array to the new
				// skeleton by name. If smr.bones[3] shares its name with bones[7], index 3 becomes
				// 7; a name not found gives -1.
				meshBoneweight[b].boneIndex0 = ConverIndex( meshBoneweight[b].boneIndex0, smr.bones, bones.ToArray() );
				meshBoneweight[b].boneIndex1 = ConverIndex( meshBoneweight[b].boneIndex1, smr.bones, bones.ToArray() );
				meshBoneweight[b].boneIndex2 = ConverIndex( meshBoneweight[b].boneIndex2, smr.bones, bones.ToArray() );
				meshBoneweight[b].boneIndex3 = ConverIndex( meshBoneweight[b].boneIndex3, smr.bones, bones.ToArray() );
			}
			boneWeights.AddRange( meshBoneweight );

			if( !packMaterials )
			{
				for( int j = 0; j < smr.materials.Length; j++ )
				{
					Material m = smr.materials[j];
					if( !materials.Contains( m ) )
					{
						materials.Add( m );
					}
				}
			}

			//Get the submeshes
			for( int sub = 0; sub < smr.sharedMesh.subMeshCount; sub++ )
			{
				Mesh m = MeshCreationHelper.CreateMesh( smr.sharedMesh, sub );
				//Modify uvs following the packingResult rects
				int indexRect;
				if( packMaterials && dictionarySubPerIndexTexture.TryGetValue( currentSubMesh, out indexRect ) )
				{
					// Scales and offsets UVs into this texture's rect. With x=0.5, y=0, width=0.5
					// and height=0.5, UV (0.2, 0.4) becomes (0.6, 0.2).
					Vector2[] originalUVs = m.uv;
					Vector2[] atlasUVs = new Vector2[originalUVs.Length];
					for( int i = 0; i < atlasUVs.Length; i++ )
					{
						atlasUVs[i] = new Vector2( originalUVs[i].x * packingResult[indexRect].width + packingResult[indexRect].x,
																 originalUVs[i].y * packingResult[indexRect].height + packingResult[indexRect].y );
					}
					m.uv = atlasUVs;
				}

				CombineInstance ci = new CombineInstance();
				ci.mesh = m;
				// Applies the world matrix so each part keeps its placement in the combined
				// vertices.
				ci.transform = smr.transform.localToWorldMatrix;
				combineInstances.Add( ci );
				currentSubMesh++;
			}
			//Delete the original meshes
			Destroy( smr.transform.parent.gameObject );
		}
		List<Matrix4x4> bindposes = new List<Matrix4x4>();
		for( int b = 0; b < bones.Count; b++ )
		{
			// Adds one bind pose per entry in bones, so bindposes lines up index for index with
			// r.bones.
			bindposes.Add( bones[b].worldToLocalMatrix );
		}
		SkinnedMeshRenderer r = this.gameObject.AddComponent<SkinnedMeshRenderer>();
		// The renderer stays disabled; enabling it is left to the caller.
		r.enabled = false;
		Mesh newMesh = new Mesh();
		//Add all the original meshes to a new one
		newMesh.CombineMeshes( combineInstances.ToArray(), packMaterials, true );

		r.material = null;
		if( packMaterials )
		{
			Material combinedMat = new Material( Shader.Find( shaderMaterial ) );
			combinedMat.mainTexture = skinnedMeshAtlas as Texture2D;
			r.material = combinedMat;
			// Para Standard
			r.material.SetFloat( "_Metallic", 0 );
			r.material.SetFloat( "_Glossiness", .01f );
		}
		else
		{
			r.materials = materials.ToArray();
		}
		r.bones = bones.ToArray();
		r.receiveShadows = false;
		// Set after CombineMeshes, which replaces the mesh data; the array needs one entry per
		// vertex.
		newMesh.boneWeights = boneWeights.ToArray();
		newMesh.bindposes = bindposes.ToArray();
		newMesh.RecalculateBounds();
		NormalSolver.RecalculateNormals( newMesh, 60f );
		newMesh.Optimize();
		r.sharedMesh = newMesh;
		skinnedMeshRenderer = r;
		Debug.Log( "Combining character took: " + ( Time.realtimeSinceStartup - startTime ) * 1000 + " ms" );
		// All the work happens before this point, so the coroutine ends on its first step.
		yield break;
	}
	/// <summary>
	/// Takes the name of poolOfBones[index] and returns the first position in allBones with that
	/// name, or -1 if none matches. It scans linearly on every call.
	/// </summary>
	int ConverIndex( int index, Transform[] poolOfBones, Transform[] allBones )
	{
		string boneName = poolOfBones[index].name;
		for( int i = 0; i < allBones.Length; i++ )
		{
			if( allBones[i].name == boneName )
			{
				return i;
			}
		}
		return -1;
	}
}
