using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Radial context menu of a clicked object or character, opened through UISpawner.CreateMenu: one
/// button per entry on a circle around the centre, the object's name in the middle and a cancel
/// button. A click reports the entry's index to the callback; cancel reports -1.
/// </summary>
public class UICircularMenu : MonoBehaviour
{
	public delegate void OnItemClicked(int index);

	/// <summary>
	/// One entry: its text, the index the callback gets, and whether it can be clicked.
	/// </summary>
	public class MenuData
	{
		public string text;
		public int index;
		public bool clickable;

		public MenuData(string _text, int _index, bool _clickable = true)
		{
			text = _text;
			index = _index;
			clickable = _clickable;
		}
	}

	public Text labelTitle;
	public Button buttonCancel;
	// Template entry, a label on a button: it is cloned for each entry and stays hidden itself.
	public UIFilterItem itemTemplate;
	public float radius = 150f;

	// The object the menu was opened for.
	[System.NonSerialized]
	public TObject queEs;

	private OnItemClicked callback;
	private bool hideOnClick;
	private List<UIFilterItem> entries;

	void Awake()
	{
		entries = new List<UIFilterItem>();
		itemTemplate.gameObject.SetActive(false);
		buttonCancel.onClick.AddListener(OnButtonCancel);
	}

	/// <summary>
	/// Entries given as texts report their position in the array; clickable, when given, holds one
	/// flag per entry.
	/// </summary>
	public void Create(string[] items, bool _hideOnClick, OnItemClicked _callback, TObject _queEs, bool[] clickable = null)
	{
		MenuData[] data = new MenuData[items.Length];
		for (int i = 0; i < items.Length; i++)
		{
			data[i] = new MenuData(items[i], i, clickable == null || clickable[i]);
		}
		Create(data, _hideOnClick, _callback, _queEs);
	}

	public void Create(MenuData[] items, bool _hideOnClick, OnItemClicked _callback, TObject _queEs)
	{
		callback = _callback;
		hideOnClick = _hideOnClick;
		queEs = _queEs;

		TActionObject actionObject = queEs as TActionObject;
		labelTitle.text = actionObject != null ? actionObject.literalName : string.Empty;

		// Entries of an earlier opening are reused; only the missing ones are cloned.
		while (entries.Count < items.Length)
		{
			GameObject go = Instantiate(itemTemplate.gameObject);
			go.transform.SetParent(itemTemplate.transform.parent, false);
			go.transform.localScale = itemTemplate.transform.localScale;
			UIFilterItem entry = go.GetComponent<UIFilterItem>();
			entry.btn.onClick.AddListener(() => ItemClicked(entry));
			entries.Add(entry);
		}

		for (int i = 0; i < entries.Count; i++)
		{
			UIFilterItem entry = entries[i];

			if (i >= items.Length)
			{
				entry.gameObject.SetActive(false);
				continue;
			}

			// The first entry sits at the top and the rest follow clockwise, evenly spaced.
			float angle = Mathf.PI * 0.5f - i * 2f * Mathf.PI / items.Length;
			entry.transform.localPosition = new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0f) * radius;

			// The entry carries the index its click reports.
			entry.SetData(items[i].text, items[i].index);
			entry.btn.interactable = items[i].clickable;
			entry.gameObject.SetActive(true);
		}
	}

	void ItemClicked(UIFilterItem entry)
	{
		if (hideOnClick)
			gameObject.SetActive(false);

		callback((int)entry.data);
	}

	public void OnButtonCancel()
	{
		gameObject.SetActive(false);

		callback(-1);
	}
}
