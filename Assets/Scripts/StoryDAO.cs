/*
 * Story is the base every story kind derives from: it keeps its database row in data and exposes
 * hooks to create, update, check, save, load, cancel and accept it. StoryDAO reads story rows of
 * the current savegame filtered by numeric type, and story_data templates by enum name.
 */
using Mono.Data.Sqlite;
using System.Data.Common;

public abstract class Story
{
    public DAO.Story data;
    
    public virtual bool CheckCondition() { return false; }
    public abstract void CreateStory(DAO.Story_data story_type);

    public abstract void CancelStory();

    public virtual void UpdateStory() { }
    /// <summary>
    /// Returns whether the story has ended and reports the outcome through isSuccess.
    /// </summary>
    public abstract bool CheckCompleteStory(ref bool isSuccess);
    public virtual void SaveStory() { }
    public abstract void LoadStory(DAO.Story story);
    public abstract string GetBrief();
    public abstract string GetAgendaTitle();

    /// <summary>
    /// Overrides that skip the base call also skip adding 1 to the mis_accept_order objective.
    /// </summary>
    public virtual void AcceptStory() {
        UnityEngine.Debug.Log("Accept story!!");

        Engine.Get().missions.SetProgressByObjective("mis_accept_order",1);        
    }
}

public class StoryDAO {

    public enum EStoryType {
        MakeVideoGaming = 0,
        EventPresentation = 1,
        EventConsolePresentation = 2,
        EventCinemaParty = 3,
        MakeVideoOutside = 4
    }

    public StoryDAO() {
        
    }

    public void generateNewRandomStoryIfNeeded() {
        
    }

    /// <summary>
    /// The query has no order by, so with several matches the row returned is not fixed; no match
    /// gives null.
    /// </summary>
    public static DAO.Story GetStory(long type) {
        string SQL = "select * from story where id_savegame = {0} and type = {1}";
        DAO.Storys stories = new DAO.Storys();
        stories.GetBySqlStatement(SQL, new object[] { Engine.GetSavegame(), type });
        if (stories.Count > 0) {
            return stories[0];
        }
        return null;
    }

    public static DAO.Storys GetStorys(long type) {
        string SQL = "select * from story where id_savegame = {0} and type = {1}";
        DAO.Storys stories = new DAO.Storys();
        stories.GetBySqlStatement(SQL, new object[] { Engine.GetSavegame(), type});
        return stories;
    }

    public static DAO.Story_datas GetStorydatas(EStoryType type) {
        // The name column holds text, hence the quotes; EStoryType.MakeVideoGaming matches name
        // 'MakeVideoGaming'.
        string SQL = "select * from story_data where name='{0}'";
        DAO.Story_datas story_datas = new DAO.Story_datas();
        story_datas.GetBySqlStatement(SQL, new object[] { type.ToString() });        
        return story_datas;
    }

    public static DAO.Storys GetAllStories() {
        string SQL = "select * from story where id_savegame={0}";
        DAO.Storys stories = new DAO.Storys();
        stories.GetBySqlStatement(SQL, new object[] { Engine.GetSavegame() });
        return stories;
    }
}
