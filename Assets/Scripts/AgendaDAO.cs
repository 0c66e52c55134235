/*
 * Keeps the save game's agenda, a list of dated reminders stored in the agenda table, and turns
 * due rows into notifications. Init loads the unnotified future rows into agendasDAO in day order,
 * InsertNewRow adds to both the table and that list and keeps it sorted, and HourlyUpdate reads
 * only the list's first entry. Once a row's notification has been raised, it is flagged as
 * notified, saved and dropped from the list. The query methods read the table directly for the
 * calendar views.
 */
using DAO;
using System.Collections.Generic;
using UnityEngine;

public class AgendaDAO
{
	/// <summary>
	/// Passed as the fourth argument of every agenda notification this class raises.
	/// </summary>
	public const float daysAdvise = 3;

	private Engine engineRef;
    /// <summary>
    /// In-memory list of pending rows, sorted by ascending Day, so index 0 is always the earliest
    /// reminder.
    /// </summary>
    public Agendas agendasDAO;
	private float lastCheck = -1;
    public enum RowType { mision, evento, release_game, release_platform, exam, delivery , wedding}

    public AgendaDAO(Engine eng, float today)
    {
        engineRef = eng;
        agendasDAO = new Agendas();
        lastCheck = -1;
    }
    public void Init()
    {
		// Exam reminders of the current save are wiped once the player has a house above zero,
		// before the pending rows are loaded.
		if (Engine.Get().current_house > 0) {
			DAO.SQL.ExecuteNonQuery( "delete from agenda where type={0} and id_savegame={1}",(int)RowType.exam,Engine.GetSavegame());
		}
        // Only rows not yet notified and dated after today are loaded, oldest first, which is the
        // order HourlyUpdate depends on.
        agendasDAO.GetBySqlStatement("select * from agenda where notificado=0 and day>{0} and id_savegame={1} order by day asc",Game.instance.GetEngine().current_day,Engine.GetSavegame());
    }
    public void HourlyUpdate()
    {
        // Handles at most one row per call, the head of the sorted list.
        if (agendasDAO != null && agendasDAO.Count > 0)
        {
            // Fires once the earliest row's day is more than one day behind today, e.g. with
            // current_day 10 a row at day 8.5 fires because 8.5 < 9.
            if (agendasDAO[0].Day < Game.instance.GetEngine().current_day - 1)
            {
                Agenda push = agendasDAO[0];
                RowType type = (RowType)(int)push.Type;
                if (type == RowType.release_game)
                {
                    Gaming_game game = new Gaming_game(int.Parse(push.Extra_data));
                    
                    // Cover art arrives through a callback, so this notification may appear after
                    // the row below is already marked and removed.
                    CaratulaGenerator.Instance.GetCaratulaForGame(game,null, delegate(Texture tex,object data) {
                        // The sprite uses the texture minus its top 28 pixel rows, with a
                        // bottom-left pivot and 128 pixels per unit.
                        Sprite caratula = Sprite.Create((Texture2D)tex, new Rect(0, 0, tex.width, tex.height-28), new Vector2(0, 0), 128);
                        Game.instance.GetEngine().notifications.addMessage(SystemNotifications.NotificationType.Agenda, LocaleManager.getLiteral("_game_release_advise_agenda", "game", game.Name), caratula, daysAdvise, 0);
                        
                    });
                }
                else if (type == RowType.release_platform)
                {
                    Gaming_platform platform = new Gaming_platform(int.Parse(push.Extra_data));
                    string name = LocaleManager.getLiteral("_console_release_advise_agenda", "platform", GamingGameLibraryDAO.getConsoleFullName(platform.Name));
                    Game.instance.GetEngine().notifications.addMessage(SystemNotifications.NotificationType.Agenda, name, GamingPlatformDAO.GetPlatformImage(platform), daysAdvise, 0);

                }
                else if (type == RowType.exam)
                {
                    Game.instance.GetEngine().notifications.addMessage(SystemNotifications.NotificationType.Agenda, LocaleManager.getLiteral("_exam_advise_agenda"), null,daysAdvise, 0);
                }
                else if (type == RowType.evento)
                {
                    DAO.Event e = new DAO.Event(long.Parse(push.Extra_data));
                    Event_data data = new Event_data(e.Id_event);
                    EventDAO.EType etype = EventDAO.EType.Disco;
                    if (data != null)
                        etype = (EventDAO.EType)((int)data.Type);
                    Sprite s = null;
                    EventDAO.EType eType = (EventDAO.EType)((int)data.Type);
                    if (eType == EventDAO.EType.Cine)
                    {
                        s = AssetsLoader.images["GUI/Events/Events_Cinema"].sprite;
                    }else if (eType == EventDAO.EType.Disco)
                    {
                        s = AssetsLoader.images["GUI/Events/Events_Party_Informal"].sprite;
                    }else if (eType == EventDAO.EType.Feria1)
                    {
                        s = AssetsLoader.images["GUI/Events/Events_Fair_Gameworld"].sprite;
                    }
                    else if (eType == EventDAO.EType.Feria2)
                    {
                        s = AssetsLoader.images["GUI/Events/Events_Fair_KantoVG"].sprite;
                    }
                    else if (eType == EventDAO.EType.Feria3)
                    {
                        s = AssetsLoader.images["GUI/Events/Events_Fair_VG"].sprite;
                    }
                    else
                    {
                        // Any event type not matched above gets the normal party image.
                        s = AssetsLoader.images["GUI/Events/Events_Party_Normal"].sprite;
                    }

                    Game.instance.GetEngine().notifications.addMessage(SystemNotifications.NotificationType.Agenda, LocaleManager.getLiteral("_evento_advise_agenda", "evento", e.Name), s, daysAdvise, 0);
                }
                // Marking and saving keeps Init from reloading this row; removing it lets the next
                // call look at the following reminder.
                push.Notificado = 1;
                push.Save();
                agendasDAO.RemoveAt(0);
            }
        }
    }

