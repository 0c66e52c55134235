using UnityEngine;

using Mono.Data.Sqlite;

using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class UICardBox : MonoBehaviour {

	public Text energyPoints, skillPoints, skill2Points, desc, numCard, cardLevelReq;
	public Image skill, skill2, sectionIcon, energy_icon;
	public Image[] skillImageColor;
	public Color[] skillColor;
	public Sprite[] skillIcons, sections, sectionsDisabled;
	public Color color_energy_normal, color_energy_disabled;
	public Sprite energy_icon_normal, energy_icon_disabled;
	public GameObject copyrightGO;

	public DAO.Action_card card; 

	public GameObject isNewImage;

	public bool isFriendGiven ;

	//	Callbacks
	public delegate void Callback_OnCardClicked();
	/// <summary>
	/// Set from Fill's _callback and invoked only by EndCardDestroy, whereas callbackClick is
	/// invoked at once in CardClicked.
	/// </summary>
	Callback_OnCardClicked clickCallback;

	Callback_OnCardClicked callbackClick;

	public GameObject blockerNotAvailable, lockImage;

	public Image descColor;


    public Image backgroundImage;
    public Sprite[] backgroundSprites;
    public GameObject objDisabled;
    private Animator anim;

    void Start() {
        anim = GetComponent<Animator>();
    }

	public void Fill(DAO.Action_card _card, Callback_OnCardClicked _callback, bool  isAlbum = false, bool isPopupNew = false,int cardNum = 0, Callback_OnCardClicked _callbackClick = null  )
	{
		//	Save the current card.
		card = _card;
		clickCallback = _callback;
		callbackClick = _callbackClick;

		bool isAvailable = false;
		bool isOwned = false;
		bool isCardRead = false;

		if (isAlbum) {
			isNewImage.SetActive (false);

			// For example, Min_level 5 with a player at level 4 gives false, so the level-lock
			// message is shown.
			isAvailable = (card.Min_level <= Engine.Get ().youtuber.GetLevel ());
			DAO.Action_card_owned own = CardsDAO.GetIfCardOwned (card);
			if (own != null) {

				isOwned = true;

				if (own.Card_read > 0) 
				{
					isCardRead = true;		
				}
				else
				{
					isCardRead = false;
					// Marking the card read during Fill means the "new" badge appears only on the
					// first album fill after the card is owned; later fills see Card_read > 0.
					CardsDAO.markCardAsRead (own);
					isNewImage.SetActive (true);
				}
			} 
			else 
			{
				isOwned = false;	
				isCardRead = false;
			}

			// si no esta disponible, bloqueamos la carta
			blockerNotAvailable.SetActive (!isOwned);

			// si no tiene el nivel requerido, bloqueamos la carta
			if (!isAvailable) {
				lockImage.SetActive (true);
				cardLevelReq.text = LocaleManager.getLiteral ("card_back_bloq", "level", card.Min_level.ToString ());
			} 
			else if (!isOwned) 
			{
				lockImage.SetActive (false);
				cardLevelReq.text = LocaleManager.getLiteral ("_card_not_found");
			}
		}

		energyPoints.text = card.Energy_cost.ToString ();
		desc.text = CardsDAO.GetCardName (card.Id);

		// Section is 1-based: Section 1 selects sections[0].
		sectionIcon.sprite = sections [card.Section - 1];

		if (card.Copyright > 0) {
			copyrightGO.SetActive (true);
		} else {
			copyrightGO.SetActive (false);	
		}

		if (numCard != null) {
			numCard.text = cardNum.ToString ();
		}

		// Only owned album cards are switched to the normal background and energy colors; other
		// cases leave these visuals unchanged.
		if (isAlbum) {
			if (isOwned)
			{			
				descColor.color = Color.white;					
				backgroundImage.sprite = backgroundSprites [0];						
				energyPoints.color = color_energy_normal;		
				energy_icon.sprite = energy_icon_normal;		
			}
		}

		// The button accepts clicks only in the new-card popup.
		if (isPopupNew) {
			GetComponent<Button>().interactable = true;
        	GetComponent<Button>().enabled = true;
		} else {
			GetComponent<Button>().interactable = false;
		}


		 
		if (card.Skill > 0) {
			skill.gameObject.SetActive (true);
			// Skill is 1-based: Skill 3 selects skillIcons[2] and skillColor[2]. Unowned album
			// cards use skillColor[4] instead.
			skill.sprite = skillIcons [card.Skill - 1];
			skillPoints.text = "" + card.Skill_points;

			if (isAlbum && !isOwned) {
				skillImageColor [0].color = skillColor [4];
			} else {
				skillImageColor [0].color = skillColor [card.Skill - 1];
			}

		} else {
			skill.gameObject.SetActive (false);
			skillPoints.text = "-";
			// Without a skill, the slot shows "-" on a fixed light grey (239, 239, 239).
			skillImageColor [0].color = new Color32 (239, 239, 239, 255);
		}

    

		// The second skill slot follows the same rules, writing to skillImageColor[1].
		if (card.Skill2 > 0) {
			skill2.gameObject.SetActive (true);
			skill2.sprite = skillIcons [card.Skill2 - 1];
			skill2Points.text = "" + card.Skill2_points;

			if (isAlbum && !isOwned) {
				skillImageColor [1].color = skillColor [4];
			} else {
				skillImageColor [1].color = skillColor [card.Skill2 - 1];
			}

		} else {
			skill2.gameObject.SetActive (false);
			skill2Points.text = "-";
			skillImageColor [1].color = new Color32 (239, 239, 239, 255);
		}
    
	}

	/// <summary>
	/// The button state and the objDisabled overlay are always toggled together.
	/// </summary>
	public void DisableCard() {
		GetComponent<Button> ().interactable = false;
		objDisabled.SetActive (true);
	}
    
    public void EnableCard() {
		GetComponent<Button> ().interactable = true;
		objDisabled.SetActive (false);
	}
    
    public void RenoveCard() {
        // The button is made non-interactive before the animation plays, so the card can't be
        // clicked while it runs.
        GetComponent<Button> ().interactable  = false;
    
       anim = GetComponent<Animator>();
		anim.Play("RenoveCard");
    }

	//	La ejecutamos desde el boton "add card"
	public void CardClicked()
	{		
        // The check is needed because _callbackClick defaults to null in Fill.
        if( callbackClick != null)
        callbackClick();
        
       anim = GetComponent<Animator>();
		anim.Play("AddCard");
	}

    public void EndCardDestroy()
    {
        Debug.Log( "END CARD DESTROY" );

        if (clickCallback != null)
		    clickCallback ();
       
    }



}
