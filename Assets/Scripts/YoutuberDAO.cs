using System.Collections.Generic;
using UnityEngine;
using DAO;

/// <summary>
/// Static access to the youtuber rows of the current savegame. The player's row has
/// player_controlled 0; rivals, friends and collaborators have 1.
/// </summary>
public class YoutuberDAO
{
	/// <summary>
	/// Personality traits. unknown, None and Undefined all mean "no trait" (0); the traits follow
	/// from 1, in the order of their sprites.
	/// </summary>
	public enum Perks
	{
		unknown = 0,
		None = 0,
		Undefined = 0,
		Superstar = 1,
		Ricachon = 2,
		Enrollado = 3,
		Lumbreras = 4,
		Juerguista = 5,
		Romantico = 6
	}

	public static Youtuber GetYoutuber(long id)
	{
		Youtubers list = new Youtubers();
		list.GetBySqlStatement("select * from youtuber where id={0} and id_savegame={1}", id, Engine.GetSavegame());
		return list.Count > 0 ? list[0] : null;
	}

	/// <summary>
	/// A new controller built from the row, or null when the savegame has no such youtuber.
	/// </summary>
	public static YoutuberController GetYoutuberController(long id)
	{
		Youtuber y = GetYoutuber(id);
		if (y == null)
			return null;
		YoutuberController yc = new YoutuberController();
		yc.Init(y);
		return yc;
	}

	public static Youtuber GetYoutuberPlayer()
	{
		Youtubers list = new Youtubers();
		list.GetBySqlStatement("select * from youtuber where id_savegame={0} and player_controlled=0", Engine.GetSavegame());
		return list.Count > 0 ? list[0] : null;
	}

	public static List<Youtuber> GetOtherYoutubers()
	{
		Youtubers list = new Youtubers();
		list.GetBySqlStatement("select * from youtuber where id_savegame={0} and player_controlled!=0", Engine.GetSavegame());
		return list;
	}

	/// <summary>
	/// Any youtuber but the player and the one given (-1 excludes nobody else); null when there is
	/// none.
	/// </summary>
	public static Youtuber GetRandomOtherYoutuber(int excludeId)
	{
		List<Youtuber> others = GetOtherYoutubers().FindAll(y => y.Id != excludeId);
		if (others.Count == 0)
			return null;
		return others[Random.Range(0, others.Count)];
	}

	/// <summary>
	/// Ranking by the subscribers of the youtuber's best channel (1 is the top); 0 without channel.
	/// </summary>
	public static int GetRanking(Youtuber y)
	{
		return ChannelDAO.GetRanking(y);
	}

	/// <summary>
	/// The owner of the channel at that place of the subscriber ranking.
	/// </summary>
	public static YoutuberController GetYoutuberAtRanking(int rank)
	{
		Channels channels = new Channels();
		channels.GetBySqlStatement("select * from channel where id_savegame={0} order by subscribers desc limit 1 offset {1}", Engine.GetSavegame(), Mathf.Max(rank - 1, 0));
		if (channels.Count == 0)
			return null;
		return GetYoutuberController(channels[0].Id_youtuber);
	}

	/// <summary>
	/// What reaching a main level gives: a talent point, more clips per video when the limit
	/// grows, and the shop items that unlock at that level.
	/// </summary>
	public static List<UIGenericPopup.Data.DataLevelUpItem> GetItemsForLevel(int level)
	{
		List<UIGenericPopup.Data.DataLevelUpItem> items = new List<UIGenericPopup.Data.DataLevelUpItem>();

		items.Add(NewItem(UIGenericPopup.Data.DataLevelUpItem.IconTypes.Talent, 1));

		int clips = VideoMaker.GetMaxClips(level) - VideoMaker.GetMaxClips(level - 1);
		if (clips > 0)
			items.Add(NewItem(UIGenericPopup.Data.DataLevelUpItem.IconTypes.Clips, clips));

		Food_datas foods = new Food_datas();
		foods.GetBySqlStatement("select * from food_data where level={0}", level);
		if (foods.Count > 0)
			items.Add(NewItem(UIGenericPopup.Data.DataLevelUpItem.IconTypes.Comida, foods.Count));

		Cloth_items clothes = new Cloth_items();
		clothes.GetBySqlStatement("select * from cloth_item where level={0}", level);
		if (clothes.Count > 0)
			items.Add(NewItem(UIGenericPopup.Data.DataLevelUpItem.IconTypes.Ropa, clothes.Count));

		Decoration_items decos = new Decoration_items();
		decos.GetBySqlStatement("select * from decoration_item where level={0}", level);
		if (decos.Count > 0)
			items.Add(NewItem(UIGenericPopup.Data.DataLevelUpItem.IconTypes.Decoracion, decos.Count));

		return items;
	}

	static UIGenericPopup.Data.DataLevelUpItem NewItem(UIGenericPopup.Data.DataLevelUpItem.IconTypes type, int num)
	{
		UIGenericPopup.Data.DataLevelUpItem item = new UIGenericPopup.Data.DataLevelUpItem();
		item.iconType = type;
		item.numItems = num;
		return item;
	}
}
