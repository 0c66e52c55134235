/*
 * Static helpers that query the situation_card, action_card and action_card_owned tables to pick
 * random cards, reward cards to a savegame and count cards. The pick queries filter by card
 * section, level and channel, and leave out ids the caller has already used. Rewarding increments
 * the static cards_unread counter, which InitUnread reloads from the database and markCardAsRead
 * resets. InitializeOwneds must run before GetIfCardOwned, which searches the list that method
 * loads.
 */
using UnityEngine;
using DAO;
using System.Collections.Generic;

public class CardsDAO
{

	#region Probabilities

	public const int PERC_UP_TO_FRIEND = 20;
	public const int PERC_UP_TO_MORE_THAN_FIENDS = 40;
	public const int PERC_UP_TO_COLABORATOR = 80;
	public const int PERC_UP_TO_DATING = 60;
	public const int PERC_UP_TO_ENGAGED = 100;
	public const int PERC_STUDY = 25;
	public const int PERC_WORK = 30;
	public const int PERC_ORDER = 40;
	public const int PERC_COURSE = 100;
	public const int PERC_IDEA_SHOP = 100;
	public const int PERC_VIDEO_RECORD = 60;

	#endregion

	/// <summary>
	/// Integer values match the section column in the card tables; MidVideo queries also include
	/// Transition cards.
	/// </summary>
	public enum CardSection : int
	{
		Start = 1,
		Transition = 2,
		MidVideo = 3,
		EndVideo = 4
	}

	#region Methods

	#region Action Cards

    

    #endregion

    #endregion


    #region Situation Cards

    public static string GetSituationName(long id_situation)
    {
        return LocaleManager.getLiteral("situation_card_"+id_situation);
    }

    public static string GetCardName(long id_situation)
    {
        return LocaleManager.getLiteral("action_card_" + id_situation);
    }

    /// <summary>
    /// Placeholders {0} to {3} take video_type, user_level, channel_specific_filter and the
    /// channel's int value, in that order. Cards with video_type 0, channel -1 or
    /// channel_type_filter 0 match any value. If nothing matches and first is true, it retries once
    /// with the MidVideo section and first false, so it recurses at most once. It returns null when
    /// both attempts find nothing.
    /// </summary>
    public static DAO.Situation_card ChooseSituationCard(long video_type, long user_level, ChannelDAO.ChannelType channel, CardSection section, int channel_specific_filter, bool first, List<long> list_already_added)
	{
		DAO.Situation_cards cards = new Situation_cards();

		string _sections = string.Empty;
		// MidVideo expands to "2,3" so both Transition and MidVideo cards qualify; any other
		// section stays a single value, e.g. Start gives "1".
		if (section == CardSection.MidVideo)
			_sections = (int)CardSection.Transition + "," + (int)CardSection.MidVideo;
		else
			_sections = string.Empty + (int)section;

		                                                                  
		string _add = string.Empty;
		// Builds " and id not in (5,9)" from [5, 9] so cards already shown are not picked again;
		// an empty list adds no clause.
		if(list_already_added.Count>0)
		{
			List<string> xxl = new List<string>();
			foreach(int x in list_already_added)
				xxl.Add( string.Empty+ x);
			
			_add = " and id not in ("+string.Join(",", xxl.ToArray() ) + ")";

		}

		cards.GetBySqlStatement("select * from situation_card where video_type in ({0},0) and section in ("+_sections+") and min_user_level<={1} and channel in (-1, {3}) and channel_type_filter in (0,{2})"+_add+" order by random() limit 1;", 
			new object[] { video_type, user_level, channel_specific_filter, (int)channel});


        
        if (cards.Count > 0)
			return cards[0];
		else if(first)
			return ChooseSituationCard(video_type, user_level, channel, CardSection.MidVideo, channel_specific_filter, false, list_already_added);
		else
			return null;
	}

	/// <summary>
	/// Picks one random card the savegame owns that fits the level, channel type and section,
	/// skipping already added ids. If none fits, it logs the equivalent query text and returns
	/// null.
	/// </summary>
	public static DAO.Action_card getRandomOwnedCard(CardSection section, long id_savegame, ChannelDAO.ChannelType channelType, long level, List<long> list_already_added)
	{
		string _sections = string.Empty;

		if (section == CardSection.MidVideo)
			_sections = (int)CardSection.Transition + "," + (int)CardSection.MidVideo;
		else
			_sections = string.Empty + (int)section;

		string _add = string.Empty;
		if(list_already_added.Count>0)
		{
			List<string> xxl = new List<string>();
			foreach(int x in list_already_added)
				xxl.Add( string.Empty+ x);
			
			_add = " and id not in ("+string.Join(",", xxl.ToArray() ) + ")";
			
		}

		DAO.Action_cards cards = new Action_cards ();
		cards.GetBySqlStatement ("select * from action_card where min_level<={2} and id in (select id_card from action_card_owned where id_savegame={0})"+_add+" and channel_type in (-1, {1}) and section in (" + _sections + ") order by random() limit 1;", new object[]{ id_savegame, (int)channelType, level});

		
		if(cards.Count>0)
			return cards[0];
		else
		{
			Debug.Log (
				"select * from action_card where min_level<=" + level + " and id in (select id_card from action_card_owned where id_savegame=" + id_savegame + ")"+_add +" and channel_type in (-1, " + channelType +") and section in (" + _sections + ") order by random() limit 1;"
				);
			return null;
		}
	}

