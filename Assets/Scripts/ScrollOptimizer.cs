using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Culls the rows of a long scroll list. While run is on, each row of the content that was shown
/// when run was switched on is kept active only while it overlaps the scroll view. The screen turns
/// run off before it refills the rows and turns it on again once the layout has placed them, with
/// the content's LayoutGroup disabled so hidden rows do not move the others.
/// </summary>
public class ScrollOptimizer : MonoBehaviour
{
	public ScrollRect scrollRect;
	public bool run = false;

	private List<GameObject> rows = new List<GameObject>();
	private bool running = false;

	void LateUpdate()
	{
		if (!run)
		{
			// Rows stay as they are: the screen that stops the culling shows the rows it needs.
			running = false;
			return;
		}

		if (!running)
		{
			rows.Clear();
			foreach (Transform row in scrollRect.content)
			{
				if (row.gameObject.activeSelf)
					rows.Add(row.gameObject);
			}
			running = true;
		}

		// The scroll view's own rectangle is the visible area.
		Vector3 viewMin, viewMax;
		WorldBounds(scrollRect.transform as RectTransform, out viewMin, out viewMax);

		for (int i = 0; i < rows.Count; i++)
		{
			Vector3 rowMin, rowMax;
			WorldBounds(rows[i].transform as RectTransform, out rowMin, out rowMax);

			bool visible = rowMax.x >= viewMin.x && rowMin.x <= viewMax.x && rowMax.y >= viewMin.y && rowMin.y <= viewMax.y;
			if (rows[i].activeSelf != visible)
				rows[i].SetActive(visible);
		}
	}

	void WorldBounds(RectTransform rt, out Vector3 min, out Vector3 max)
	{
		Rect r = rt.rect;
		min = rt.TransformPoint(new Vector3(r.xMin, r.yMin, 0f));
		max = rt.TransformPoint(new Vector3(r.xMax, r.yMax, 0f));
	}
}
