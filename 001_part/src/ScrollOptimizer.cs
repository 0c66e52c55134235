using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Culls the rows of a long scroll list. While run is on, each row of the content that was shown
/// when run was switched on is kept active only while it overlaps the viewport. The screen turns
/// run off before it refills the rows and turns it on again once the layout has placed them, with
/// the content's LayoutGroup disabled so hidden rows do not move the others.
/// </summary>
public class ScrollOptimizer : MonoBehaviour
{
	public ScrollRect scrollRect;
	public bool run = false;

	private List<GameObject> rows = new List<GameObject>();
	private bool running = false;
	private Vector3[] corners = new Vector3[4];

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

		RectTransform viewport = scrollRect.viewport != null ? scrollRect.viewport : scrollRect.transform as RectTransform;
		Rect view = WorldRect(viewport);

		for (int i = 0; i < rows.Count; i++)
		{
			bool visible = view.Overlaps(WorldRect(rows[i].transform as RectTransform));
			if (rows[i].activeSelf != visible)
				rows[i].SetActive(visible);
		}
	}

	Rect WorldRect(RectTransform rt)
	{
		rt.GetWorldCorners(corners);
		return new Rect(corners[0].x, corners[0].y, corners[2].x - corners[0].x, corners[2].y - corners[0].y);
	}
}
