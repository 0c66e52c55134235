using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Bocadillo con un emoticono sobre la cabeza de un personaje. Se muestra un tiempo y sale con la
/// animación de EmoticonInOut, que al acabar llama a CompleteHide.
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
	/// Segundos desde el último emoticono mostrado.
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
	/// Muestra el emoticono id durante duration segundos; con force sustituye al que se vea.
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
