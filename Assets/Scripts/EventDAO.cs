/*
 * Reads and creates event rows for the current savegame and looks up event_data templates, all
 * through static methods over the DAO collection classes. Each query runs GetBySqlStatement on a
 * fresh Events or Event_datas object, filling its numbered placeholders from the trailing
 * arguments. Most event queries are scoped by Engine.GetSavegame() and compared to the engine's
 * current_day. Day is a float: some queries compare only its integer part through CAST or
 * Mathf.Floor, while others compare the full value. The by-type lookups first collect the ids of
 * event_data rows of a type that the youtuber's mainLevel unlocks, then filter events by those
 * ids.
 */
using UnityEngine;
using DAO;

public static class EventDAO {

	//TYPES OF EVENTS
	public enum Dresscodes{
		Nothing=0,
		Formal=1,
		Informal=2,
		Disfraz=3,
		Deporte=4
	}
	
	public enum Dresscolors{
		Nada=0,
		Blanco=1,
		Negro=2,
		Rojo=3,
		Verde=4
	}
	
	/// <summary>
	/// Cast to int and matched against event_data.type by the create helpers; the int type that the
	/// by-type methods take is compared to the same column.
	/// </summary>
	public enum EType{
		Disco=0,
		Cine=1,
		Feria1=2,
		Feria2=3,
		Feria3=4,
		Presentacion=5,
		Yate=6,
		JugarCasa=7,
		FiestaCasa=8,
		Boda=9
	}
	
	public static DAO.Events GetAll(){
		DAO.Events events=new DAO.Events();
		events.GetAll();
		return events;
	}
	
	public static DAO.Event GetNext(){
		DAO.Event ev=new DAO.Event();
		DAO.Events evts=new DAO.Events();
		// Compares whole days: with current_day 5.7, an event at day 5.2 still qualifies because
		// its integer part 5 is at least Floor(5.7) = 5, so this can return an event earlier on
		// the current day. Returns null when none exists.
		evts.GetBySqlStatement ("SELECT * FROM event WHERE id_savegame = {0} AND CAST (day AS INT) >= {1} ORDER BY day LIMIT 1",Engine.GetSavegame(),Mathf.Floor(Game.instance.GetEngine().current_day));
		if(evts.Count>0)
			ev=evts[0];
		else 
			ev=null;
		return ev;
	}
	
	public static DAO.Event GetIntraDayNext(){
		DAO.Event ev=new DAO.Event();
		DAO.Events evts=new DAO.Events();
		// Unlike GetNext, this compares the full float, so with current_day 5.7 an event at 5.2 is
		// skipped and one at 5.9 is returned.
		evts.GetBySqlStatement ("SELECT * FROM event WHERE id_savegame = {0} AND day > {1} ORDER BY day LIMIT 1",Engine.GetSavegame(),Game.instance.GetEngine().current_day);
		if(evts.Count>0)
			ev=evts[0];
		else 
			ev=null;
		return ev;
	}
	
	public static DAO.Event GetLast(){
		DAO.Event ev=new DAO.Event();
		DAO.Events evts=new DAO.Events();
		// Returns the latest event strictly before the current moment by descending day, or null
		// when none exists.
		evts.GetBySqlStatement ("SELECT * FROM event WHERE id_savegame = {0} AND day < {1} ORDER BY day DESC LIMIT 1",Engine.GetSavegame(),Game.instance.GetEngine().current_day);
		if(evts.Count>0)
			ev=evts[0];
		else
			ev=null;
		return ev;
	}

	
	public static DAO.Events GetPastEventsByDataId(int eventDataId, int limit = 1){
		DAO.Events event0=new DAO.Events();
		// limit is appended to the SQL text instead of being passed as a placeholder. Rows come
		// newest first.
		event0.GetBySqlStatement("SELECT * FROM event WHERE id_savegame={0} AND day<{1} and id_event={2} ORDER BY day DESC LIMIT "+limit,Engine.GetSavegame(), Engine.Get().current_day,eventDataId);
		return event0;
	}
	
