/*
 * Drives the tutorial overlay: three tooltip slots, a popup that appears after a delay and carries
 * a completion callback, objective checklists per slot, and hint boxes. The field toolTipIndex is
 * shared state. ShowTooltip and InitObjectives set it, and CompleteObjective, ShowHint and
 * HideHint act on whichever slot was set last. Start must run before InitObjectives or
 * CompleteObjective, because it builds the per-slot objective dictionaries. HideAll is the common
 * reset and runs before any tooltip or popup is shown.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UITutorial : MonoBehaviour {

	int toolTipIndex;

	public GameObject[] tooltips;
	public GameObject[] tooltipstitleBox;
	public Text[] tooltipstitle;
	public Text[] tooltipstext;


	public GameObject[] boxObjects;
	public Transform[] boxObjectsContainer;
	public GameObject[] objectPrefab;
	/// <summary>
	/// One map per box slot, from objective id to the cloned line that shows it. InitObjectives
	/// fills it and CompleteObjective reads it.
	/// </summary>
	Dictionary<int, GameObject>[] createdObjectives;

	public GameObject[] hintBoxes;
	public Text[] hintTexts;

	public GameObject popup;
	public GameObject popuptitleBox;
	public Text popuptitle;
	public Text popupText;
	public TutorialStep.OnStepCompleted popupCallback;
	public RawImage popupPerson;
	public RawImage tooltipPerson;
	public Image smallAvatar;

	public GameObject marcoStats;
	public GameObject marcoVideo;
	public GameObject marcoTienda;
	public GameObject marcoEventos;
	public GameObject marcoMobil;
	public GameObject marcoHome;

	// Use this for initialization
	void Start () {

		this.createdObjectives = new Dictionary<int, GameObject>[this.boxObjects.Length];
		for(int i=0;i < boxObjects.Length; i++)
		{
			this.createdObjectives[i] = new Dictionary<int, GameObject>();
		}
		this.HideAll();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowTooltip(int num, string title, string text)
	{
		// When both strings are empty there is nothing to show, so everything is hidden and the
		// slot index keeps its previous value.
		if(string.IsNullOrEmpty(title) == true && string.IsNullOrEmpty(text) == true)
		{
			HideAll();
			return;
		}

		// The clamp keeps the index in 0..2, so num 5 uses slot 2 and -1 uses slot 0. The tooltip
		// arrays therefore need at least three entries.
		toolTipIndex = Mathf.Clamp(num, 0, 2);
		GameObject goTT = tooltips[toolTipIndex];
		Text goTTdesc = tooltipstext[toolTipIndex];
		Text goTTtitle = tooltipstitle[toolTipIndex];
		GameObject goTTtitleBox = tooltipstitleBox[toolTipIndex];

		if(string.IsNullOrEmpty(title) == true)
		{
			goTTtitleBox.gameObject.SetActive(false);
		}
		else
		{
			goTTtitleBox.gameObject.SetActive(true);
			goTTtitle.text = LocaleManager.getLiteral(title);
		}

		YoutuberController y= Narrativa.GetOldMeController();

		// The placeholder name_youtuber in the localized text is replaced with the name of the
		// controller returned by Narrativa.GetOldMeController.
		goTTdesc.text = LocaleManager.getLiteral(text, "name_youtuber", y.name);

		// The avatar sprite is set from a callback, so it may change after the tooltip is already
		// visible.
		UIController.instance.GetOldMeFace(delegate(Sprite photo,UnityEngine.Object data) {
			smallAvatar.sprite = photo;
		});
		
		// HideAll runs after the texts are filled and just before the chosen tooltip is activated.
		// As a result only that tooltip stays visible, with no hint or popup.
		HideAll();
		goTT.SetActive(true);
	}

	public void ShowPopup(string title, string text, TutorialStep.OnStepCompleted callback)
	{
		if(string.IsNullOrEmpty(title) == true)
		{
			popuptitleBox.SetActive(false);
		}
		else
		{
			popuptitleBox.SetActive(true);
			popuptitle.text = LocaleManager.getLiteral(title);
		}

		YoutuberController y= Narrativa.GetOldMeController();

		// Kept for ButtonPopupOK, which calls it when the player confirms.
		popupCallback = callback;
		popupText.text = LocaleManager.getLiteral(text, "name_youtuber", y.name);
		HideAll();

		// The popup becomes visible one second later through ShowPopupDelay, with its texts
		// already filled in.
		Invoke("ShowPopupDelay", 1.0f);
	}

	void ShowPopupDelay()
	{
		popup.SetActive(true);
	}

	public void HideAll() 
	{
		foreach(GameObject o in tooltips)
			o.SetActive(false);
		foreach(GameObject o in hintBoxes)
			o.SetActive(false);
		popup.SetActive(false);
	}

	public void InitObjectives(int id, Dictionary<TutorialState.EObjective, TutorialObjective> objs)
	{
		toolTipIndex = id;
		// The prefab for the slot is a hidden template that is only cloned below.
		if(toolTipIndex < this.objectPrefab.Length)
		{
			objectPrefab[toolTipIndex].SetActive(false);
		}

		foreach(GameObject o in boxObjects)
			o.SetActive(false);

		// Lines left by an earlier call for this slot are destroyed first, so a second call
		// replaces the list rather than appending to it.
		foreach(GameObject go in this.createdObjectives[toolTipIndex].Values)
		{
			DestroyObject(go);
		}
		this.createdObjectives[toolTipIndex].Clear();


		foreach(TutorialObjective to in objs.Values)
		{
			GameObject obj = Instantiate(objectPrefab[toolTipIndex], Vector3.zero, Quaternion.identity);
			obj.SetActive(true);
			obj.transform.SetParent(boxObjectsContainer[toolTipIndex], false);
			obj.GetComponent<Text>().text = LocaleManager.getLiteral(to.literal);
			// The prefab needs a child named TextComplete with a Text component. That child gets
			// the same literal as the line itself.
			obj.transform.FindChild("TextComplete").GetComponent<Text>().text = LocaleManager.getLiteral(to.literal);

			this.createdObjectives[toolTipIndex].Add((int)to.id, obj);
		}

		// The box is shown only for two or more objectives. With one objective, the line is still
		// created but the box stays hidden.
		if(this.createdObjectives[toolTipIndex].Count > 1)
			boxObjects[toolTipIndex].SetActive(true);
		else
			boxObjects[toolTipIndex].SetActive(false);
	}

	public void CompleteObjective(TutorialState.EObjective objId)
	{
		// Ids that are not in the current slot's checklist are ignored, with no sound and no
		// animation.
		if(this.createdObjectives[toolTipIndex].ContainsKey((int)objId))
		{
			SoundManager.playSound("tutorial_complete_action");
			GameObject o = this.createdObjectives[toolTipIndex][(int)objId];
			o.GetComponent<Animator>().Play("TextTutoComplete");
		}
	}

	public void ButtonPopupOK()
	{
		// The callback runs before the popup is hidden.
		if(popupCallback != null)
			popupCallback();
		popup.SetActive(false);
	}

	public void ShowHint(string text)
	{
		hintTexts[toolTipIndex].text = LocaleManager.getLiteral(text);
		hintBoxes[toolTipIndex].SetActive(true);

		// Besides showing the box, this plays the hint trigger on the character rendered to the
		// tutorial's render texture.
		RealtimeCharacterGenerator.Instance.SetTrigger(RealtimeCharacterGenerator.eAnimTrigger.Hint, Game.instance.GetEngine().tutorial.renderTextureId);
	}
	public void HideHint()
	{
		hintBoxes[toolTipIndex].SetActive(false);
	}



}
