/*
 * Shows the price and the select button for one game edition and tracks its state: normal,
 * selected (in the cart) or owned. FillEdition prices the game with the shop multiplier, picks the
 * state from ownership and the cart flag, and stores the callback. A click toggles between normal
 * and selected, then hands the game and this box to that callback, which may push the state back
 * to normal.
 */
using UnityEngine;
using UnityEngine.UI;
using DAO;


public class UIGameEditionBox : MonoBehaviour
{

	public enum itemState
	{
		normal,
		selected,
		owned
	}

	public Text titlePrice;
	public Text textPrice;
	public GameObject oferta;
	public Text textPriceOferta;
	public Image imageBackground;
	public Image imageButton;
	public Button button;
	public Text textButton;
	public Text textNotAvailable;
	public Color colorSelected;
	public Color colorOwned;
	public Color colorNormal;
	public delegate void OnEditionSelected(Gaming_game g, UIGameEditionBox go);

	Gaming_game _game;
	OnEditionSelected callback;
	itemState currState;

	/// <summary>
	/// Only owned disables the button. Normal and selected share the button colour and differ in
	/// label and in background alpha (1 against 0.2).
	/// </summary>
	public void ChangeState(itemState newState)
	{
		if (newState == itemState.normal)
		{
			imageButton.color = colorSelected;
			button.interactable = true;
			textButton.text = LocaleManager.getLiteral("select");

			imageBackground.color = new Color(colorNormal.r, colorNormal.g, colorNormal.b, 1f);
			
		}
		else if (newState == itemState.selected)
		{
			imageButton.color = colorSelected;
			button.interactable = true;
			textButton.text = LocaleManager.getLiteral("cancel");
			imageBackground.color = new Color(colorSelected.r, colorSelected.g, colorSelected.b, 0.2f);
		}
		else if (newState == itemState.owned)
		{
			imageButton.color = colorOwned;
			button.interactable = false;
			textButton.text = LocaleManager.getLiteral("purchased");
			imageBackground.color = new Color(colorOwned.r, colorOwned.g, colorOwned.b, 0.2f);
		}

		currState = newState;
	}

	public void FillEdition(Gaming_game game, bool isInCart, OnEditionSelected oes)
	{
		_game = game;

		// multPlus collects the talent discount; for example, a talent value of 20 gives 0.2,
		// which multRecompensa then subtracts.
		float multPlus = 0;
        if (Engine.Get().talentController.gamingTalents.getProgress(TalentTreeGaming.TalentType.OffPrice))
        {
            float descuento = Engine.Get().talentController.gamingTalents.getValue(TalentTreeGaming.TalentType.OffPrice)/100f;
            multPlus = multPlus + descuento;
        }

        float multRecompensa = 1f + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices) - multPlus;

        textPrice.text = LocaleManager.formatMoney(GamingGameLibraryDAO.GetEditionPrice(game)*multRecompensa);

		oferta.SetActive(false);

		// Ownership wins over the cart flag, so a bought game shows as owned even if it is still
		// in the cart.
		if (GamingGamesOwnedDAO.isGameOwned((int)game.Id) != StoreDAO.PuchaseState.NotOwned)
		{
			ChangeState(itemState.owned);
		}
		else if (isInCart)
		{
			ChangeState(itemState.selected);
		}
		else
		{
			ChangeState(itemState.normal);
		}
		// Must run before any click reaches OnButtonClicked, which invokes callback without a null
		// check.
		callback = oes;
	}

	public void DeactivateBox()
	{
		ChangeState(itemState.normal);

		titlePrice.gameObject.SetActive(false);
		textPrice.text = string.Empty;
		textPrice.enabled = false;
		button.interactable = false;
		button.gameObject.SetActive(false);
		textNotAvailable.gameObject.SetActive(true);
	}

	public void ActivateBox()
	{
		ChangeState(itemState.normal);
		// Forces alpha 1 on every Image and Text on this object and its children.
		foreach (Image i in gameObject.GetComponentsInChildren<Image>())
		{
			i.color = new Color(i.color.r, i.color.g, i.color.b, 1f);
		}
		foreach (Text i in gameObject.GetComponents<Text>())
		{
			i.color = new Color(i.color.r, i.color.g, i.color.b, 1f);
		}
		foreach (Text i in gameObject.GetComponentsInChildren<Text>())
		{
			i.color = new Color(i.color.r, i.color.g, i.color.b, 1f);
		}

		titlePrice.gameObject.SetActive(true);
		textPrice.enabled = true;
		button.interactable = true;
		button.enabled = true;
		button.gameObject.SetActive(true);
		textNotAvailable.gameObject.SetActive(false);
	}

	/// <summary>
	/// The owned state disables the button, so clicks come only from normal or selected. The
	/// callback runs after the toggle, so GameItemSelected sees the new state and may override it.
	/// </summary>
	public void OnButtonClicked()
	{
		if (currState == itemState.normal)
		{
			ChangeState(itemState.selected);
		}
		else
		{
			ChangeState(itemState.normal);
		}

		callback(_game, this);
	}
}
