/*
 * Shows one perk as a pair of left/right icons, with a localized label and good/bad hover texts.
 * When isDynamic is false, Start applies the perk set in the inspector. Dynamic instances wait for
 * a caller to invoke SetPerk.
 */
using UnityEngine;

using System.Collections.Generic;
using UnityEngine.UI;

public class UIMyInfoPerk : MonoBehaviour {

  [Header("Only if it's not dynamic")]
  public YoutuberDAO.Perks perk;
  public Color color2;

  public Text labelPerk;
  public Image imag1;
  public Image imag2;
  public List<Sprite> spritePerksLeft;
  public List<Sprite> spritePerksRight;

  [Header("Hover")]
  public Text labelHoverLeft;
  public Text labelHoverRight;
  public Image imgHoverLeft;
  public Image imgHoverRight;

  [Header("General")]
  public bool isDynamic = true;

  [Header("UI")]
  public Color colorWhite = Color.white;

	// Use this for initialization
	void Start () {
    if(!isDynamic)
      SetPerk(perk);
	}
	
  public void SetPerk(YoutuberDAO.Perks _perk)
  {
    perk = _perk;
    // All three localization keys come from the lowercase enum name plus a suffix: "",
    // "_hover_good" or "_hover_bad".
    labelPerk.text = LocaleManager.getLiteral(_perk.ToString().ToLower());
    labelHoverLeft.text = LocaleManager.getLiteral(_perk.ToString().ToLower() + "_hover_good");
    labelHoverRight.text = LocaleManager.getLiteral(_perk.ToString().ToLower() + "_hover_bad");
    // Unknown clears all four sprites and returns before any list indexing. Icon colours keep
    // their previous values.
    if (_perk == YoutuberDAO.Perks.unknown)
    {
      imag1.sprite = null;
      imag2.sprite = null;
      imgHoverLeft.sprite = null;
      imgHoverRight.sprite = null;
      return;
    }
    // Enum values are shifted down by one, so value 1 uses index 0. Both sprite lists need an
    // entry for each index reached this way.
    int indexPerk = ((int)_perk) - 1;

    imag1.sprite = spritePerksLeft[indexPerk];
    imag2.sprite = spritePerksRight[indexPerk];
    imgHoverLeft.sprite = spritePerksLeft[indexPerk];
    imgHoverRight.sprite = spritePerksRight[indexPerk];

    // Only the first perk tints the left icons with color2. Every other perk resets them to white,
    // which matters when the component is reused.
    if (indexPerk == 0)
    {
      imag1.color = color2;
      imgHoverLeft.color = color2;
    }
    else
    {
      imag1.color = colorWhite;
      imgHoverLeft.color = colorWhite;
    }
  }
}