    public void InsertNewRow(float globalDay,int appear_day, string literal,RowType type, string extra)
    {
		// Skips dates more than 0.1 day in the past; e.g. with current_day 5, day 4.95 is kept and
		// day 4.8 is ignored.
		if (this.engineRef.current_day - 0.1f < globalDay) {
			Agenda exist = agendasDAO.Find(a => {
				// Duplicates are matched by save, type and non-empty extra data, so rows with no
				// extra data are never treated as repeats.
				return (a.Id_savegame == Engine.GetSavegame () && a.Type == (int)type && a.Extra_data == extra && a.Extra_data != string.Empty);
			});
			if (exist == null) {
				Agenda row = new Agenda ();
				row.Id_savegame = Engine.GetSavegame ();
				row.Day = globalDay;
				row.Appear_day = appear_day;
				row.Literal = literal;
				row.Type = (int)type;
				// A null extra is stored as an empty string.
				row.Extra_data = extra == null ? string.Empty : extra;
				row.Notificado = 0;
				row.Save ();
				agendasDAO.Add (row);
				// Re-sorting after each insert keeps the earliest reminder at index 0 for
				// HourlyUpdate.
				agendasDAO.Sort ((x, y) => {
					return x.Day.CompareTo (y.Day);
				}
			);
			}
		}
    }

    public List<Agenda> GetNextTen(float current_day)
    {
        Agendas data = new Agendas();
        // Returns at most ten rows that are already visible (appear_day reached) and not yet past,
        // earliest first.
        data.GetBySqlStatement("select * from agenda where id_savegame={0} and appear_day<={1} and day>={2} order by day asc limit 10",Engine.GetSavegame(),current_day,current_day);
        return data;
    }
	public List<Agenda> FillMonth(int monthNum,int yearNum)
	{
		// A month of 13 rolls over to January of the following year.
		if (monthNum > 12) {
			monthNum = 1;
			yearNum ++;
		}
		System.DateTime start = LocaleManager.formatDate (monthNum, yearNum );
		System.DateTime end = LocaleManager.formatDate (monthNum+1, yearNum );

		float dayStart = LocaleManager.DeFormatDate (start);
		float dayEnd = LocaleManager.DeFormatDate (end);
		// The range start is clamped to today, so days already past in the month return nothing.
		dayStart = Mathf.Max (dayStart, Game.instance.GetEngine().current_day);
		Agendas data = new Agendas();
		data.GetBySqlStatement("select * from agenda where id_savegame={0} and appear_day<={1} and day>={2} and day<{3} order by day asc",Engine.GetSavegame(),engineRef.current_day,dayStart,dayEnd);
		return data;
	}

	public int GetMonthFromDate(float date){


		System.DateTime  findDate = LocaleManager.getDateTime (date);

		return findDate.Month;
	}

	public int GetYearFromDate(float date){

		// Year is the whole number of 365-day blocks, e.g. day 800 gives year 2.
		return (int)Mathf.Floor (date / 365);
	}
}