	/**
	 * AddWeddingEvent: 
	 * Screate an Wedding event if it is the first time
	 */
	public static DAO.Event AddWeddingEvent (int _id)
	{
		DAO.Events eventsbyfriend = new DAO.Events();
		// Loads every event with id_event 21 in this savegame. The loop below returns null if one
		// of them names this friend, is still in the future and is not assisted, so a second
		// pending wedding with the same friend is not created.
		eventsbyfriend.GetBySqlStatement("select * from event where id_savegame={0} and id_event=21;",Engine.GetSavegame());
		//If a pending wedding with this friend already exists, return
		for(int i=0;i< eventsbyfriend.Count;i++)
		{
			DAO.Event idFriend = eventsbyfriend[i];
			if (idFriend == null)
				continue;
			if(idFriend.Friends_ids.Contains(_id.ToString()) && idFriend.Day > Engine.Get().current_day && idFriend.Assisted == 0)
				return null;
		}
		//Getting wedding event 
		DAO.Event wedding_day = new DAO.Event ();				
		wedding_day.Assisted = 0;
		wedding_day.Cost = 0;
		wedding_day.Dresscode = (int)Dresscodes.Formal;
		wedding_day.Dresscode_color = 0;
		wedding_day.Id_savegame = Engine.GetSavegame();
		wedding_day.Payed = 1;
		wedding_day.Name = LocaleManager.getLiteral("event_name_wedding");
		// Scheduled two days ahead at mid-day: current_day 7.8 floors to 7, giving day 9.5.
		wedding_day.Day = Mathf.FloorToInt(Game.instance.GetEngine().current_day) + 2.5f;
		wedding_day.Id_event = 21;
		wedding_day.Friends_ids = _id.ToString()+"_x";
		wedding_day.Read = 0;
		wedding_day.Save();
		return wedding_day;
	}
	
	public static Event CreatePresentation(int idGameOrConsole, float day, bool is_game){
		Event_datas evd=new Event_datas();
		// Unlike cinema and disco, this query has no regenerate filter.
		evd.GetBySqlStatement("select * from event_data where type = {0}",(int)EventDAO.EType.Presentacion);
		
		if(evd!=null && evd.Count>0){
			DAO.Event evento=new DAO.Event();
			evento.Assisted=0;
			evento.Id_savegame   = Engine.GetSavegame();
			evento.Name          = "_presentation";
			evento.Cost          = 0;
			evento.Dresscode     = -1;
			evento.Dresscode_color= -1;
			evento.Friends_ids   = "x_x_x";
			// Takes the first event_data row the query returns. Param1 and Is_game (1 or 0) keep
			// the id and kind that the caller passed in.
			evento.Id_event      = evd[0].Id;
			evento.Payed         = 1;
			evento.Read          = 0;
			evento.Day           = day;
			evento.Param1        = idGameOrConsole;
			evento.Is_game		 = is_game?1:0;
			evento.Save();
			return evento;
		}
		else{
			return null;
		}
	}
	
	public static Event CreateCinema(float day){
		Event_datas evd=new Event_datas();
		// Only event_data rows with regenerate=0 are used; null is returned when there are none.
		evd.GetBySqlStatement("select * from event_data where type = {0} and regenerate=0",(int)EventDAO.EType.Cine);
		
		if(evd!=null && evd.Count>0){
			DAO.Event evento=new DAO.Event();
			evento.Assisted=0;
			evento.Id_savegame   = Engine.GetSavegame();
			evento.Name          = "_cinema";
			evento.Cost          = 0;
			evento.Dresscode     = -1;
			evento.Dresscode_color= -1;
			evento.Friends_ids   = "x_x_x";
			evento.Id_event      = evd[0].Id;
			evento.Payed         = 1;
			evento.Read          = 0;
			evento.Day           = day;	
			evento.Save();
			return evento;
		}
		else{
			return null;
		}
	}

	public static Event CreateDisco(float day){
		Event_datas evd=new Event_datas();
		// Same shape as CreateCinema, but for the Disco type.
		evd.GetBySqlStatement("select * from event_data where type = {0} and regenerate=0",(int)EventDAO.EType.Disco);
		
		if(evd!=null && evd.Count>0){
			DAO.Event evento=new DAO.Event();
			evento.Assisted=0;
			evento.Id_savegame   = Engine.GetSavegame();
			evento.Name          = "_disco";
			evento.Cost          = 0;
			evento.Dresscode     = -1;
			evento.Dresscode_color= -1;
			evento.Friends_ids   = "x_x_x";
			evento.Id_event      = evd[0].Id;
			evento.Payed         = 1;
			evento.Read          = 0;
			evento.Day           = day;	
			evento.Save();
			return evento;
		}
		else{
			return null;
		}
	}
	
