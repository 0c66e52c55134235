/*
 * Turns due delivery_data rows into box deliveries and shows them one at a time while in the
 * house. SetDailyDeliveries loads the undelivered rows into dailyDeliveries, and each Update moves
 * at most one row whose day has come into a queue. When nothing is showing, ShowExpress takes the
 * head of the queue, makes the box appear and marks the item's purchase state Delivered.
 * FinishDelivery completes currentItem's row, applies its effect by type, then calls
 * ResetNotOpened, which clears the queue and reloads the daily list from the database. isShowing
 * and currentItem are the shared state that keep a single delivery on screen.
 */
using System;
using DAO;
using System.Collections.Generic;
using UnityEngine;

public class DeliverySystem {

	private const float timePresent = 0.2f;

	public int state;
	/// <summary>
	/// Set by ShowExpress and cleared by FinishDelivery and ResetNotOpened; while it is true,
	/// Update leaves items waiting in the queue.
	/// </summary>
	public bool isShowing;

	private float timeLeftToShow;
	private List<Item> queueExpressItems;

	public Item currentItem;
	private Delivery_data currentdelivery;

	/// <summary>
	/// Rows not yet turned into queue items; Update removes each one as it enqueues it.
	/// </summary>
	public Delivery_datas dailyDeliveries = new Delivery_datas();

    /// <summary>
    /// One class covers all four kinds; GetItem fills only the fields for the item's type and
    /// leaves the rest at 0.
    /// </summary>
    public class Item
    {
        public enum TYPE
		{
			DECORATION,
			TECH,
			GAME,
			CONSOLE
		}
        public Item.TYPE type;
		public int referenceDataDeco;
		public int referenceDataTech;
		public int referenceDataTechGroup;
		public GamingPlatformDAO.GamingPlatform referenceDataConsole;
		public int referenceDataGame;
		public int referenceDataGameEditon;
        public int referencePCGroup;
		public int referenceConsoleGroup;
        public int id_delivery;
    }

	public DeliverySystem()
	{
		currentdelivery = null;
		isShowing = false;
		
		queueExpressItems = new List<Item>();

		timeLeftToShow = timePresent;
		state = 0;
	}

	/// <summary>
	/// Unlike the constructor, this leaves the queue and any items already in it as they are.
	/// </summary>
	public void Init()
	{
		currentdelivery = null;
		isShowing = false;
		
		timeLeftToShow = timePresent;
		state = 0;
	}

	public float GetDeliveryTime()
	{
		return timePresent;
	}
	
	
	
	public void Update()
    {
		if(!Loader.IsInHouse())
			return;

		if(dailyDeliveries.Count > 0)
		{
			// Find returns only the first due row, so several rows due on the same day are
			// enqueued one per Update call.
			Delivery_data delivery = dailyDeliveries.Find( o => o.Delivery_day <= Engine.Get().current_day);
			if(delivery != null){
				dailyDeliveries.Remove(delivery);

				Item toShow 	= GetItem(delivery);
				EnqueueExpressDelivery(toShow);
			}
		}
		
		if(queueExpressItems.Count > 0 && !isShowing)
		{
			Item first = queueExpressItems[0];
			queueExpressItems.RemoveAt(0);
			
			ShowExpress(first);
		}
	}

	private Item GetItem(Delivery_data delivery)
	{
		Item newItem = new Item();
		newItem.id_delivery = (int)delivery.Id;
		// Type values 0 to 3 follow the order of Item.TYPE, so these casts line up with what the
		// DAO Add methods store. An unknown Type leaves type at its default, DECORATION, with no
		// reference set.
		switch (delivery.Type)
		{
		case (int)Item.TYPE.CONSOLE:
			newItem.type				=	Item.TYPE.CONSOLE;
			newItem.referenceDataConsole=	(GamingPlatformDAO.GamingPlatform)delivery.Reference_id1;
			newItem.referenceConsoleGroup=(int)delivery.Reference_id2;
			break;
		case (int)Item.TYPE.DECORATION:
			newItem.type				=	Item.TYPE.DECORATION;
			newItem.referenceDataDeco	=	(int)delivery.Reference_id1;
			break;
		case (int)Item.TYPE.GAME:
			newItem.type				=	Item.TYPE.GAME;
			newItem.referenceDataGame	=	(int)delivery.Reference_id1;
			newItem.referenceDataGameEditon	=	(int)delivery.Reference_id2;
			break;
		case (int)Item.TYPE.TECH:
			newItem.type				=	Item.TYPE.TECH;
			newItem.referenceDataTech	=	(int)delivery.Reference_id1;
			newItem.referenceDataTechGroup=	(int)delivery.Reference_id2;
			break;
		default:
			break;
		}
		return newItem;
	}

