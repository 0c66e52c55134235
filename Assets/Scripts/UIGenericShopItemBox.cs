/*
 * Drives the look of one shop entry. ChangeState recolours the background and the action button,
 * and relabels the button for its state. The set methods fill the power slots. Slot 2 of iconPower
 * and textPower holds the dress code and slot 3 holds its colour, while setPower can reach any
 * slot by index, so callers must keep these roles apart.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGenericShopItemBox : MonoBehaviour
{
    public Image imageItem;
    public Text title;
    public Text textPrice;

    public Text textConsoleMarketShare;

    public GameObject oferta;
    public Text textPriceOferta;

    public Image imageBackground;
    public Image imageButton;
    public Button button;
    public Text textButton;

    public Image[] starsQuality;
    public Text renderPoints;

    public Image[] iconPower;
    public Text[] textPower;
    public Text[] hoverPower;

    public Color colorSelected;
    public Color colorOwned;
    public Color colorNormal;

    public GameObject info;
    public Text[] textInfoHover;

    public enum itemState
    {
        normal,
        selected,
        owned
    }

    private itemState currState;

    /// <summary>
    /// Normal uses the normal colour at full alpha. Selected and owned tint the background with
    /// their colour at 0.2 alpha. Owned also disables the button, so a bought item cannot be
    /// toggled again.
    /// </summary>
    public void ChangeState(itemState newState)
    {
        if (newState == itemState.normal)
        {
            imageBackground.color = new Color(colorNormal.r, colorNormal.g, colorNormal.b, 1f);
            imageButton.color = colorSelected;
            button.interactable = true;
            textButton.text = LocaleManager.getLiteral("select");
        }
        else if (newState == itemState.selected)
        {
            imageBackground.color = new Color(colorSelected.r, colorSelected.g, colorSelected.b, 0.2f);
            imageButton.color = colorSelected;
            button.interactable = true;
            textButton.text = LocaleManager.getLiteral("cancel");
        }
        else if (newState == itemState.owned)
        {
            imageBackground.color = new Color(colorOwned.r, colorOwned.g, colorOwned.b, 0.2f);
            imageButton.color = colorOwned;
            button.interactable = false;
            textButton.text = LocaleManager.getLiteral("purchased");
        }

        currState = newState;
    }

    /// <summary>
    /// A code of 0 hides slot 2. Otherwise the sprite comes from ClothDAO with the colour part set
    /// to Nada, and the icon is hidden again if no sprite exists. The text uses the code as a key
    /// suffix, so 3 gives "_dress_code_3". Only the icon's active state changes here, not the
    /// text's.
    /// </summary>
    public void setDressCode(int dresscode)
    {
        if (dresscode == 0)
        {
            iconPower[2].gameObject.SetActive(false);
        }
        else
        {
            iconPower[2].gameObject.SetActive(true);
            iconPower[2].sprite = ClothDAO.GetDresscodeSprite((ClothDAO.Dresscode)dresscode, ClothDAO.DresscodeColor.Nada);
            if (iconPower[2].sprite == null)
            {
                iconPower[2].gameObject.SetActive(false);
            }
            textPower[2].text = LocaleManager.getLiteral("_dress_code_" + dresscode);
        }
    }
    /// <summary>
    /// Works like setDressCode but on slot 3, with the code cast to DresscodeColor and the dress
    /// code part set to Nada.
    /// </summary>
    public void setDressCodeColor(int dresscode)
    {
        if (dresscode == 0)
        {
            iconPower[3].gameObject.SetActive(false);
        }
        else
        {
            iconPower[3].gameObject.SetActive(true);
            iconPower[3].sprite = ClothDAO.GetDresscodeSprite(ClothDAO.Dresscode.Nada, (ClothDAO.DresscodeColor)dresscode); ;
            if (iconPower[3].sprite == null)
            {
                iconPower[3].gameObject.SetActive(false);
            }
            textPower[3].text = LocaleManager.getLiteral("_dress_code_color_" + dresscode);
        }
    }

    /// <summary>
    /// pos must be a valid index into both iconPower and textPower. A plus of 0 hides the pair; any
    /// other value shows it with a leading plus, so 5 reads "+5".
    /// </summary>
    public void setPower(int pos, int plus)
    {
        if (plus == 0)
        {
            iconPower[pos].gameObject.SetActive(false);
            textPower[pos].gameObject.SetActive(false);
        }
        else
        {
            iconPower[pos].gameObject.SetActive(true);
            textPower[pos].gameObject.SetActive(true);
            textPower[pos].text = "+" + plus;
        }
    }

    void Start()
    {
    }

    void Update()
    {
    }
}
