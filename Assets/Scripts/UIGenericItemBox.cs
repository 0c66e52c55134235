/*
 * Drives one reusable item card: it fills the title, descriptions, sprite, buttons, price and
 * marks, and sends the stored data object back through a callback when the button is pressed.
 * SetData is the main entry point; it stores both the data object and the callback that
 * OnButtonClicked later uses. SetType, setPrice, RemovePrice and SetButton then adjust which child
 * elements are visible. Because SetType and SetData both write goCheck, whichever runs last
 * decides its state.
 */
using UnityEngine;
using UnityEngine.UI;
using DAO;

public class UIGenericItemBox : MonoBehaviour
{
	public enum TYPE
	{
		CLOTHES,
		PC,
		CONSOLES,
		FOOD,
		GAMES,
		PROMOTE,
		DECORATION,
		UNAVAILABLE
	}
    public delegate void DelegateOnItemClicked(object data);

	public Text 	textTitle;
	public Text 	textDescUpper;
    public Text     textDescMid;
	public Text 	textDescLow;
	public Text 	textButton;
	public Text 	textPrice;
	public Text 	textExtra;
	public Image 	imageItem;
	public Button 	button;
	public GameObject 	goCheck;
	public GameObject goExclamation;
    public GameObject goMark;
    public GameObject goCoinIcon;

    private object			data;
    private DelegateOnItemClicked callback;

    public int id;

	/// <summary>
	/// Overwrites the title, upper description, button label, sprite and button state, and replaces
	/// any earlier data and callback. The middle and low descriptions, the extra text and the price
	/// are not touched, so a reused card keeps those values until their own setters run.
	/// </summary>
	public void SetData(string _title, string _des, string _button, Sprite _sprite, bool isButtonInteractable, 
		bool isCheckMark, object _data ,DelegateOnItemClicked _callback)
	{

        textTitle.text = _title;
        textDescUpper.text = _des;
        textButton.text = _button;
        imageItem.sprite = _sprite;
        button.interactable = isButtonInteractable;
        data = _data;
        goCheck.SetActive(isCheckMark);
        callback = _callback;

    }

    public void SetDesMid(string _value)
    {
        textDescMid.text = _value;
    }
    public void SetDesLow(string _value)
    {
        textDescLow.text = _value;
    }

    public void SetExclamation(bool _value) {
        goExclamation.SetActive(_value);
    }

	/// <summary>
	/// Only changes visibility. For CLOTHES, PC and CONSOLES every text is shown, including
	/// textExtra. GAMES, PROMOTE and DECORATION hide textExtra. FOOD, and any value with no case
	/// here, leave every element as it was.
	/// </summary>
	public void SetType(TYPE _type)
    {
		switch (_type)
        {
            case TYPE.CLOTHES:
                goCheck.SetActive(false);
                textExtra.gameObject.SetActive(true);
                textDescLow.gameObject.SetActive(true);
                textDescUpper.gameObject.SetActive(true);
                textDescMid.gameObject.SetActive(true);

                break;
		case TYPE.PC:
			goCheck.SetActive(false);
			textExtra.gameObject.SetActive(true);
			textDescLow.gameObject.SetActive(true);
			textDescUpper.gameObject.SetActive(true);
			textDescMid.gameObject.SetActive(true);

			break;
		case TYPE.CONSOLES:
			goCheck.SetActive(false);
			textExtra.gameObject.SetActive(true);
			textDescLow.gameObject.SetActive(true);
			textDescUpper.gameObject.SetActive(true);
			textDescMid.gameObject.SetActive(true);

			break;
		case TYPE.FOOD:
			break;
        case TYPE.GAMES:
            goCheck.SetActive(false);
            textExtra.gameObject.SetActive(false);
            textDescLow.gameObject.SetActive(true);
            textDescUpper.gameObject.SetActive(true);
            textDescMid.gameObject.SetActive(true);

            break;
        case TYPE.PROMOTE:
            goCheck.SetActive(false);
            textExtra.gameObject.SetActive(false);
            textDescLow.gameObject.SetActive(true);
            textDescUpper.gameObject.SetActive(true);
            textDescMid.gameObject.SetActive(true);

                break;
        case TYPE.DECORATION:
            goCheck.SetActive(false);
            textExtra.gameObject.SetActive(false);
            textDescLow.gameObject.SetActive(true);
            textDescUpper.gameObject.SetActive(true);
            textDescMid.gameObject.SetActive(true);

            break;
        }
    }


	public void SetExtra(string value)
	{
		textExtra.text = value;
	}

    /// <summary>
    /// Formats the price through LocaleManager with 2 as the second argument and hides the button
    /// label, so the price replaces the label text. SetButton shows the label again.
    /// </summary>
    public void setPrice(float price)
    {
        goCoinIcon.SetActive(true);
        textPrice.text = LocaleManager.formatNumber(price, 2);
        textButton.gameObject.SetActive(false);
    }
    /// <summary>
    /// Hides the coin icon and clears the price text but leaves the button label hidden; SetButton
    /// is needed to bring it back.
    /// </summary>
    public void RemovePrice()
    {
        goCoinIcon.SetActive(false);
        textPrice.text = "";
    }

    public void SetButton(string value)
    {
        textButton.gameObject.SetActive(true);
        textButton.text = value;
    }

    public void OnButtonClicked()
    {
        // Passes back the same object that was given to SetData, so one shared handler can tell
        // cards apart by their data.
        if (callback != null) callback(data);
    }

	/// <summary>
	/// goMark is a separate object from goCheck: SetData and SetType drive goCheck, and only this
	/// method and GetCheckMark use goMark.
	/// </summary>
	public void SetCheckMark(bool value)
	{
		goMark.SetActive (value);
	}
    public bool GetCheckMark()
    {
        return goMark.activeSelf;
    }
}
