/*
 * Shows one action card in the UI: Fill either hides the whole card or shows its name and up to
 * two skill icons with point values, picking each icon from a shared sprite array.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIClipBox : MonoBehaviour {
	public Image skill;
	public Text skillPoints;

	public Image skill2;
	public Text skill2Points;

	public Text desc;

	public Sprite[] skillIcons;

	public GameObject cardFull;

	public DAO.Action_card card;

	/// <summary>
	/// A null card hides cardFull but leaves the previous card reference and texts in place.
	/// </summary>
	public void Fill(DAO.Action_card _card) {
		if (_card == null) {
			cardFull.SetActive (false);
		} else {
			cardFull.SetActive (true);
			card = _card;
			desc.text = CardsDAO.GetCardName (card.Id);

			if (card.Skill > 0) {
				skill.gameObject.SetActive (true);
				// Skill values are 1-based, so Skill 1 uses skillIcons[0]; zero or negative means
				// no skill and shows "-".
				skill.sprite = skillIcons [card.Skill - 1];
				skillPoints.text = "" + card.Skill_points;
			} else {
				skill.gameObject.SetActive (false);
				skillPoints.text = "-";
			}

			if (card.Skill2 > 0) {
				skill2.gameObject.SetActive (true);
				skill2.sprite = skillIcons [card.Skill2 - 1];
				skill2Points.text = "" + card.Skill2_points;
			} else {
				skill2.gameObject.SetActive (false);
				skill2Points.text = "-";
			}
		}
	}
}
