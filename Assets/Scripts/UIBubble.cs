using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Speech bubble with an emoticon over a character's head. It shows for a while and leaves with
/// EmoticonInOut's animation, which calls CompleteHide when it ends.
/// </summary>
public class UIBubble : MonoBehaviour
{
	public EmoticonInOut emoticon;
	public Image imageEmoticon;
	public Sprite[] emoticons = new Sprite[0];

	private int currentId = -1;
	private float timeLeft = 0f;
	private float lastShowTime = float.MinValue;

	/// <summary>
	/// Seconds since the last emoticon shown.
	/// </summary>
	public float TimeSinceLast
	{
		get { return Time.time - lastShowTime; }
	}

	public bool IsVisible(int id)
	{
		return currentId == id;
	}

	/// <summary>
	/// Shows emoticon id for duration seconds; with force it replaces the one showing.
	/// </summary>
	public void Show(int id, float duration, bool force)
	{
		if (currentId != -1 && !force)
			return;
		currentId = id;
		timeLeft = duration;
		lastShowTime = Time.time;
		if (id < emoticons.Length)
			imageEmoticon.sprite = emoticons[id];
		emoticon.gameObject.SetActive(true);
		emoticon.emoticonIn();
	}

	void Update()
	{
		if (currentId == -1)
			return;
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0f)
		{
			currentId = -1;
			emoticon.emoticonOut();
		}
	}

	public void CompleteHide()
	{
		if (currentId == -1)
			emoticon.gameObject.SetActive(false);
	}
}