	/// <summary>
	/// currentItem must be set when this is called, because its id and type are read first.
	/// </summary>
	public void FinishDelivery()
    {
        DeliveryDataDAO.CompleteDelivery(currentItem.id_delivery);
		
		if(currentItem.type == Item.TYPE.GAME || currentItem.type == Item.TYPE.CONSOLE)	//GAME
		{
            Game.instance.itemsAssigner.ReUpdateConsole();

            Engine.Get().gamesShelf.InitShelves();
		}
		
		if(currentItem.type == Item.TYPE.CONSOLE) //CONSOLE
		{
			// Only a console delivery whose platform is marked mobile updates the mobile frame in
			// the UI.
			Gaming_platform mobile = GamingPlatformDAO.GetAllPlatforms().Find(o => o.Is_mobile == 1 && o.Id == (int)currentItem.referenceDataConsole);
			if(mobile != null)
			{
				UIGameBoxMobile uimobile = UIController.instance.uiGame.goMobile.GetComponent<UIGameBoxMobile>();
				uimobile.mobile = (GamingPlatformDAO.GamingPlatform)(int)mobile.Id;
				uimobile.SetMobileFrame();
			}
		}
		else if(currentItem.type == Item.TYPE.DECORATION)	//DECORATION
		{
			CardsDAO.rewardNewCardIfAvailable(Engine.GetSavegame(), Engine.Get().youtuber.mainLevel, 100, "CardDecoration");
		}
		else if(currentItem.type == Item.TYPE.TECH) //TECH
		{
			Technology_item tech = new Technology_item(currentItem.referenceDataTech);
			// Only model 0 triggers a repair, of the first computer whose group matches the group
			// stored with the delivery.
			if(tech.Model == 0) // COMPUTER 
			{
				TObject pc = Game.instance.tObjects.Find( o => o is TComputer && (o as TComputer).group == currentItem.referenceDataTechGroup);
				if(pc != null)
				{
					pc.Repair();
				}
			}
		}
		
		isShowing = false;
		currentItem = null;

		// Clears the queue and reloads dailyDeliveries; queued items whose rows still have
		// Delivered 0 come back through that reload.
		ResetNotOpened ();
	}
	
	public void AddSecondsFromOffline(int seconds)
	{
		timeLeftToShow -= seconds / Game.instance.GetEngine().seconds_per_day / 3f;
	}

	public void EnqueueExpressDelivery(Item item)
	{
		queueExpressItems.Add(item);
	}
	
	private void ShowExpress(Item item)
	{
        if (Game.instance.box != null)
        {
            currentItem = item;
			state = 0;
			isShowing = true;
			Game.instance.box.MakeAppear();
			
			if(item.type == Item.TYPE.CONSOLE)	//CONSOLE
			{
				GamingPlatformDAO.setPlatformOwnedState((int)item.referenceDataConsole, StoreDAO.PuchaseState.Delivered);
			}
			else if(item.type == Item.TYPE.GAME)	//GAME
			{
				GamingGamesOwnedDAO.setGameOwnedState(item.referenceDataGame, StoreDAO.PuchaseState.Delivered);
			
			}
			else if(item.type == Item.TYPE.TECH)	//TECH
			{
				TechnologyDAO.SetTechOwnedState(item.referenceDataTech, StoreDAO.PuchaseState.Delivered, item.referenceDataTechGroup);
			
			}
			else if(item.type == Item.TYPE.DECORATION)	//DECORATION
			{
				DecorationDAO.SetDecoState(item.referenceDataDeco, StoreDAO.PuchaseState.Delivered);
			}
		}
	}

	public void SetDailyDeliveries()
	{
		dailyDeliveries.Clear();
		dailyDeliveries=DeliveryDataDAO.GetNotDelivered();
		
		// Drops rows whose item is already queued or showing, matched by Type and reference id
		// rather than by delivery id. With a console queued as platform 5, every undelivered Type
		// 3 row with Reference_id1 5 is left out, so a second order of the same item also waits
		// for a later reload.
		dailyDeliveries.RemoveAll(o => (o.Type == 3 && queueExpressItems.Find(q => (int)q.referenceDataConsole == o.Reference_id1) != null )
		                                      || (o.Type == 2 && queueExpressItems.Find(q => q.referenceDataGame == o.Reference_id1) != null )
		                                      || (o.Type == 1 && queueExpressItems.Find(q => q.referenceDataTech == o.Reference_id1) != null )
		                                      || (o.Type == 0 && queueExpressItems.Find(q => q.referenceDataDeco == o.Reference_id1) != null )
		                                      || (currentItem != null && ( (o.Type ==2 &&  currentItem.referenceDataGame == o.Reference_id1)
		    											|| (o.Type ==1 && currentItem.referenceDataTech == o.Reference_id1) 
		    											|| (o.Type ==0 && currentItem.referenceDataDeco == o.Reference_id1) 
		    											|| (o.Type ==3 &&  (int)currentItem.referenceDataConsole == o.Reference_id1) 
		                                              ))
		    );
	}

	public void ResetNotOpened()
	{
		// Rows with Delivered 3 are set back to 0, so the SetDailyDeliveries call at the end loads
		// them again.
		Delivery_datas listDeliveries = DeliveryDataDAO.GetDeliveriesNotOpened ();
        if (Game.instance.box != null)
        {
            Game.instance.box.ResetBox();
        }

		foreach(Delivery_data d in listDeliveries)
		{
			d.Delivered = 0;
			d.Save();
		}

		currentdelivery = null;
		isShowing 		= false;

		// A new list drops the items queued so far; because currentItem is also null by then,
		// SetDailyDeliveries excludes nothing.
		queueExpressItems = new List<Item>();

		timeLeftToShow = timePresent;
		state = 0;
		currentItem = null;

		SetDailyDeliveries();


	}
}
