/*
 * Fills one shop card for a game: title, platform name and logo, launch date, stars, market trend
 * indicator, genre and cover art, plus its embedded edition box. The shop calls Fill once per card
 * with the shared cart list and the selection callback. GetGame lets the shop match cards to cart
 * entries by game Id.
 */
using UnityEngine;
using UnityEngine.UI;
using DAO;

public class UIGameItemBox : MonoBehaviour
{
	public Image imageItem;
	public Text title;
	public Text namePlatform;
	public Image imagePlatform;
	public Image mercadoLow;
	public Image mercadoMid;
	public Image mercadoHigh;
    public GameObject stars;
    public Image category;
	public Text textCategory;
	public Text textLaunchDate;
	public UIGameEditionBox boxDigital;
    public Sprite[] caratulas;
    public Sprite[] consolas;
    public Sprite[] generos;
    public GameObject[] hovers;

    public GameObject[] hoverStars;



    Gaming_game game;

    public void Fill(Gaming_game _game, System.Collections.Generic.List<UIAmazingOnShop.GameItemCart> cart, UIGameEditionBox.OnEditionSelected callback)
    {        
         game = _game;

        title.text = game.Name;
		namePlatform.text = GamingGameLibraryDAO.getConsoleFullName(GamingPlatformDAO.GetConsoleEnumName(game.Id_platform));
		imagePlatform.sprite = GamingPlatformDAO.GetConsoleLogo(game.Id_platform);
		textLaunchDate.text = LocaleManager.formatDate(game.Launch_date, "default");

		// Unreleased games (current day before launch) are rated by hype, released games by
		// rating.
		int numStar = 0;
		if (Game.instance.GetEngine().current_day < game.Launch_date)
		{
			numStar = GamingGameLibraryDAO.getNumStarsRating(game.Hype);	
		}
		else
		{
			numStar = GamingGameLibraryDAO.getNumStarsRating(game.Rating);
		}
         // Hides the stars from index numStar onward; stars below numStar keep their current
         // active state.
         for (int i = numStar; i < stars.transform.childCount; i++)
        {
            stars.transform.GetChild(i).gameObject.SetActive(false);
        }

        foreach (var star in hoverStars)
        {
            star.SetActive(false);
        }
        // hoverStars needs at least numStar + 1 entries, for example 6 for a five-star rating.
        hoverStars[numStar].SetActive(true); 

        int stateMercado = GamingGameLibraryDAO.GetCurrentTrending(game, Game.instance.GetEngine().current_day);
		mercadoLow.gameObject.SetActive(false);
		mercadoMid.gameObject.SetActive(false);
		mercadoHigh.gameObject.SetActive(false);

        foreach(var i in hovers) {
            i.SetActive(false);
        }
		// The sign of the trend picks one indicator and its matching hover: negative is low, zero
		// is mid, positive is high.
		if (stateMercado < 0)
		{
			mercadoLow.gameObject.SetActive(true);
            hovers[0].SetActive(true);
		}
		else if (stateMercado == 0)
		{
			mercadoMid.gameObject.SetActive(true);
            hovers[1].SetActive(true);
        }
		else 
		{
			mercadoHigh.gameObject.SetActive(true);
            hovers[2].SetActive(true);
		}


        category.sprite = GamingGameLibraryDAO.GetGenereSprite(game.Id_genre);
		textCategory.text = GamingGameLibraryDAO.getGenreName((GamingGameLibraryDAO.GamingGameGenre)game.Id_genre);

        CaratulaGenerator.Instance.GetCaratulaForGame(game, imageItem, delegate(Texture tex, object data) {
            // Crops the top 28 pixels. The null check covers a card destroyed before the
            // asynchronous texture arrives.
            Sprite sprite = Sprite.Create((Texture2D)tex, new Rect(0, 0, tex.width, tex.height-28), new Vector2(0.5f, 0.5f));
            if (imageItem != null)
            {
                imageItem.sprite = sprite;
            }
        });

        // Activated before FillEdition so that ActivateBox's reset to normal does not overwrite
        // the state derived from ownership and the cart.
        boxDigital.ActivateBox();
        boxDigital.FillEdition(game,  (cart.Find(c => c.game.Id == game.Id) != null), callback);
    }

    /// <summary>
    /// Forwards only the state to the edition box.
    /// </summary>
    public void SetStateForEdition(UIGameEditionBox.itemState newState, int edition)
	{
        boxDigital.ChangeState(newState);
    }

    public Gaming_game GetGame()
    {
        return game;
    }
}
