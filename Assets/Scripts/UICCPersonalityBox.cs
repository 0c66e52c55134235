/*
 * One selectable perk box in character creation. Fill sets the localized title, the hover text and
 * the toggle state. OnClick makes this perk the selected one, switches its toggle on and locks its
 * button until a later Fill changes the selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICCPersonalityBox : MonoBehaviour
{

	public Text title;
	public Image image;
	public Toggle toggle;
	public CharacterCreation cc;
	public Text hoverTextRight;

	public Color colorNormal, colorSelected = Color.green;

	private Button button;
	[HideInInspector]
	public Image img;

	[HideInInspector]
	public YoutuberDAO.Perks perk;

	void Start()
	{
		img = GetComponent<Image>();
		button = GetComponent<Button>();
		button.interactable = true;
	}

	public void Fill(YoutuberDAO.Perks perk, bool selected)
	{
		title.text = LocaleManager.getLiteral(perk.ToString().ToLower());
		this.perk = perk;

		// The hover key is the lowercased perk name followed by "_hover_good".
		hoverTextRight.text = LocaleManager.getLiteral(perk.ToString().ToLower() + "_hover_good");

		if( selected != toggle.isOn)
		{
			toggle.isOn = selected;
			button.interactable = true;
		}
	}

	public void OnClick()
	{
		if(!toggle.isOn)
		{
			button.interactable = false;
			cc.selectedPerks = perk;
			toggle.isOn = true;
		}
	}

}
