/*
 * Saves, loads, lists and deletes savegame slots. Saving stamps the engine with the current time
 * and records it for SaveWhenPossible's two-minute throttle before the engine writes itself.
 * Loading sets the global savegame id before a new Engine is created and loaded. Deleting removes
 * every per-slot row from a fixed list of tables and clears the slot's generated-file directories,
 * and GetAllSlots briefly points the database path at each save file in turn.
 */
using DAO;
using System;

public class GameSaver
{
    /// <summary>
    /// DateTime.MinValue makes the first SaveWhenPossible call save at once, since the elapsed time
    /// is huge.
    /// </summary>
    static private DateTime lastSave = DateTime.MinValue;

    public static void SaveGame(int slot)
    {
        // The "s" pattern gives a sortable local time as year-month-dayThour:minute:second, with
        // no time zone.
        Game.instance.GetEngine().lastSavedTime = DateTime.Now.ToString("s");
        lastSave = System.DateTime.Now;
        Game.instance.GetEngine().save();
    }

    public static void LoadGame(int slot)
    {
        // The slot id is set before the engine is built and loaded, so anything that reads
        // Engine.GetSavegame during the load, such as the friend cache, uses the new slot.
        Engine.SetSavegame(slot);

        Engine engine = new Engine();

        Game.instance.SetEngine(engine);

        engine.load(slot);
    }

    public static Savegame GetEngineFromSlot(int slot)
    {
        return new Savegame(slot);
    }

    public static void DeleteSlot(int slot)
    {
        // The savegame table is keyed by id and every other table by id_savegame; after the rows,
        // the image and social network directories for the slot are cleared.
        SQL.ExecuteNonQuery("delete from savegame where id={0}", slot);
        SQL.ExecuteNonQuery("delete from channel where id_savegame={0}", slot);
        SQL.ExecuteNonQuery("delete from gaming_game_owned where id_savegame={0}", slot);
        SQL.ExecuteNonQuery("delete from gaming_game where id_savegame={0}", slot);
        SQL.ExecuteNonQuery("delete from gaming_platforms_owned where id_savegame={0}", slot);
        SQL.ExecuteNonQuery("delete from youtuber where id_savegame={0}", slot);
        SQL.ExecuteNonQuery("delete from video where id_savegame={0}", slot);
        SQL.ExecuteNonQuery("delete from friend_data where id_savegame={0}", slot);
        SQL.ExecuteNonQuery("delete from technology_owned where id_savegame={0}", slot);
        SQL.ExecuteNonQuery("delete from food_owned where id_savegame={0}", slot);
        SQL.ExecuteNonQuery("delete from decoration_owned where id_savegame={0}", slot);
        SQL.ExecuteNonQuery("delete from cloth_owned where id_savegame={0}", slot);
        SQL.ExecuteNonQuery("delete from avatar_piece where id_savegame={0}", slot);
        SQL.ExecuteNonQuery("delete from course_state where id_savegame={0}", slot);
        SQL.ExecuteNonQuery("delete from life_objective_count where id_savegame={0}", slot);
        SQL.ExecuteNonQuery("delete from social_network where id_savegame={0}", slot);
        SQL.ExecuteNonQuery("delete from social_network_friend where id_savegame={0}", slot);
        SQL.ExecuteNonQuery("delete from agenda where id_savegame={0}", slot);
        SQL.ExecuteNonQuery("delete from exam where id_savegame={0}", slot);
        SQL.ExecuteNonQuery("delete from castig where id_savegame={0}", slot);
        SQL.ExecuteNonQuery("delete from event where id_savegame={0}", slot);
        SQL.ExecuteNonQuery("delete from delivery_data where id_savegame={0}", slot);
        SQL.ExecuteNonQuery("delete from mission where id_savegame={0}", slot);
        SQL.ExecuteNonQuery("delete from post_tutorial_state where id_savegame={0}", slot);
        SQL.ExecuteNonQuery("delete from story where id_savegame={0}", slot);
        SQL.ExecuteNonQuery("delete from video_comment where id_savegame={0}", slot);

        GenerateYoutubers.ClearSavegameDirectory(slot);
        CaratulaGenerator.ClearSavegameDirectory(slot);
        VideoCaratulaGenerator.ClearSavegameDirectory(slot);
        SocialNetworkDAO.ClearSavegameDirectory(slot);
    }



    public static void SaveWhenPossible()
    {
        // Saves only if at least 120 seconds have passed since SaveGame last ran, and writes to
        // Game.slotToSave.
        if (DateTime.Now.Subtract(lastSave).TotalSeconds >= 120)
        {
            Game.instance.Save(Game.slotToSave);
        }
    }

    public static Savegames GetAllSlots()
    {
        // The current path is kept and put back after the loop, so normal queries go to the same
        // database as before.
        string cdbpath = SQL.DBPATH;
        Savegames ret = new Savegames();
        System.Collections.Generic.List<string> txts = SqliteDatabase.getSavegamesList();
        foreach (string txt in txts)
        {
            // The connection is closed before each path switch so the next query does not run on a
            // connection to the previous file.
            SqliteDatabase.closeConnection();
            SQL.DBPATH = SqliteDatabase.getSaveGamePath(txt);
            Savegames test = new Savegames();
            test.GetAll();
            // A save file with no savegame row adds nothing, and only its first row is taken.
            if (test.Count > 0)
            {
                ret.Add(test[0]);
            }
        }
        SqliteDatabase.closeConnection();
        SQL.DBPATH = cdbpath;
        return ret;
    }

}
