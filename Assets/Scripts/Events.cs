/*
 * Keeps an in-memory list of a save's upcoming events, loaded from the event tables and re-sorted
 * by day whenever an event is added or removed, and drives them from a per-frame Update.
 * Initialize must run first. It loads that list and the event definitions that CheckNewEventTypes
 * filters to schedule fixed-date and random events through createEventInBD, which writes the
 * event, adds it to the list and posts an agenda row. Update looks only at the first event once
 * its day has passed, and either starts it through letsParty or drops it. A flag shared by Update,
 * letsParty and PlayerAssistedToEvent stops a paid event from being started again until the flag
 * is cleared.
 */
using UnityEngine;
using System.Collections.Generic;
using System; //Predicates

using DAO;

/**
 * DAO.Event then DAOData.Event versions
 */
public class Events
{
	
	// ===================================================================================================================
	// Vars
	// ===================================================================================================================
	List<DAO.Event> incomingEvents;
	/// <summary>
	/// Event definitions, filled only by Initialize, so CheckNewEventTypes needs Initialize to have
	/// run before it is called.
	/// </summary>
	DAO.Event_datas datas;  
    string[] partyNames = { "Reach for a Peace", "Retro Vile", "Norse and Buggy", "Lingo Bingo", "Ice Cream Socialism", "Jean Jacket Pool", "GeekSeek", "Future Rodeo", "Fornicon", "ExoPlanet", "Dot Circus", "Danceweekly", "Condimantra", "Chillennium", "Burn It On!", "Aria Safari", "Yogasm", "Visionary Summit" };
    Dictionary<EventDAO.EType, int> frequencyUpdate = new Dictionary<EventDAO.EType, int>()
    {
         {EventDAO.EType.Disco, 5 },
         {EventDAO.EType.Cine, 7 },
         {EventDAO.EType.Feria1, 30 },
         {EventDAO.EType.Feria2, 30 },
         {EventDAO.EType.Feria3, 30 },
         {EventDAO.EType.Presentacion, 90 },
         {EventDAO.EType.Yate,365 }
    };

	bool didNotifiedEvent;  
	/// <summary>
	/// Set when Update hands a paid event to letsParty, so the same overdue event is not started
	/// again on every frame; cleared through ResetPlayerDidSetToGo.
	/// </summary>
	bool didSetPlayerToStartEvent;
	// ===================================================================================================================
	// Events implementation
	// ===================================================================================================================
	/**
	 * Constructor
	 */
	public Events()
	{
		incomingEvents = new List<Event>();		
	}

    public Event GetEvent(int id)
    {
        // Returns null when no incoming event has this id.
        return incomingEvents.Find(e => e.Id == id);
    }

    public void ResetPlayerDidSetToGo()
	{
		didSetPlayerToStartEvent = false;
	}

	/**
	 * Init if needed
	 */
	public void Initialize()
	{ 
		// The list is reloaded and the start flag cleared before the definitions are fetched.
		SyncEvents();
		ResetPlayerDidSetToGo();

        datas = EventDAO.GetAllEventDatas();

	}
	
	/**
	 * Popula a array de incomings para ter eventos a mostrar
	 */
	public void SyncEvents()
	{
		// Clearing first makes this a full replacement from the database, so repeated calls leave
		// no duplicates.
		incomingEvents.Clear();
		incomingEvents.AddRange (EventDAO.GetAllIncomingEvents().ToArray());
	}

    /*
     * Adiciona um evento novo
     */
    public void AddIncomingEvent(Event _newEvent)
    {
        if (_newEvent == null)
            return;

        incomingEvents.Add(_newEvent);
        // Sorting by Day puts the earliest event at index 0, which GetNextEvent and Update read as
        // the next one due.
        incomingEvents.Sort(delegate (Event x, Event y) {
            if (x == null || y == null)
                return 0;
            else
                return x.Day.CompareTo(y.Day);
        });
    }

	/**
	 * Devuelve o proximo evento pendinte
	 */
	public Event GetNextEvent()
	{
        if (incomingEvents == null || incomingEvents.Count == 0)
			return null;

		// Returns the first entry, which is the earliest day after any add or remove made here,
		// since those re-sort the list.
		return incomingEvents[0];
	}

	/// <summary>
	/// Removes every entry with this id, re-sorts, and clears the start flag so that the next paid
	/// event can be started.
	/// </summary>
	public void PlayerAssistedToEvent(int id)
    {
        ResetPlayerDidSetToGo();

        incomingEvents.RemoveAll(e => e.Id == id);
		incomingEvents.Sort(delegate(Event x, Event y) {
			return x.Day.CompareTo(y.Day);
		});	
	}

