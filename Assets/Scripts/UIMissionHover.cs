/*
 * A popup detail window for a story, a life objective, a narrative objective or a mission. Each
 * Fill method sets the shared text fields and toggles the accept/cancel, objectives, rewards and
 * requester boxes for its kind. UILifeObjectives calls a Fill method and then In. In pauses the
 * engine when StopsTime is set, and Out resumes it only if it wasn't already paused. For an
 * offered story, storyShowing keeps it so AcceptStory or CancelStory can act on it, and closing
 * without choosing cancels it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIMissionHover : UIGenericScreen {
	
	public Text window_title;
	/// <summary>
	/// Title header
	/// </summary>
	public Text title;
	/// <summary>
	/// Reward Cash
	/// </summary>
	public Text rewardCash;
	/// <summary>
	/// Reward XP
	/// </summary>
	public Text rewardXP;

	public Text rewardItem;
	/// <summary>
	/// Mission description
	/// </summary>
	public Text description;

	public Text objective;
	public Text progress;

	public GameObject boxAccept, boxCancel;
	public GameObject boxObjectives;
	public GameObject boxRewards;
	public GameObject boxpersona;

	public Image rewardIcon;
	public Sprite rewardIconMoney;
	public Sprite rewardIconMotivation;

	public Image avatarDemandanteOutside;
	public Text nombreDemandanteOutside;
	public Text rankingDemandanteOutside;

	public Transform rewardCashObj;
	public Transform rewardXPObj;

	private Story storyShowing;


	private bool completed = false;

	public void FillStory(Story s, bool isAccepted = true)
	{
		gameObject.SetActive(true);
		boxRewards.SetActive(true);
		boxpersona.SetActive(false); 

		if(s is StoryEventCinemaParty)
			return ;
		 // Outside-video stories show the requester box instead of rewards. If the requesting
		 // youtuber isn't found, neither box is shown.
		 if(s is StoryMakeVideoOutside)
		{
			boxRewards.SetActive(false);
			boxpersona.SetActive(true);
			YoutuberController demanda = YoutuberDAO.GetYoutuberController(((StoryMakeVideoOutside)s).data.Id_youtuber);

			if(demanda != null)
			{
				// The avatar sprite is set inside the callback whenever GetPhoto delivers it,
				// which may be after this method returns.
				Game.instance.youtubeGen.GetPhoto(demanda, delegate(Sprite sprite, UnityEngine.Object data) {
					avatarDemandanteOutside.sprite = sprite;
				});

				nombreDemandanteOutside.text = demanda.name;
				
				rankingDemandanteOutside.text = LocaleManager.getLiteral("ranking")+" "+demanda.getChannelLevel(ChannelDAO.ChannelType.Gaming);
			}
			else
			{
				boxpersona.SetActive(false);
			}
		}
		else
		{
			rewardCashObj.gameObject.SetActive(true);
		}



		window_title.text = LocaleManager.getLiteral("_encargos");
		rewardIcon.sprite = rewardIconMoney;

		// Loads the story_data row whose id is the story's Type; its Name picks the text template
		// used below.
		DAO.Story_datas stories = new DAO.Story_datas();
		stories.GetBySqlStatement("select * from story_data where id = {0}", ((DAO.Story) s.data).Type);


		
		// Gaming video stories pick their heading in order. With a network whose Encargos is 1,
		// the network texts include minimum views and subscribers. Otherwise a youtuber level
		// above 15 gets the standard texts, and anything else gets the friend version; for
		// example, level 15 with no such network gets the friend text.
		if(((DAO.Story_data)stories[0]).Name == StoryDAO.EStoryType.MakeVideoGaming.ToString())
		{

			bool network = false;
			DAO.Channel channelgaming = ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming);
			DAO.Network currentnetwork = NetworkDAO.GetNetwork(channelgaming);
			DAO.Gaming_game currentgame = new DAO.Gaming_game(((DAO.Story) s.data).Param1);
			DAO.Gaming_platform consola = new DAO.Gaming_platform(currentgame.Id_platform);
			DAO.Gaming_platforms consolas = new DAO.Gaming_platforms();
			int consoleselected = UnityEngine.Random.Range(0, consolas.Count);
			string auxcosoleID = GamingPlatformDAO.GetConsoleEnumName(0);
			
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			dictionary.Add("name", Game.instance.GetEngine().youtuber.name);
			dictionary.Add("company_name",GamingGameLibraryDAO.getConsoleBrand(consola.Name));
			dictionary.Add("videotype",LocaleManager.getLiteral(VideoMaker.GetVideoTypeName(((DAO.Story) s.data).Param2)));
			dictionary.Add("gamename",currentgame.Name);
			dictionary.Add("console_name",LocaleManager.getLiteral(GamingGameLibraryDAO.getConsoleFullName(consola.Name)));

			string heading = string.Empty;
			string body =string.Empty;

			if(currentnetwork != null && currentnetwork.Encargos == 1)
			{

				dictionary.Add("min_views",LocaleManager.formatNumber(((StoryMakeVideoGaming)s).data.Min_views));
				dictionary.Add("min_subs",LocaleManager.formatNumber(((StoryMakeVideoGaming)s).data.Min_subs));
				heading = LocaleManager.getLiteral("story_gameplay1_title_network");
				body = LocaleManager.getLiteral("story_gameplay1_network",dictionary);
				network = true;
			}
			else if (Engine.Get().youtuber.GetLevel() > 15)
			{
				heading = LocaleManager.getLiteral("story_gameplay1_title");
				body = LocaleManager.getLiteral("story_gameplay1", dictionary);
			}

			else 
			{
				heading = LocaleManager.getLiteral("narrativa_encargo_1_title");
				body = LocaleManager.getLiteral("story_gameplay1_friend", dictionary);
			}

			title.text = heading;
			description.text = body;
		}

		else if(((DAO.Story_data)stories[0]).Name == StoryDAO.EStoryType.EventPresentation.ToString())
		{
			bool network = false;
			DAO.Channel channelgaming = ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming);
			DAO.Network currentnetwork = NetworkDAO.GetNetwork(channelgaming);

			DAO.Gaming_game currentgame = new DAO.Gaming_game(((DAO.Story) s.data).Param2);
						DAO.Gaming_platform consola = new DAO.Gaming_platform(currentgame.Id_platform);
			
			DAO.Event storyEvent = null;
			// The event is looked up only for a positive Param3, and its date is added to the
			// texts only when it is found.
			if(((DAO.Story) s.data).Param3 > 0)
			{
				storyEvent = EventDAO.GetEvent(((DAO.Story) s.data).Param3);
			}


			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			dictionary.Add("name", Game.instance.GetEngine().youtuber.name);
			dictionary.Add("name_videojuego",currentgame.Name);
			dictionary.Add("console_name",LocaleManager.getLiteral(GamingGameLibraryDAO.getConsoleFullName(consola.Name)));
			if(storyEvent != null)
				dictionary.Add("fecha_evento",LocaleManager.formatDate(storyEvent.Day,"default"));

			
			// These defaults are replaced by the network versions when the gaming channel's
			// network has Events set to 1.
			string heading = LocaleManager.getLiteral("story_presentation1_title");
			string body = LocaleManager.getLiteral("story_presentation1",dictionary);

			// NETWORK: Update network title and description
			if(currentnetwork != null && currentnetwork.Events == 1)
			{

				heading = LocaleManager.getLiteral("story_presentation1_title_network");
				body = LocaleManager.getLiteral("story_presentation1_network",dictionary);
				network = true;
			}
			title.text = heading;
			description.text = body;
		}
		else if(((DAO.Story_data)stories[0]).Name == StoryDAO.EStoryType.MakeVideoOutside.ToString())
		{
			title.text = LocaleManager.getLiteral("story_make_videogame_outside_title");
			description.text = LocaleManager.getLiteral("story_make_videogame_outside", "name", Engine.Get().youtuber.name);
		}



		// Cash and XP are always taken from the story record, even for kinds whose reward box is
		// hidden.
		rewardCash.text = "+"+LocaleManager.formatMoney((float)((DAO.Story) s.data).Money);
		rewardXP.text = "+"+LocaleManager.formatNumber((float)((DAO.Story) s.data).Experience,0);
		rewardItem.text = string.Empty;

		// An accepted story shows time left as Finish_date minus current_day; an offered one shows
		// Accept and Cancel instead.
		if (isAccepted == true) {

			objective.text = LocaleManager.getLiteral("_time_remaining");
			progress.text = LocaleManager.formatTime(((DAO.Story) s.data).Finish_date - Game.instance.GetEngine().current_day);

			boxAccept.SetActive(false);
			boxCancel.SetActive(false);
			boxObjectives.SetActive(true);

		} else {

			boxAccept.SetActive(true);
			boxCancel.SetActive(true);
			boxObjectives.SetActive(false);
		}


		// Only an offered story is kept for Accept, Cancel and Close; an accepted one is only looked
		// at. It is stored after all fields are filled, because the early return above leaves it
		// unset.
		storyShowing = isAccepted ? null : s;



	}

	/// <summary>
	/// Acts only on an offered story. Clearing storyShowing before CloseWindow stops CloseWindow
	/// from cancelling the story that was just accepted.
	/// </summary>
	public void AcceptStory()
	{
		if (storyShowing != null){
			storyShowing.AcceptStory();
			storyShowing = null;
		}
		
		CloseWindow();
	}

	/// <summary>
	/// Clearing storyShowing first keeps CloseWindow from cancelling the same story a second time.
	/// </summary>
	public void CancelStory()
	{
		if(storyShowing != null){
			storyShowing.CancelStory();
			storyShowing = null;
		}

		CloseWindow();
	}
	
	/// <summary>
	/// Fills the data.
	/// </summary>
	/// <param name="id_lifeobj">Identifier lifeobj.</param>
	public void FillLifeObjective(string id_lifeobj) {
		window_title.text = LocaleManager.getLiteral("_misiones");
		rewardIcon.sprite = rewardIconMoney;

		boxRewards.SetActive(true);
		boxpersona.SetActive(false);

		LifeObjectivesDAO lifeObjectivesDAO = Game.instance.GetEngine().lifeObjectives;
		Dictionary<string, DAO.Life_objective> auxmyObjectives = lifeObjectivesDAO.myObjectives;
		int i = 0;
		YoutuberDAO.Perks perks = Game.instance.GetEngine().youtuber.perks;
		// Scans myObjectives for the requested key. A key without a count record leaves the fields
		// as they were, and this method doesn't activate the window itself, so In must follow.
		foreach(KeyValuePair<string, DAO.Life_objective> pair in auxmyObjectives)
		{
			if(pair.Key == id_lifeobj)
			{
				completed = false;

				DAO.Life_objective_count objectiveAux = lifeObjectivesDAO.GetObjectiveCount(pair.Key);
				if(objectiveAux == null)
					continue;			
				
				title.text = LocaleManager.getLiteral(pair.Value.Objetivo+"_title");
				
				description.text = LocaleManager.getLiteral(pair.Value.Objetivo+"_desc");
				
				objective.text = LocaleManager.getLiteral(pair.Value.Objetivo+"_progress");
				
					rewardCash.text = string.Empty;
					rewardCashObj.gameObject.SetActive(false);
				
				// The XP reward is a percentage of the XP span of the current level, using integer
				// division; for example, levels needing 1000 and 1500 XP with Rewardxp_perc 20
				// give 500 * 20 / 100 = 100.
				int xp = YoutuberController.getExperienciePerLevel(Engine.Get().youtuber.GetLevel() + 1) - YoutuberController.getExperienciePerLevel(Engine.Get().youtuber.GetLevel());
					xp = xp * (int)pair.Value.Rewardxp_perc / 100;
					rewardXP.text = LocaleManager.formatNumber(xp);
				
				rewardItem.text = string.Empty;
				
				// The goal is the tier's entry in the ';'-separated Milestone list, the same
				// choice UILifeObjectives.FillData makes.
				progress.text = LocaleManager.formatNumber(objectiveAux.Progress) + " / " + LocaleManager.formatNumber(pair.Value.Milestone.Split(';')[Game.instance.GetEngine().lifeObjectives.GetObjectiveTier(pair.Key)]);

				boxAccept.SetActive(false);
				boxCancel.SetActive(false);
				boxObjectives.SetActive(true);
				if(objectiveAux.Complete != 0)
					completed = true;
			}
			i++;
		}    
	}

	/// <summary>
	/// Narrative objectives show only a title and description; every other field is blanked and
	/// every box hidden.
	/// </summary>
	public void FilObjective(ObjetivosNarrativa.EObjetivoNarrativa o)
	{
		window_title.text = LocaleManager.getLiteral("_objectives");
		
		title.text = LocaleManager.getLiteral(o.ToString()+"_title");
		
		description.text = LocaleManager.getLiteral(o.ToString()+"_desc");
		
		objective.text = string.Empty;
		
		rewardCash.text = string.Empty ;

		rewardXP.text = string.Empty;


		rewardItem.text = string.Empty;
		
		progress.text = string.Empty;
		
		boxAccept.SetActive(false);
		boxCancel.SetActive(false);
		boxObjectives.SetActive(false);
		boxpersona.SetActive(false);
		boxRewards.SetActive(false);
	}

	/// <summary>
	/// The mission record is read by id, and its definition by the record's Id_mission.
	/// </summary>
	public void FillData(int id_mission) {

		window_title.text = LocaleManager.getLiteral("_misiones");
		rewardIcon.sprite = rewardIconMotivation;

		gameObject.SetActive(true);

		boxRewards.SetActive(true);
		boxpersona.SetActive(false);

		rewardCashObj.gameObject.SetActive(true);
		completed = false;

		// The XP reward below uses the same level-span percentage as FillLifeObjective, so the
		// cash field is blanked and hidden.
		DAO.Mission m = new DAO.Mission(id_mission);
		DAO.Mission_data db = new DAO.Mission_data(m.Id_mission);

		title.text = LocaleManager.getLiteral(db.Objective+"_title");
		description.text = LocaleManager.getLiteral(db.Objective+"_details");
		objective.text = LocaleManager.getLiteral(db.Objective+"_objective");
		progress.text = LocaleManager.formatNumberShort(m.Progress)+" / "+LocaleManager.formatNumberShort(db.Milestone);

		rewardCash.text = string.Empty;
			rewardCashObj.gameObject.SetActive(false);

			int xp = YoutuberController.getExperienciePerLevel(Engine.Get().youtuber.GetLevel() + 1) - YoutuberController.getExperienciePerLevel(Engine.Get().youtuber.GetLevel());
			xp = xp * (int)db.Rewardxp_perc / 100;
			rewardXP.text = LocaleManager.formatNumber(xp);

		rewardItem.text = string.Empty;

		boxAccept.SetActive(false);
		boxCancel.SetActive(false);
		boxObjectives.SetActive(true);
		if(m.Completed == 1)
			completed = true;
	}
	
	/// <summary>
	/// Records whether the engine was already paused before pausing it, so Out resumes only a pause
	/// this window started.
	/// </summary>
	public override void In(delegate_InFinished callback = null){
		gameObject.SetActive(true);
		if (StopsTime){
			wasTimeStoppedBefore = false;
			wasTimeStoppedBefore = Game.instance.GetEngine().game_paused;
			Game.instance.GetEngine().pause();
		}

	}
	
	/// <summary>
	/// Leaves the engine paused if it was paused before In.
	/// </summary>
	public override void Out(delegate_OutFinished callback = null){
		if (StopsTime && !wasTimeStoppedBefore){
			Game.instance.GetEngine().resume();
		}
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Hides the window, then cancels any offered story still pending, so dismissing an offer
	/// counts as declining it.
	/// </summary>
	public void CloseWindow()
	{
		Out();
		
		if(storyShowing != null)
		{
			storyShowing.CancelStory();
			storyShowing = null;
		}

	}
}
