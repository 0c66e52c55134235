/*
 * Creates, lists and completes delivery_data rows for the current save. Type tells what is
 * delivered (0 decoration, 1 tech, 2 game, 3 console, the same order as DeliverySystem.Item.TYPE),
 * and Delivered holds the row's progress. Each Add method saves a row with Delivered 0 and its
 * arrival day, then posts an Agenda notification whose delay is that day minus the current day.
 * DeliverySystem loads the undelivered rows, shows them, and calls CompleteDelivery to set
 * Delivered to 1.
 */
using System;
using DAO;
using UnityEngine;

public static class DeliveryDataDAO
{
	public static Delivery_datas GetAll()
	{
		Delivery_datas listItems = new Delivery_datas();
		listItems.GetAll();
		return listItems;
	}
	
	/// <summary>
	/// Rows with Delivered 3; DeliverySystem.ResetNotOpened sets these back to 0.
	/// </summary>
	public static Delivery_datas GetDeliveriesNotOpened()
	{
		Delivery_datas listItems = new Delivery_datas();
		listItems.GetBySqlStatement("select * from delivery_data where id_savegame={0} and delivered = 3", new object[] { Engine.GetSavegame() });
		return listItems;
	}

	/// <summary>
	/// These are the rows DeliverySystem.SetDailyDeliveries loads into its daily list.
	/// </summary>
	public static Delivery_datas GetNotDelivered()
	{
		Delivery_datas listItems = new Delivery_datas();
		listItems.GetBySqlStatement("select * from delivery_data where id_savegame={0} and delivered=0", new object[] { Engine.GetSavegame() });
		return listItems;
	}

	public static Delivery_datas GetNotDeliveredByType(DeliverySystem.Item.TYPE _type)
	{
		Delivery_datas listItems = new Delivery_datas();
		listItems.GetBySqlStatement("select * from delivery_data where id_savegame={0} and type={1} and delivered=0", new object[] { Engine.GetSavegame(), (int)_type });
		return listItems;
	}

	/// <summary>
	/// Also adds the saved row to the in-memory daily list, so DeliverySystem.Update can show it
	/// without waiting for SetDailyDeliveries to reload.
	/// </summary>
	public static void AddGameDelivery(DAO.Gaming_game game, float date)
	{
		Delivery_data deliveryData = new Delivery_data();
		deliveryData.Id_savegame	=	Engine.GetSavegame();
		deliveryData.Delivered		=	0;
		deliveryData.Delivery_day	=	date;
		deliveryData.Type = 2;
		deliveryData.Reference_id1	=	(int)game.Id;
		deliveryData.Save();
		Engine.Get().deliverySystem.dailyDeliveries.Add(deliveryData);
		// The Agenda notification is posted only while there are at most three Agenda messages;
		// the row is saved either way.
		if(Engine.Get().notifications.GetNumMessages(SystemNotifications.NotificationType.Agenda) <= 3)
		{
			// The cover arrives through a callback, so the message appears only when the callback
			// runs. The sprite drops 28 pixels from the texture height, and because Unity's
			// texture rect starts at the bottom-left, the strip removed is the top one. The delay
			// is date minus the current day at callback time, e.g. 12.5 - 10 = 2.5.
			CaratulaGenerator.Instance.GetCaratulaForGame(game, null, delegate(Texture tex, object data) {
				
				Sprite gameSprite = Sprite.Create((Texture2D)tex, new Rect(0, 0, tex.width, tex.height - 28), new Vector2(0, 0), 128f);
				Game.instance.GetEngine().notifications.addMessage(SystemNotifications.NotificationType.Agenda,  LocaleManager.getLiteral("_game_delivery_agenda", "game", game.Name), gameSprite, date - Game.instance.GetEngine().current_day, 0f); 
					
				}
				);
		}
	}

