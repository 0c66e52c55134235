/*
 * One attribute row of a clothing hover, which SetAttribute switches into one of four layouts
 * chosen by the attribute type. Both dress-code types show only a bold localized name built from
 * the code value, plus an icon taken from spriteDresscodesIcons; the icon is hidden for the Nada
 * value. Both reward types show the localized stat name, the raw increase and the result in
 * brackets, green when positive and red otherwise, with an icon from spriteIcons.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIClothHoverAttribute : MonoBehaviour
{
    /// <summary>
    /// For the two dress-code members, SetAttribute's increase argument carries the enum value
    /// rather than an amount.
    /// </summary>
    public enum EAttributeType
    {
        RewardMotivation,
        RewardSocial,
        Dresscode_color,
        Dresscode
    }

    public Sprite[] spriteIcons;
    public Sprite[] spriteDresscodesIcons;
    public Image imageIcon;
    public Text labelName;
    public Text labelModifier;
    public Text labelResult;

    /// <summary>
    /// Green marks a positive result, and red marks zero or a negative one.
    /// </summary>
    Color32 colorGreen = new Color32(0, 207, 7, 255);
    Color32 colorRed = new Color32(255, 79, 88, 255);
    
    /// <summary>
    /// The result argument is read only by the two reward layouts.
    /// </summary>
    public void SetAttribute(EAttributeType _type, int increase, int result)
    {
        if (_type == EAttributeType.Dresscode)
        {
            imageIcon.enabled = true;
            labelModifier.enabled = false;
            labelResult.enabled = false;
            labelName.enabled = true;
            // The key comes from the raw integer; for example, increase 2 gives "_dress_code_2".
            labelName.text = LocaleManager.getLiteral("_dress_code_" + increase);
            labelName.fontStyle = FontStyle.Bold;

			// Any value not matched below leaves the icon enabled and keeps whatever sprite an
			// earlier call set.
			ClothDAO.Dresscode res = (ClothDAO.Dresscode)increase;
			 if (res == ClothDAO.Dresscode.Nada) {
				imageIcon.enabled = false;
			}else if (res == ClothDAO.Dresscode.Informal) {
				imageIcon.sprite = spriteDresscodesIcons[3];
			}else if (res == ClothDAO.Dresscode.Formal) {
				imageIcon.sprite = spriteDresscodesIcons[2];
			}else if (res == ClothDAO.Dresscode.Disfraz) {
				imageIcon.sprite = spriteDresscodesIcons[1];
			}
			else if (res == ClothDAO.Dresscode.Deporte){
				// The indices are fixed slots, so spriteDresscodesIcons needs at least nine
				// sprites to reach slot 8.
				imageIcon.sprite = spriteDresscodesIcons[8];
			}
        }
        else if (_type == EAttributeType.Dresscode_color)
        {
            imageIcon.enabled = true;
            labelModifier.enabled = false;
            labelResult.enabled = false;
            labelName.enabled = true;
            labelName.text = LocaleManager.getLiteral("_dress_code_color_" + increase);
            labelName.fontStyle = FontStyle.Bold;

			// Colour codes use the same sprite array. Chef and every later value listed map to
			// slot 1, the slot Disfraz also uses.
			ClothDAO.DresscodeColor res = (ClothDAO.DresscodeColor)increase;
			if (res == ClothDAO.DresscodeColor.Nada) {
				imageIcon.enabled = false;
			}else if (res == ClothDAO.DresscodeColor.Blanco) {
				imageIcon.sprite = spriteDresscodesIcons[0];
			}else if (res == ClothDAO.DresscodeColor.Negro) {
				imageIcon.sprite = spriteDresscodesIcons[4];
			}else if (res == ClothDAO.DresscodeColor.Rojo) {
				imageIcon.sprite = spriteDresscodesIcons[5];
			}else if (res == ClothDAO.DresscodeColor.Verde) {
				imageIcon.sprite = spriteDresscodesIcons[6];
			}else if (res == ClothDAO.DresscodeColor.Chef) {
				imageIcon.sprite = spriteDresscodesIcons[1];
			}else if (res == ClothDAO.DresscodeColor.Rockstar) {
				imageIcon.sprite = spriteDresscodesIcons[1];
			}else if (res == ClothDAO.DresscodeColor.Gotico_1) {
				imageIcon.sprite = spriteDresscodesIcons[1];
			}else if (res == ClothDAO.DresscodeColor.Gotico_2) {
				imageIcon.sprite = spriteDresscodesIcons[1];
			}else if (res == ClothDAO.DresscodeColor.Gotico_3) {
				imageIcon.sprite = spriteDresscodesIcons[1];
			}else if (res == ClothDAO.DresscodeColor.Karate_blanco) {
				imageIcon.sprite = spriteDresscodesIcons[1];
			}else if (res == ClothDAO.DresscodeColor.Karate_rojo) {
				imageIcon.sprite = spriteDresscodesIcons[1];
			}else if (res == ClothDAO.DresscodeColor.Karate_negro) {
				imageIcon.sprite = spriteDresscodesIcons[1];
			}else if (res == ClothDAO.DresscodeColor.Karate_blanco_negro) {
				imageIcon.sprite = spriteDresscodesIcons[1];
			}else if (res == ClothDAO.DresscodeColor.Karate_amarillo) {
				imageIcon.sprite = spriteDresscodesIcons[1];
			}else if (res == ClothDAO.DresscodeColor.Superhero_antman) {
				imageIcon.sprite = spriteDresscodesIcons[1];
			}else if (res == ClothDAO.DresscodeColor.Superhero_greenlantern) {
				imageIcon.sprite = spriteDresscodesIcons[1];
			}else if (res == ClothDAO.DresscodeColor.Superhero_spiderman) {
				imageIcon.sprite = spriteDresscodesIcons[1];
			}else if (res == ClothDAO.DresscodeColor.Superhero_maravilla) {
				imageIcon.sprite = spriteDresscodesIcons[1];
			}else if (res == ClothDAO.DresscodeColor.Superhero_increible) {
				imageIcon.sprite = spriteDresscodesIcons[1];
			}else if (res == ClothDAO.DresscodeColor.Superhero_cuadros) {
				imageIcon.sprite = spriteDresscodesIcons[1];
			}
        }
        else if (_type == EAttributeType.RewardSocial)
        {
            imageIcon.enabled = true;
            labelModifier.enabled = true;
            labelResult.enabled = true;
            labelName.enabled = true;
            labelName.text = LocaleManager.getLiteral("_stats_social");
            // The modifier shows the plain number with no sign added.
            labelModifier.text = increase.ToString();

            string animResult = result.ToString();

            // Example: result 5 shows "(+5)" in green, result 0 shows "(0)" in red, and result -3
            // shows "(-3)" in red.
            if (result > 0)
            {
                labelResult.color = colorGreen;
                animResult = "+" + result;
            }
            else
                labelResult.color = colorRed;

            labelResult.text = "(" + animResult + ")";

            // In spriteIcons, slot 0 holds the social icon and slot 1 the motivation icon.
            imageIcon.sprite = spriteIcons[0];
        }
        else if (_type == EAttributeType.RewardMotivation)
        {
            // This branch mirrors the social layout and differs only in the localization key and
            // the icon slot.
            imageIcon.enabled = true;
            labelModifier.enabled = true;
            labelResult.enabled = true;
            labelName.enabled = true;
            labelName.text = LocaleManager.getLiteral("_stats_felicidad");
            labelModifier.text = increase.ToString();

            string animResult = result.ToString();

            if (result > 0)
            {
                labelResult.color = colorGreen;
                animResult = "+" + result;
            }
            else
                labelResult.color = colorRed;

            labelResult.text = "(" + animResult + ")";
            imageIcon.sprite = spriteIcons[1];
        }
    }

}
