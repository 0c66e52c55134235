using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Folding list of youtubers in the left menu of the profile screen (my team, friends,
/// following): one UIMyInfoMenuYoutuberItem row per youtuber added, the rows shown while the
/// list is open.
/// </summary>
public class UIMyInfoMenuYoutuber : MonoBehaviour
{
	// Parent of the rows, shown while the list is open.
	public RectTransform content;
	// Template row, cloned for each youtuber and hidden itself.
	public UIMyInfoMenuYoutuberItem itemTemplate;

	private List<UIMyInfoMenuYoutuberItem> items = new List<UIMyInfoMenuYoutuberItem>();

	public void Add(YoutuberController youtuber, UIMyInfoMenuYoutuberItem.delgate_OnClick callback, bool odd)
	{
		itemTemplate.gameObject.SetActive(false);

		GameObject go = Instantiate(itemTemplate.gameObject);
		go.transform.SetParent(content, false);
		go.transform.localScale = itemTemplate.transform.localScale;
		go.SetActive(true);

		UIMyInfoMenuYoutuberItem item = go.GetComponent<UIMyInfoMenuYoutuberItem>();
		item.Fill(youtuber, callback, odd);
		items.Add(item);
	}

	/// <summary>
	/// Removes every row.
	/// </summary>
	public void Empty()
	{
		for (int i = 0; i < items.Count; i++)
			Destroy(items[i].gameObject);

		items.Clear();
	}

	public void Open()
	{
		content.gameObject.SetActive(true);
	}

	public void Close()
	{
		content.gameObject.SetActive(false);
	}

	/// <summary>
	/// Marks the row of the given youtuber as the chosen one, searching from the last row added,
	/// and unmarks the others.
	/// </summary>
	public void SetActiveLastAdded(long youtuberId)
	{
		bool found = false;
		for (int i = items.Count - 1; i >= 0; i--)
		{
			if (!found && items[i].yid == youtuberId)
			{
				items[i].SetActive();
				found = true;
			}
			else
			{
				items[i].SetInactive();
			}
		}
	}
}