	public static Event_datas GetAllEventDatas(){
		Event_datas evd=new Event_datas();
		evd.GetAll();
		return evd;
	}
	
	public static Event_data GetEventData(int _id){
		Event_datas evd=new Event_datas();
		// Returns the first matching row, or null when the id matches nothing.
		evd.GetBySqlStatement("select * from event_data where id={0};",_id);
		if(evd.Count>0)
			return evd[0];
		else
			return null;
	}
	
	public static DAO.Events GetNoAssistedIncomingEvents(){
		DAO.Events events=new DAO.Events();
		// Returns future events that have not been assisted, soonest first. The collection is
		// returned even when it is empty.
		events.GetBySqlStatement("SELECT * FROM event WHERE id_savegame = {0} AND day>{1} AND assisted=0 ORDER BY day",Engine.GetSavegame(),Game.instance.GetEngine().current_day);
		return events;
	}
	
	public static DAO.Events GetAllIncomingEvents(){
		DAO.Events events=new DAO.Events();
		events.GetBySqlStatement("SELECT * FROM event WHERE id_savegame = {0} AND day>{1} ORDER BY day",Engine.GetSavegame(),Game.instance.GetEngine().current_day);
		return events;
	}
	
	
	public static DAO.Event GetEventByDay(int day){
		DAO.Event ev=new DAO.Event();
		DAO.Events evts=new DAO.Events();
		// Matches on the integer part: day 4.9 floors to 4 and matches events stored from 4.0
		// through 4.99, returning the earliest.
		evts.GetBySqlStatement ("SELECT * FROM event WHERE id_savegame = {0} AND CAST(day as int) = {1} ORDER BY day LIMIT 1",Engine.GetSavegame(),Mathf.Floor(day));
		if(evts.Count>0)
			ev=evts[0];
		else 
			ev=null;
		return ev;
	}
	
	public static DAO.Events GetEventsByType(int type){
		// Returns null when no event_data of the type is unlocked or no ids are collected. It
		// returns an empty collection only when ids exist but no events match them.
		Event_datas evd=EventDAO.GetEventsDataByType(type);
		bool firstid=true;
		if(evd != null && evd.Count > 0){
			string ids=string.Empty;
			foreach(Event_data evdata in evd){
				if(evdata!=null && evdata.Id>0){
					if(firstid==true){
						ids=evdata.Id.ToString();
						firstid=false;
					}else{
						// Builds a comma-separated list for the IN clause: ids 3 and 7 give "3,7".
						// Rows that are null or have an Id of 0 or less are skipped.
						ids=ids+","+evdata.Id;
					}
				}
				
			}
			if(!string.IsNullOrEmpty(ids)){
				DAO.Events events=new DAO.Events();
		    	// Includes events at or after the current moment, with the latest day first.
		    	events.GetBySqlStatement("SELECT * FROM event WHERE id_savegame = {0} AND day >= {1} AND id_event IN ("+ids+") ORDER BY day DESC",Engine.GetSavegame(),Game.instance.GetEngine().current_day);
				return events;
			}
		}
		return null;
	}
	
	public static DAO.Event GetLastEventByType(int type){
		Event_datas evd=EventDAO.GetEventsDataByType(type);
		bool firstid=true;
		if(evd != null && evd.Count > 0){
			string ids=string.Empty;
			foreach(Event_data evdata in evd){
				if(evdata!=null && evdata.Id>0){
					if(firstid==true){
						ids=evdata.Id.ToString();
						firstid=false;
					}else{
						ids=ids+","+evdata.Id;
					}
				}
				
			}
			
			if(!string.IsNullOrEmpty(ids)){
				DAO.Events events=new DAO.Events();
				// Keeps only the single most recent event before the current moment, or returns
				// null.
				events.GetBySqlStatement("SELECT * FROM event WHERE id_savegame = {0} AND day < {1} AND id_event IN ("+ids+") ORDER BY day DESC limit 1",Engine.GetSavegame(),Game.instance.GetEngine().current_day);
				if(events.Count>0)
					return events[0];
			}
		}
		return null;
	}
	
