/*
 * Finds a navigation-mesh point on a circle around center by trying 18 directions 20 degrees
 * apart, accepting the first sample within 0.1 units.
 */
using UnityEngine;

using UnityEngine.UI;



public static class GameHelper
{
	public static bool GetNavMeshPositionAnywhereInRadius(Vector3 center, float radius, ref Vector3 result)
	{
		Vector3 forward = Vector3.forward;
		for (float angle = 0f; angle < 360f; angle += 20f)
		{
			Vector3 direction = Quaternion.Euler(0f, angle, 0f) * -forward;
			Vector3 samplePoint = center + direction.normalized * radius;
			NavMeshHit hit;
			if (NavMesh.SamplePosition(samplePoint, out hit, 0.1f, -1))
			{
				result = hit.position;
				return true;
			}
		}
		return false;
	}
}