    public Event createEventInBD(Event_data eventToCreate, float day)
    {
        // Types 0, 1 and 5 are created only once their progress element or narrative step is
        // unlocked; otherwise null is returned and nothing is written.
        if (eventToCreate.Type == 0 && !Engine.Get().progress.CheckProgressElement(ProgressController.ProgressElement.Disco))
            return null;
        if (eventToCreate.Type == 1 && !Engine.Get().progress.CheckProgressElement(ProgressController.ProgressElement.Cinema))
            return null;
        if (eventToCreate.Type == 5 && !Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa2_EventoblackBerryFin))
            return null;

        // Random.Range with ints excludes its upper bound, so the suffix runs from 1 to
        // Name_num_literals; with 3 literals the key ends in _1, _2 or _3.
        string eventName = LocaleManager.getLiteral(eventToCreate.Name_literal + "_" + UnityEngine.Random.Range(1, (int)eventToCreate.Name_num_literals + 1));

        Event newEvent = EventDAO.CreateEvent(eventToCreate, day, "x_x_x",eventName);
        AddIncomingEvent(newEvent);
        // The agenda row stores the new event's id as text and is dated with the event's day and
        // the whole current day.
        Game.instance.GetEngine().agendaDAO.InsertNewRow(day, (int)Game.instance.GetEngine().current_day, eventName, AgendaDAO.RowType.evento, newEvent.Id.ToString());
        return newEvent;
    }
	
	// ################################################################################################################
	/**
	 * Crea um evento aleatório
	 */
	public void CheckNewEventTypes()
	{
        // Fixed-date events are looked at only after the congress narrative step is completed.
        if(Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa1_CongresoFin))
        {
            // A fixed event qualifies in the 15 days before its day of the year, excluding both
            // ends: with Fixed_day 100 and current_day 451, 451 % 365 is 86, which lies between 85
            // and 100.
            List<Event_data> priotiesEventDatas = datas.FindAll(d => d.Type != 5 && d.Type != 6                                    &&
                                                                    d.Type != 9 && d.Fixed_day > 0                                 &&
                                                                    d.Fixed_day - 15 < Game.instance.GetEngine().current_day % 365f             &&
                                                                    Engine.Get().current_day % 365f < d.Fixed_day                               &&
                                                                    d.Level_req <= Game.instance.GetEngine().youtuber.mainLevel);
            
            if (priotiesEventDatas.Count > 0)
            {
                DAO.Events events = new DAO.Events();

                foreach (Event_data fixedE in priotiesEventDatas)
                {
                    //buscamos si el evento ya esta en la lista incoming
                    Event incoming = incomingEvents.Find(incomingRegistered => incomingRegistered.Id_event == fixedE.Id);

                    // Only definitions with no incoming event yet are created, so each fixed event
                    // is scheduled once while it stays in the list.
                    if (incoming == null)
                    {
                        // The event goes on its fixed day in the current year: at day 451, numYear
                        // is 1 and the day is 365 + 100 = 465.
                        int numYear = Mathf.FloorToInt(Engine.Get().current_day / 365f);

                        createEventInBD(fixedE, (numYear * 365 + fixedE.Fixed_day));
                    }
                }
            }
        }

        float day = 0;
		if (incomingEvents.Count > 0) day = incomingEvents[incomingEvents.Count - 1].Day;
		// Day is the last incoming event's day, or the current day when that is later or the list
		// is empty; a random event is drawn only when this day is under 20 days ahead.
		day = Mathf.Max (Game.instance.GetEngine().current_day, day);
	// ________________________________________________________________________________________________________________

        if (day - Game.instance.GetEngine().current_day < 20)
        {
            //Se cogen los datos de los eventos no fijos que se pueden regenerar
            List<Event_data> incomingDatas = datas.FindAll(dat => dat.Type != 5 && dat.Type != 7     &&
                                                                  dat.Type != 6 && dat.Type != 9     && 
                                                                  dat.Fixed_day < 0 &&
                                                                  dat.Level_req<=Game.instance.GetEngine().youtuber.mainLevel &&
                                                                  dat.Regenerate==1);

            // Drops every definition that already has an incoming event. After a removal, i steps
            // back so that the entry which shifted into slot i is checked, and break leaves the
            // inner loop because the removed entry is gone.
            for (int i = 0; i < incomingDatas.Count; i++)
            {
                for (int j = 0; j < incomingEvents.Count; j++)
                {
                    if (incomingEvents[j].Id_event == incomingDatas[i].Id)
                    {
                        //Si lo encuentra en la lista de eventos y NO ES FIJO lo borra y busca otro
                        incomingDatas.Remove(incomingDatas[i]);
                        i--;
                        break;
                    }
                }
            }



            //De los datos que quedan en la pool se coge uno al azar
            Event_data desiredEvent = incomingDatas.Count > 0 ? incomingDatas[UnityEngine.Random.Range(0, incomingDatas.Count)] : null;

            if (desiredEvent != null)
            {
                // The pick lands 3 to 6 days after that day; from day 12.0 it falls anywhere from
                // 15.0 to 18.0.
                createEventInBD(desiredEvent,day + UnityEngine.Random.Range(3f, 6f));
            }
		}

	}
	
	// ===================================================================================================================
	// Events Game controller
	// ===================================================================================================================
	/**
	 * Update
	 */
	public void Update()
	{
		// Nothing is processed while the tutorial runs.
		if (Game.instance.GetEngine().tutorial.istutorialActive) return;

		DAO.Event nextEvent = GetNextEvent();
		
		// Next event must be as soon as possible
		if(nextEvent != null)
		{
			// Only the first event is handled per call, and only once the current day is past its
			// day.
			if(Game.instance.GetEngine().current_day > nextEvent.Day)
			{
				// A paid event not yet attended is started; any other overdue event is discarded.
				if(nextEvent.Payed == 1 && nextEvent.Assisted == 0)
				{
					if(!didSetPlayerToStartEvent)
					{
						// The flag is set before the call, so if letsParty returns early outside
						// the house, the event stays unstarted until the flag is reset.
						didSetPlayerToStartEvent = true;
                        letsParty(GetNextEvent());
					}
				}
				else
				{
					// remove event and process next event
					incomingEvents.RemoveAll(e => e.Id == GetNextEvent().Id);
					// Re-sorting after the removal puts the next earliest event at index 0 for the
					// following frame.
					incomingEvents.Sort(delegate(Event x, Event y) {
						return x.Day.CompareTo(y.Day);
					});					

                    //Paso de narrativa
                    Engine.Get().narrativa.CheckEmpezarPaso(Narrativa.EPaso.Casa1_CongresoFin, nextEvent.Payed == 1, 0);
                }
			}
		}

	}

    public void letsParty(DAO.Event eventToDo)
    {
        // Does nothing outside the house scene.
        if (!Loader.IsInHouse()) return;

        DAO.Event_data dat = EventDAO.GetEventData((int)eventToDo.Id_event);

        EventDAO.EType typADO = (EventDAO.EType)dat.Type;
        // Only the wedding case has behaviour; every other type goes straight on to the shared
        // start below.
        switch (typADO)
        {
            case EventDAO.EType.Cine:
                break;
            case EventDAO.EType.Disco:
                break;
            case EventDAO.EType.Feria1:
                break;
            case EventDAO.EType.Feria2:
                break;
            case EventDAO.EType.Feria3:
                break;
            case EventDAO.EType.Boda:
                // A wedding is cancelled with a popup when the first friend id parses and that
                // friend is an enemy. Ids are '_'-separated; only the first is checked.
                if (eventToDo.Friends_ids != string.Empty)
                {
                    string[] friends = eventToDo.Friends_ids.Split('_');
                    if (friends.Length > 0)
                    {
                        string f = friends[0];
                        int youtuberId = -1;
                        if (int.TryParse(f, out youtuberId))
                        {
                            Friend_data friendData = FriendData.GetByYoutuber(youtuberId);
                            if (friendData != null)
                            {
                                if (friendData.Relation == (long)FriendData.EFriendRelation.Hater)
                                {
                                    // Deleted from the database and from the in-memory list,
                                    // and the start flag is cleared so later events run.
                                    eventToDo.Delete();
                                    incomingEvents.RemoveAll(e => e.Id == eventToDo.Id);
                                    ResetPlayerDidSetToGo();
                                    UIController.instance.ShowGenericPopupHomoYoutuber(LocaleManager.getLiteral("planton_title"), LocaleManager.getLiteral("planton_des"), Engine.Get().youtuber);
                                    return;
                                }
                            }
                        }
                    }

                }
                break;
        }

        // With three or more queued actions, each one except video creation, exam and video wait
        // is cancelled before the party starts; shorter queues are left as they are.
        if (Game.instance.player[0].actionQueue != null && Game.instance.player[0].actionQueue.Count >= 3)
        {
            for (int i = 0; i < Game.instance.player[0].actionQueue.Count; i++)
            {
                if (Game.instance.player[0].actionQueue[i].order != EOrderActions.OA_CreateVideo &&
					Game.instance.player[0].actionQueue[i].order != EOrderActions.OA_GoExam && 
					Game.instance.player[0].actionQueue[i].order != EOrderActions.OA_WaitVideo) 
				{
                    Game.instance.player[0].CancelCurrentAction(Game.instance.player[0].actionQueue[i].id);
                }
            }
        }

        // The party itself is started by Game with this event.
        Game.instance.InitParty(eventToDo);
    }

}
