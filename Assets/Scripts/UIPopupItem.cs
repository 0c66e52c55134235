using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Entry of a UIPopupList: a toggle with its label. The list sets index and label when it fills;
/// every switch of the toggle is reported to the list that holds the entry.
/// </summary>
public class UIPopupItem : MonoBehaviour
{
	public Text label;
	public int index;

	// The Toggle on this same object, the one UIPopupList switches and the filters read; it is
	// looked up each time so an entry that was never shown still answers.
	public Toggle toggle
	{
		get { return GetComponent<Toggle>(); }
	}

	void Awake()
	{
		toggle.onValueChanged.AddListener(OnToggleChanged);
	}

	void OnToggleChanged(bool isOn)
	{
		GetComponentInParent<UIPopupList>().ItemClicked(this);
	}
}
