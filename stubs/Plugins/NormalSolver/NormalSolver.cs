// Stand-in for NormalSolver, the community mesh helper that recalculates a mesh's normals,
// smoothing only across faces that meet within a given angle (outside code). SkinnedMeshCombiner.cs
// calls it on the combined character mesh; the normals are worked out the same way and set.
using UnityEngine;
using System.Collections.Generic;

public static class NormalSolver
{
	public static void RecalculateNormals(Mesh mesh, float angle)
	{
		Vector3[] vertices = mesh.vertices;
		int[] triangles = mesh.triangles;
		Vector3[] normals = new Vector3[vertices.Length];
		float cosineThreshold = Mathf.Cos(angle * Mathf.Deg2Rad);

		// Each face's normal, and the faces that touch each vertex position.
		Vector3[] faceNormals = new Vector3[triangles.Length / 3];
		Dictionary<Vector3, List<int>> facesAt = new Dictionary<Vector3, List<int>>();
		for (int f = 0; f < faceNormals.Length; f++)
		{
			Vector3 a = vertices[triangles[f * 3]];
			faceNormals[f] = Vector3.Cross(vertices[triangles[f * 3 + 1]] - a, vertices[triangles[f * 3 + 2]] - a).normalized;
			for (int k = 0; k < 3; k++)
			{
				Vector3 p = vertices[triangles[f * 3 + k]];
				if (!facesAt.ContainsKey(p)) facesAt.Add(p, new List<int>());
				facesAt[p].Add(f);
			}
		}

		// A corner's normal averages the faces at its position that lie within the angle of its own face.
		for (int f = 0; f < faceNormals.Length; f++)
		{
			for (int k = 0; k < 3; k++)
			{
				Vector3 sum = Vector3.zero;
				foreach (int g in facesAt[vertices[triangles[f * 3 + k]]])
				{
					if (Vector3.Dot(faceNormals[f], faceNormals[g]) >= cosineThreshold) sum += faceNormals[g];
				}
				normals[triangles[f * 3 + k]] = sum.normalized;
			}
		}
		mesh.normals = normals;
	}
}
