/*
 * Offers three paid promotions for the video in the static promoted_video, costing the main level
 * times 5, 10 or 20. FillData enables each button according to progress unlocks and then disables
 * the tiers the player cannot afford. onButtonPromo charges the tier's price, posts a message with
 * the video's cover on the mobile popup for the middle tier, then marks the video as promoted and
 * closes the screen. promoted_video must be set before any button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPromocionar : UIGenericScreen {
	
	[Header("PromoBox 1")]
	public GameObject boxPromo1;
	public Image imagePromo1;
	public Text textPromo1;
	public Button buttonPromo1;
	public Text textMoney1;

	[Header("PromoBox 2")]
	public GameObject boxPromo2;
	public Image imagePromo2;
	public Text textPromo2;
	public Button buttonPromo2;
	public Text textMoney2;

	[Header("PromoBox 3")]
	public GameObject boxPromo3;
	public Image imagePromo3;
	public Text textPromo3;
	public Button buttonPromo3;
	public Text textMoney3;

	public static VideoMaker promoted_video;

	/// <summary>
	/// The screen is refreshed both on enable and in In, so prices and availability track the
	/// current money.
	/// </summary>
	void OnEnable()
	{
		FillData();
	}

	protected override void FillData()
	{
		if( !Engine.Get().progress.CheckProgressElement(ProgressController.ProgressElement.ActividadAmistades) )
		{
			buttonPromo1.interactable = false;
		}else{
			buttonPromo1.interactable = true;
		}

		// The middle tier needs both the hashtag and the mobile wall unlocks.
		if( !Engine.Get().progress.CheckProgressElement(ProgressController.ProgressElement.Hashtag) || !Engine.Get().progress.CheckProgressElement(ProgressController.ProgressElement.MobileMuro) )
		{
			buttonPromo2.interactable = false;
		}else{
			buttonPromo2.interactable = true;
		}

		if( !Engine.Get().progress.CheckProgressElement(ProgressController.ProgressElement.ActividadReferralMarketing) )
		{
			buttonPromo3.interactable = false;
		}else{
			buttonPromo3.interactable = true;
		}
		
		textPromo1.text = LocaleManager.getLiteral("promo1_title");
		textPromo2.text = LocaleManager.getLiteral("promo2_title");
		textPromo3.text = LocaleManager.getLiteral("promo3_title");
		textMoney1.text = LocaleManager.formatMoney(Game.instance.GetEngine().youtuber.mainLevel * 5);
		textMoney2.text = LocaleManager.formatMoney(Game.instance.GetEngine().youtuber.mainLevel * 10);
		textMoney3.text = LocaleManager.formatMoney(Game.instance.GetEngine().youtuber.mainLevel * 20);

		// Prices rise from tier to tier, so affordability is checked from the most expensive down.
		// For example, at main level 3 with 40 money the costs are 15, 30 and 60, and only the
		// third tier is disabled. With 20 money the second and third tiers are disabled. These
		// checks can only disable buttons, never enable them.
		if( Game.instance.GetEngine().Money < (Game.instance.GetEngine().youtuber.mainLevel * 20) )
		{
			buttonPromo3.interactable = false;

			if( Game.instance.GetEngine().Money < (Game.instance.GetEngine().youtuber.mainLevel * 10) )
			{

				buttonPromo2.interactable = false;

				if( Game.instance.GetEngine().Money < (Game.instance.GetEngine().youtuber.mainLevel * 5) )
				{
					buttonPromo1.interactable = false;
				}
			}
		}
	}
	
	public void OnButtonClose()
	{
		Out();
	}

	public void onButtonPromo(int promotype)
	{
		switch( promotype )
		{
		case 0:
			// If the charge fails, nothing else happens: the video stays promotable and the screen
			// stays open.
			if( !Game.instance.GetEngine().SpendMoney(Engine.Get().youtuber.mainLevel * 5) )
				return;
			break;
		case 1:
			if( !Game.instance.GetEngine().SpendMoney(Engine.Get().youtuber.mainLevel * 10) )
				return;

			// The wall post is only prepared when the video is tied to a game, because its text
			// uses the console brand of that game's platform.
			if( promoted_video.game != null )
			{
				DAO.Gaming_platform platform = GamingPlatformDAO.GetPlatformById(promoted_video.game.Id_platform);
				string brand = GamingGameLibraryDAO.getConsoleBrand(platform.Name);
				string post=LocaleManager.getLiteral("_watch_my_new_video","name_video",Engine.Get().youtuber.name,
				                                     "companyName",brand);
				VideoCaratulaGenerator.Instance.GetCaratulaForVideo(Game.instance.player[0].youtuber,promoted_video.game,this,(Texture tex2d,object data)=>
				{
					// Turns the cover texture into a sprite with a centred pivot. This cast
					// requires the texture to be a Texture2D.
					Sprite sp = Sprite.Create((Texture2D)tex2d,new Rect(0,0,tex2d.width,tex2d.height),new Vector2(0.5f,0.5f));
					
					UIMobileDevice mobile = (UIMobileDevice)UIController.instance.popups[(int)UIController.POPUPS.Mobile];
					mobile.PrepareNewMessage(post,sp);
					
				});
			}
			break;
		case 2:
			if( !Game.instance.GetEngine().SpendMoney(Game.instance.GetEngine().youtuber.mainLevel * 20) )
				return;
			break;
		}

		// Reached only after a successful charge. The tier number is passed on as the promotion
		// type.
		promoted_video.isPromobable = false;
		promoted_video.setPromoPercent(promotype);

		Out();
	}

	public override void In(delegate_InFinished callback = null)
	{
		base.In();
		
		FillData();
		
		if (callback != null)
			callback();
	}
	
	public override void Out(delegate_OutFinished callback = null)
	{
		base.Out();
		
		if (callback != null)
			callback();
	}
}