	#region Choose Action Cards
	
	static Action_cards actionCards = null;


	#endregion

	#region Reward cards

	
	/// <summary>
	/// The PlayerPrefs flag under key_position forces a reward the first time that key is used:
	/// random becomes 0, which passes for any non-negative probability. Otherwise Random.Range(0,
	/// 100) gives 0..99, and p = 20 passes on 21 of those values. The reward is a random card the
	/// savegame does not own yet. The flag is set to 1 whether or not a card was given.
	/// </summary>
	public static Action_card rewardNewCardIfAvailable(long id_savegame, long level, int probabilty, string key_position)
	{
		bool force = false;
		if(PlayerPrefs.GetInt(key_position)!=1)
		{
			force=true;
		}
	        
        int random = Random.Range(0, 100);
		if(force)random = 0;

		if (random <= probabilty) 
		{
			DAO.Action_cards cards = new Action_cards();
			cards.GetBySqlStatement ("select * from action_card where min_level<={0} and id not in (select id_card from action_card_owned where id_savegame={1}) order by random() limit 1;", 
			              new object[] {level, id_savegame});
		
			if(cards.Count>0)
			{
				CardsDAO.rewardCard(id_savegame, cards[0].Id);
				PlayerPrefs.SetInt(key_position, 1);
				return cards[0];
			}
		}

		PlayerPrefs.SetInt(key_position, 1);

		
		return null;
	}
	
	#region Default Rewarding
	
	/// <summary>
	/// Gives the savegame every card with min_level below 2; each grant also raises cards_unread.
	/// </summary>
	public static void createDefaultCards(long id_savegame)
	{
		DAO.Action_cards cards = new Action_cards();
		cards.GetBySqlStatement ("select * from action_card where min_level<2");
        
        
		foreach(DAO.Action_card card in cards)
		{
			CardsDAO.rewardCard(id_savegame, card.Id);
		}
	}
	
	#endregion



	#endregion
	#region Mark as read

	
	public static int cards_unread;
	
	/// <summary>
	/// Marks this owned card as read and sets the unread counter to zero.
	/// </summary>
	public static void markCardAsRead(DAO.Action_card_owned owned)
	{
		owned.Card_read = 1;
		owned.Save ();


        cards_unread = 0;
	}

	#endregion
	#region Reward
	
	
	/// <summary>
	/// Stores a new owned-card row as unread and raises the in-memory unread count to match.
	/// </summary>
	public static void rewardCard(long id_savegame, long id_card)
	{
		Action_card_owned owned = new Action_card_owned();
		owned.Id_card = id_card;
		owned.Id_savegame = id_savegame;
		owned.Card_read = 0;
		owned.Save();

	    cards_unread++;
		
	}
	


	
	#endregion
	#region AuxMethods
	
	public static Action_cards InitializeCards()
	{
		actionCards = new Action_cards ();
		actionCards.GetAll ();
		
		return actionCards;
	}
	
	public static int GetNumCardsOnLevel(int level)
	{
		
		Action_card_owneds owned = new Action_card_owneds ();	
		// The count is aliased as id so it can be read back through the owned-card row's Id field.
		owned.GetBySqlStatement ("SELECT count(*) as id FROM action_card WHERE min_level <= " + level);
		
		int num = (int)owned [0].Id;
		
		
		return num;
	}

	public static void InitUnread()
	{
		Action_card_owneds owned = new Action_card_owneds ();	
		// Reloads the unread counter for the current savegame from the database, replacing
		// whatever it held in memory.
		owned.GetBySqlStatement ("SELECT count(*) as id FROM action_card_owned WHERE card_read=0 and id_savegame= " +Engine.GetSavegame());
		
		cards_unread = (int)owned [0].Id;
	}
	
	public static Action_card_owneds InitializeOwneds()
	{
		actionCardsOwneds = new Action_card_owneds();
		actionCardsOwneds.GetBySqlStatement ("SELECT * FROM action_card_owned WHERE id_savegame= " +Engine.GetSavegame());
		
		return actionCardsOwneds;
	}
	
	public static Action_card_owneds GetUnreadCards()
	{
		Action_card_owneds cards = new Action_card_owneds(); 
		cards.GetBySqlStatement ("SELECT * FROM action_card_owned WHERE card_read=0 and id_savegame= " +Engine.GetSavegame());

		return cards;
	}
	
	static Action_card_owneds actionCardsOwneds;
	
	/// <summary>
	/// Searches the list loaded by InitializeOwneds; returns null when the savegame does not own
	/// the card.
	/// </summary>
	public static Action_card_owned GetIfCardOwned(DAO.Action_card card)
	{
		
		Action_card_owned owned = null;
		owned = actionCardsOwneds.Find(a => a.Id_card == card.Id); 
		
		return owned;
	}
	
	#endregion


	/// <summary>
	/// Returns the average skill_points of cards up to the given level times clips, rounded in the
	/// query. For example, an average of 12.5 with 3 clips gives 37.5, rounded to 38.
	/// </summary>
	public static long GetBestSkillScore(int level, int clips)
	{

		long best_score = 0;
		
		DAO.Action_cards player_cande_cards = new Action_cards();
		player_cande_cards.GetBySqlStatement("select CAST(round(avg(skill_points)*{1}) as Integer) as skill_points from action_card where min_level<={0}", new object[]{level, clips});
		best_score = (long)(player_cande_cards[0].Skill_points*1f);
		
	
		return best_score;
		
		
	}
	#endregion
}
