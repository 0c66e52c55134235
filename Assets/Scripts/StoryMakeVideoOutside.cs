/*
 * Offers, runs and pays out a story in which the player records a gaming video away from home.
 * CreateStory checks the unlock conditions, fills a DAO.Story record for a random gaming youtuber
 * and shows an accept-or-decline popup. Accepting leads through the mission brief to AcceptStory,
 * which queues an order for the first player and saves the record; declining calls CancelStory,
 * which deletes it. CheckCompleteStory finishes the story once the player is back in the house,
 * moving subscribers, adding money and showing a result popup, and LoadStory restores a saved
 * record.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


/// <summary>
/// Jugar a un juego y gravar
/// </summary>
public  class StoryMakeVideoOutside:Story
{
	private const float MIN_REWARD = 50.0f;

    private float reward;
	private bool completed;

    private static int condNextstory;
	
	static Predicate<TObject> wo ;
	
	static DAO.Story_data nextStory = null;
	    
	/// <summary>
	/// Always returns false; CreateStory does its own gating instead.
	/// </summary>
	public override bool CheckCondition() 
    {
	    return false;
	}
	
    /// <summary>
    /// Genera los datos de la misión 
    /// </summary>
    public override void CreateStory(DAO.Story_data story_type)
    {
		// Three gates, each returning without creating data: the Capitulos gaming talent must have
		// a rank above zero, the Casa1_EncargoFin narrative step must be done, and a random gaming
		// channel must exist.
		if (Engine.Get().talentController.gamingTalents.GetUnlockedValue(TalentTreeGaming.TalentType.Capitulos) == false)
			return;


		if (Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa1_EncargoFin) == false)
			return;

        DAO.Channel ch = ChannelDAO.GetRandomChannel(ChannelDAO.ChannelType.Gaming);
        if (ch == null)
            return;

        data = new DAO.Story();

        data.Id_savegame = Engine.GetSavegame();
        data.Type = story_type.Id;

        YoutuberController youtuber = YoutuberDAO.GetYoutuberController(ch.Id_youtuber);
        data.Id_youtuber = youtuber.GetID();


        data.Creation_date = Game.instance.GetEngine().current_day;
        // Adds the duration and then the rest of the current day, so the deadline falls on a whole
        // day. At day 10.25 with duration 3 it is 13.25 + 0.75 = 14.0, and at exactly day 10 it is
        // 10 + 3 + 1 = 14.0 as well.
        data.Finish_date = data.Creation_date + story_type.Duration + (1 - (Game.instance.GetEngine().current_day % 1));

        // Experience comes from GetReward, so it scales with total subscribers and is 50 when
        // there are none.
        data.Experience = (long)GetReward();
        // Pays 25 per youtuber level; for example, level 4 gives 100.
        data.Money = (long)(5 * Game.instance.GetEngine().youtuber.GetLevel() * 5);

        data.Complete = 0;




        string textTitle = string.Empty;
        string textcontent = string.Empty;

        textTitle = LocaleManager.getLiteral("story_make_videogame_outside_title");
        int dia = UnityEngine.Random.Range(1, 4);
        textcontent = LocaleManager.getLiteral("story_make_videogame_outside",
            "name", Engine.Get().youtuber.name);

        // The photo arrives through a callback, so the popup and the player's choice happen after
        // CreateStory has returned. The record is saved only on acceptance, in AcceptStory.
        Game.instance.youtubeGen.GetPhoto(youtuber, (tex, data2)=>
            {
                UIController.instance.ShowGenericPopupBi(textTitle, textcontent, tex, (bool ok) =>
                    {
                        if (ok)
                        {
                            UIController.instance.ShowMissionBrief(this);
                        }
                        else
                        {
                            CancelStory();
                        }
                    });
        },null);
        
    }

	/// <summary>
	/// Aceptación de la historia
	/// </summary>
    public override void AcceptStory()
    {
        base.AcceptStory();

        // The order targets the first TDoor found in Game.instance.tObjects and is queued for
        // player 0.
        OrderQueue order = new OrderQueue(EOrderActions.OA_VideoOutside,
			Game.instance.player[0],
            Game.instance.tObjects.Find(delegate(TObject o)
            {
                return(o is TDoor );
            }));

        Game.instance.player[0].EnqueueAction(order);

        (data as DAO.Story).Save();
        StoryFactory.AcceptStory(this);

    }

	/// <summary>
	/// Cancelación de la historia
	/// </summary>
	public override void CancelStory()
    {
        (data as DAO.Story).Delete();
    }


	
    public override void UpdateStory(){
    }

    public override bool CheckCompleteStory(ref bool isSuccess)
    {
        // Returns false until the player is inside the house. Once the player is there, the story
        // is marked complete and saved before any rewards are worked out.
        if (Loader.IsInHouse() == false)
            return false;



		(data as DAO.Story).Complete = 1;
        (data as DAO.Story).Save();
        
        

        string textTitle = string.Empty;
        string textcontent = string.Empty;

        textTitle = LocaleManager.getLiteral("story_make_videogame_outside_title");

        DAO.Channel ch = ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming, (data as DAO.Story).Id_youtuber);
        DAO.Channel ch2 = ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming);

        // This random value, from -100 to 9, is shown as the subscriber change only when either
        // channel lookup fails; in that case no channel is changed.
        int subs = UnityEngine.Random.Range(-100, 10);
        if (ch != null && ch2 != null)
        {
            // Gains a tenth of the gap between the story youtuber's gaming channel and the gaming
            // channel fetched without an id, scaled by a random factor of 0.6 to 1.4. A gap of
            // 4000 gives 400, then 240 to 560. A negative gap takes subscribers away.
            subs = (int)((ch.Subscribers - ch2.Subscribers) * 0.1f);
            subs = (int)(subs * UnityEngine.Random.Range(.6f, 1.4f));
            ch2.Subscribers += (int)subs;
            ch2.Save();

            ChannelDAO.ChannelStatsNeedsUpdate = true;
        }

        Dictionary<string, string> textos = new Dictionary<string, string>();
        textos.Add("money", LocaleManager.formatMoney( (data as DAO.Story).Money));
        textos.Add("subs", LocaleManager.formatNumber(subs));
        textcontent = LocaleManager.getLiteral("story_make_videogame_outside_complete", textos);

        YoutuberController youtubeGenerator = YoutuberDAO.GetYoutuberController((int)(data as DAO.Story).Id_youtuber);

        // Money is added right away; the popup only reports it, and its callback offers a new
        // card.
        Game.instance.GetEngine().AddMoney((data as DAO.Story).Money);

        Game.instance.youtubeGen.GetPhoto(youtubeGenerator, (tex, data2) =>
        {
            UIController.instance.ShowGenericPopupHomo(textTitle, textcontent, tex, (bool ok) =>
            {
                CardsDAO.rewardNewCardIfAvailable(Engine.GetSavegame(),
                        Engine.Get().youtuber.mainLevel,
                        CardsDAO.PERC_ORDER, "CardOrder");
            }, 8.0f);
        }, null);


        // Completion is reported on the first call that finds the player at home, and always as a
        // success.
        completed = true;
        isSuccess = true;

        return completed;
	}
	
    public override void SaveStory(){
    }
    
	public override void LoadStory(DAO.Story s)
    {
        data = s;
        // The reward is recomputed from the current subscriber count rather than read from the
        // record.
        reward = GetReward();
	}
	

	#region private
	private float GetReward(){
		// Adds one MIN_REWARD step per hundred total subscribers on top of the base, giving 50 at
		// zero subscribers.
		float reward = (MIN_REWARD * ((ChannelDAO.total_subscribers/ 100)+ 1) );
		return reward;
	}
	#endregion

    public override string GetBrief()
    {
        return LocaleManager.getLiteral("story_video_outside_agenda_brief");
    }


    public override string GetAgendaTitle()
    {
        return LocaleManager.getLiteral("story_video_outside_agenda");
    }
    
}
