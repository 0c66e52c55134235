/*
 * Cuts one submesh out of a mesh into a standalone mesh that holds only the vertices its triangles
 * use.
 */
using UnityEngine;
using System.Collections.Generic;

public static class MeshCreationHelper
{	
	public static Mesh CreateMesh(Mesh oldMesh, int subIndex)
	{
		Mesh mesh = new Mesh();
		List<int> reducedTrianglesOfSubIndex = new List<int>();

		//Triangles are grouped by subMesh
		reducedTrianglesOfSubIndex.AddRange(oldMesh.GetTriangles(subIndex));
		List<Vector3> reducedVertices = new List<Vector3>();
		List<Vector2> reducedUVs = new List<Vector2>();

		Dictionary<int, int> remapIndices = new Dictionary<int, int>();

		int currentIndex = 0;
		// Kept vertices stay in their original order and get consecutive new indices; if the
		// submesh triangles use vertices 4, 7 and 9, these become 0, 1 and 2. Only positions and
		// UVs are copied.
		for(int i = 0; i < oldMesh.vertices.Length; i++)
		{
			if(reducedTrianglesOfSubIndex.Contains(i))
			{
				reducedVertices.Add(oldMesh.vertices[i]);
				reducedUVs.Add(oldMesh.uv[i]);
				remapIndices.Add(i, currentIndex);
				currentIndex++;
			}
		}

		int[] reducedTriangles = new int[reducedTrianglesOfSubIndex.Count];
		
		for(int i = 0; i < reducedTriangles.Length; i++)
		{
			reducedTriangles[i] = remapIndices[reducedTrianglesOfSubIndex[i]];
		}
		
		mesh.vertices = reducedVertices.ToArray();

		mesh.uv = reducedUVs.ToArray();
		mesh.triangles = reducedTriangles;
		
		// Bounds are recomputed from the reduced vertex set.
		mesh.RecalculateBounds();
		return mesh;
	}
}
