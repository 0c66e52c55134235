/*
 * Keeps in-game notifications per NotificationType, keyed by the enum name. Each type has a
 * single-slot pending queue, a current message and a list of its ten most recent messages.
 * addMessage fills the queue and the recent list, getMessage hands out pending messages with a
 * shared three-second hold, and getList exposes the history. Game launch alerts are built in Init
 * from the next games to launch, parked in gameLaunches, and released into addMessage by
 * AddLaunchGameNotifications once the current day reaches their date.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SystemNotifications
{
    public enum NotificationType
    {
        Agenda,
        News,
        Money
    };

    public const int maxRecentResults = 10;

    private float last_message_time;
    private Dictionary<string, SystemNotification> last_message;
    public Dictionary<string, Queue<SystemNotification>> system_messages;
    public Dictionary<string, List<SystemNotification>> recent_messages;

    private List<SystemNotification> gameLaunches = new List<SystemNotification>();

    public SystemNotifications()
    {
        // Starting at -3 lets the first getMessage call pass the three-second check right after
        // startup.
        last_message_time = -3;
        last_message = new Dictionary<string, SystemNotification>();
        system_messages = new Dictionary<string, Queue<SystemNotification>>();
        recent_messages = new Dictionary<string, List<SystemNotification>>();

        string[] types = System.Enum.GetNames(typeof(NotificationType));
        foreach (string t in types)
        {
            // cada tipo tiene un mensaje y una cola
            last_message.Add(t, null);
            system_messages.Add(t, new Queue<SystemNotification>());
            recent_messages.Add(t, new List<SystemNotification>());
        }
    }

    public void Init()
    {
        //Cagar juegos lanzados
        List<DAO.Gaming_game> vs = GamingGameLibraryDAO.GetNextLaunchGames();
        foreach (DAO.Gaming_game v in vs)
        {
            DAO.Gaming_game v2 = v;
            // The cover is produced through a callback, so the game is held in the loop-local v2
            // that the callback captures, and the alert is parked until its launch date.
            CaratulaGenerator.Instance.GetCaratulaForGame(v2, null, (tex, data) =>
            {
                DAO.Gaming_platform p = new DAO.Gaming_platform(v2.Id_platform);
                Dictionary<string, string> dToPass = new Dictionary<string, string>();
                dToPass.Add("game_name", v2.Name);
                dToPass.Add("genre_name", GamingGameLibraryDAO.getGenreName((GamingGameLibraryDAO.GamingGameGenre)v2.Id_genre));
                dToPass.Add("console_name", GamingGameLibraryDAO.getConsoleFullName(p.Name));
                string msg = LocaleManager.getLiteral("alert_game_launch", dToPass);
                // Crops 28 pixels off the height of the cover, keeping the rectangle from the
                // bottom-left corner, at 128 pixels per unit.
                Sprite spr = Sprite.Create(tex as Texture2D, new Rect(0, 0, tex.width, tex.height - 28), new Vector2(0, 0), 128);
                Game.instance.GetEngine().notifications.AddGameLaunch(NotificationType.News, msg, spr, 0, v2.Launch_date);
            });
        }
    }

    public int GetNumMessages(NotificationType type)
    {
        return recent_messages[type.ToString()].Count;
    }

    public void addMessage(NotificationType type, string msg, Sprite spr, float resting, float date = 0)
    {
        // While the tutorial is active, nothing is recorded at all, not even in the recent list.
        if (Game.instance.GetEngine().tutorial.istutorialActive)
        {
            return;
        }

		SystemNotification not = new SystemNotification();
		not.type = type;
		not.text = msg;
        not.img = spr;
        not.deliveryDate = date;
        not.resting = resting;



        Debug.Log("notification type=" + type.ToString() + " system count:" + system_messages[type.ToString()].Count + " Recent count:" + recent_messages[type.ToString()].Count);

        // Enqueues only when the queue is empty, so at most one message per type waits. Later
        // messages added before it is taken appear only in the recent list.
        if (system_messages[type.ToString()].Count < 1)
        {
            // la añado
            system_messages[type.ToString()].Enqueue(not);
        }

        recent_messages[type.ToString()].Add(not);
        // Drops the oldest entry when an eleventh arrives, keeping maxRecentResults entries.
        if (recent_messages[type.ToString()].Count > maxRecentResults)
        {
            recent_messages[type.ToString()].RemoveAt(0);
        }
        
      

        
        

    }

    public SystemNotification getMessage(NotificationType type)
    {
        string type_str = type.ToString();
        // last_message_time is shared by all types, so within three seconds of any dequeue every
        // type returns its previous message, which may be null. After that, a type with nothing
        // pending has its current message cleared.
        if (Time.realtimeSinceStartup - last_message_time > 3) // 3 seconds
        {
            if (system_messages[type_str].Count > 0)
            {
                last_message_time = Time.realtimeSinceStartup;
                last_message[type_str] = system_messages[type_str].Dequeue();
                return last_message[type_str];
            }
            else
            {
                last_message[type_str] = null;
                return null;
            }
        }
        else //we give the same message
        {
            return last_message[type_str];
        }
    }

    /// <summary>
    /// Recupera los n últimos mensajes 
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public List<SystemNotification> getList(NotificationType type)
    {
        // Returns the live list, not a copy, so callers see later additions and removals.
        return recent_messages[type.ToString()];
    }

    public void AddLaunchGameNotifications()
    {
        int i = 0;
        float date = Engine.Get().current_day;
        // The index advances only when nothing is removed, because RemoveAt shifts the next item
        // into slot i.
        while ( i < gameLaunches.Count)
        {
            SystemNotification not = gameLaunches[i];
            if (not.deliveryDate <= date)
            {
                addMessage(not.type, not.text, not.img, 0, not.deliveryDate);
                gameLaunches.RemoveAt(i);
            }
            else
            {
                ++i;
            }
        }

    }

    public void AddGameLaunch(NotificationType type, string msg, Sprite spr, float resting, float deliveryDate)
	{
		SystemNotification not = new SystemNotification();
		not.type = type;
		not.text = msg;
        not.img = spr;
        not.resting = resting;
        not.deliveryDate = deliveryDate;

        gameLaunches.Add(not);
	}
}