	/// <summary>
	/// Stores the console id in Reference_id1 and the group in Reference_id2, which
	/// DeliverySystem.GetItem reads back as referenceConsoleGroup.
	/// </summary>
	public static void AddConsoleDelivery(DAO.Gaming_platform console,int group, float date)
	{
		Delivery_data deliveryData = new Delivery_data();
		deliveryData.Id_savegame	=	Engine.GetSavegame();
		deliveryData.Delivered		=	0;
		deliveryData.Delivery_day	=	date;
		deliveryData.Type = 3;
		deliveryData.Reference_id1	=	(int)console.Id;
		deliveryData.Reference_id2	=	group;
		deliveryData.Save();

		//notificar la agenda
		if(Engine.Get().notifications.GetNumMessages(SystemNotifications.NotificationType.Agenda) <= 3){
			string platformName = LocaleManager.getLiteral("_console_delivery_agenda", "platform", GamingGameLibraryDAO.getConsoleFullName(console.Name));
			Engine.Get().notifications.addMessage(SystemNotifications.NotificationType.Agenda, platformName, GamingPlatformDAO.GetPlatformImage(console), date - Game.instance.GetEngine().current_day, 0f); 
		}
	}

	/// <summary>
	/// Unlike the game and console variants, this always posts the notification, with no
	/// three-message limit. The icon stays null when the image path is not in AssetsLoader.images.
	/// </summary>
	public static void AddDecoDelivery(int id_deco,float date)
	{
		Delivery_data deliveryData = new Delivery_data();
		deliveryData.Id_savegame	=	Engine.GetSavegame();
		deliveryData.Delivered		=	0;
		deliveryData.Delivery_day	=	date;
		deliveryData.Type = 0;
		deliveryData.Reference_id1	=	id_deco;
		deliveryData.Save();

		Decoration_item deco = new Decoration_item(id_deco);

		Sprite bn = null;
		if(AssetsLoader.images.ContainsKey(deco.Image_path)){
			bn = AssetsLoader.images[deco.Image_path].sprite;
		}

		string name = LocaleManager.getLiteral("_deco_delivery_agenda", "deco", DecorationDAO.GetItemName(deco));
		Game.instance.GetEngine().notifications.addMessage(SystemNotifications.NotificationType.Agenda, name, bn, date - Game.instance.GetEngine().current_day, 0f); 
	}

	/// <summary>
	/// The group goes into Reference_id2 and comes back as referenceDataTechGroup, which
	/// FinishDelivery uses to find the computer to repair.
	/// </summary>
	public static void AddTechDelivery(int id_tech,int group,float date)
	{
		Delivery_data deliveryData = new Delivery_data();
		deliveryData.Id_savegame	=	Engine.GetSavegame();
		deliveryData.Delivered		=	0;
		deliveryData.Delivery_day	=	date;
		deliveryData.Type = 1;
		deliveryData.Reference_id1	=	id_tech;
		deliveryData.Reference_id2  =   group;
		deliveryData.Save();

		Technology_item tech = new Technology_item(id_tech);

		Sprite bn = null;
		if(AssetsLoader.images.ContainsKey(tech.Image_path)){
			bn = AssetsLoader.images[tech.Image_path].sprite;
		}

		string name = LocaleManager.getLiteral("_tech_delivery_agenda", "tech", TechnologyDAO.GetItemName(tech));
		Game.instance.GetEngine().notifications.addMessage(SystemNotifications.NotificationType.Agenda, name, bn, date - Game.instance.GetEngine().current_day, 0f);
	}

	/// <summary>
	/// Does nothing when no row has this id.
	/// </summary>
	public static void CompleteDelivery(int id_delivery)
	{
		Delivery_datas delivery	= new Delivery_datas();
		delivery.GetBySqlStatement("select * from delivery_data where id={0}",new object[]{id_delivery});
		if(delivery.Count > 0)
		{
			delivery[0].Delivered = 1;
			delivery[0].Save();
		}
	}
}