	public static DAO.Events GetAllEventsByType(int type){
		Event_datas evd=EventDAO.GetEventsDataByType(type);
		bool firstid=true;
		if(evd != null && evd.Count > 0){
			string ids=string.Empty;
			foreach(Event_data evdata in evd){
				if(evdata!=null && evdata.Id>0){
					if(firstid==true){
						ids=evdata.Id.ToString();
						firstid=false;
					}else{
						ids=ids+","+evdata.Id;
					}
				}
				
			}
			if(!string.IsNullOrEmpty(ids)){
				DAO.Events events=new DAO.Events();
		    	// Has no day filter, so past and future events of the type are both returned.
		    	events.GetBySqlStatement("SELECT * FROM event WHERE id_savegame = {0} AND id_event IN ("+ids+") ORDER BY day DESC",Engine.GetSavegame());
				return events;
			}
		}
		return null;
	}
	
	public static DAO.Events GetPastEventsByType(int type){
		Event_datas evd=EventDAO.GetEventsDataByType(type);
		bool firstid=true;
		if(evd != null && evd.Count > 0){
			string ids=string.Empty;
			foreach(Event_data evdata in evd){
				if(evdata!=null && evdata.Id>0){
					if(firstid==true){
						ids=evdata.Id.ToString();
						firstid=false;
					}else{
						ids=ids+","+evdata.Id;
					}
				}
				
			}
			if(!string.IsNullOrEmpty(ids)){
				DAO.Events events=new DAO.Events();
		    	// Returns strictly past events, read through Engine.Get() instead of
		    	// Game.instance.GetEngine().
		    	events.GetBySqlStatement("SELECT * FROM event WHERE id_savegame = {0} AND day < {1} AND id_event IN ("+ids+") ORDER BY day DESC",Engine.GetSavegame(),Engine.Get().current_day);
				return events;
			}
		}
		return null;
	}

	public static DAO.Event_datas GetEventsDataByType(int type){
		DAO.Event_datas evd=new DAO.Event_datas();
		// Keeps only event_data whose level_req is at or below the youtuber's mainLevel. Returns
		// null instead of an empty collection when none match, which the by-type methods check
		// for.
		evd.GetBySqlStatement("SELECT * FROM event_data WHERE type = {0} AND level_req <= {1}",type, Game.instance.GetEngine().youtuber.mainLevel);
		if(evd.Count>0)
			return evd;
		else{
			return null;
		}
	}
	
	/// <summary>
	/// Unlike the fixed helpers, Payed starts at 0 and the dresscode is copied from eventRef. A
	/// cost of -1 means use eventRef.Cost_base: with Cost_base 50, cost -1 stores 50, while cost 0
	/// stores 0.
	/// </summary>
	public static DAO.Event CreateEvent(DAO.Event_data eventRef, float day,string friendsIds, string nameEvent, int cost=-1){
		DAO.Event ev=new DAO.Event();
		ev.Id_savegame = Engine.GetSavegame();
		ev.Day = day;
		ev.Payed = 0;
        ev.Id_event = eventRef.Id;
        ev.Friends_ids = friendsIds;
		ev.Name = nameEvent;
		ev.Dresscode = eventRef.Dresscode;
		ev.Assisted = 0;
		ev.Read = 0;
		if(cost != -1)
			ev.Cost = cost;
		else
        	ev.Cost = eventRef.Cost_base;
		ev.Save();
		return ev;
	}
	
	public static DAO.Event GetEvent(long _id){
		DAO.Events events=new DAO.Events();
		// Looks up the row by id alone, without the savegame filter. Any result other than exactly
		// one row yields null.
		events.GetBySqlStatement("select * from event where id = {0}",_id);
		if(events.Count==1){
			return events[0];
		}
		else
		{
			return null;
		}
	}
	
	public static void SetHasPayed(int idEvent){
		// Only Payed is changed before Save; the other fields are whatever the Event(idEvent)
		// constructor provides.
		DAO.Event evt=new Event(idEvent);
		evt.Payed=1;
		evt.Save();
	}

}
