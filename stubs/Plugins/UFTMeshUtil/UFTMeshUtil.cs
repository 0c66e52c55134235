// Stand-in for UFTMeshUtil, the mesh helper of the UFT texture-atlas tool for Unity (outside code).
// MaterialCombiner.cs asks it for the mesh an object draws: its MeshFilter's, or else its
// SkinnedMeshRenderer's.
using UnityEngine;

public static class UFTMeshUtil
{
	public static Mesh getObjectMesh(GameObject gameObject)
	{
		MeshFilter meshFilter = gameObject.GetComponent<MeshFilter>();
		if (meshFilter != null) return meshFilter.sharedMesh;
		SkinnedMeshRenderer skinnedMeshRenderer = gameObject.GetComponent<SkinnedMeshRenderer>();
		return skinnedMeshRenderer != null ? skinnedMeshRenderer.sharedMesh : null;
	}
}
