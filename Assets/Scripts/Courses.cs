/*
 * Tracks courses taken by youtubers in the current savegame. The constructor loads the course
 * catalogue, and ReUpdate fills course_statesDAO with the unfinished course states; the list stays
 * empty until ReUpdate is first called. Update or UpdateFromDays advances progress in memory, Save
 * writes it back, and CompleteCourse marks a course done and reloads. StartCourse adds a state for
 * youtuberCourse, or for the player's youtuber when that field is 0.
 */
using UnityEngine;
using DAO;

public class Courses {

    public enum CourseType
    {
        None = -1,
        NarrationScript_bas, NarrationScript_med, NarrationScript_adv,
		VideoEdition_bas, VideoEdition_med, VideoEdition_adv,
        Photografy_bas, Photografy_med, Photografy_adv,
        Interpret_bas, Interpret_med, Interpret_adv,
        TechPc_bas, TechPc_med, TechPc_adv,
        SoundEdition_bas, SoundEdition_med, SoundEdition_adv,
        Mkt_bas, Mkt_med, Mkt_adv,
		VideoCamera_bas, VideoCamera_med, VideoCamera_adv
    }

    public Courses()
    {
        coursesDAO = new DAO.Courses();
        coursesDAO.GetAll();
        course_statesDAO = new Course_states();
    }

    public void ReUpdate()
    {
        // Only rows with done=0 are loaded, so finished courses drop out of memory; HasCourse
        // therefore queries the table directly.
        course_statesDAO.GetBySqlStatement("select * from course_state where id_savegame={0} and done=0;",
            Engine.GetSavegame());
    }

    /// <summary>
    /// Returns true once progress has reached the course length; otherwise it adds
    /// delta·bonus·energy/100 and returns false. For example, delta 1, a 0.2 perk and energy 50 add
    /// 1·1.2·50/100 = 0.6.
    /// </summary>
    public bool Update(float delta_time, float energy, int yid)
    {
        if (course_statesDAO.FindAll((o) => o.Id_youtuber == yid).Count == 0) return false;

        float courseBonus = 1f + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.StudyTime);
        Course t = GetCourse((CourseType)course_statesDAO.FindAll((o) => o.Id_youtuber == yid)[0].Course_type);
        // The check comes before the increment, so true is reported on the call after progress
        // crosses the length.
        if (course_statesDAO.FindAll((o) => o.Id_youtuber == yid)[0].Progress >= t.Days) return true;
        course_statesDAO.FindAll((o) => o.Id_youtuber == yid)[0].Progress += delta_time * courseBonus * energy / 100;
        return false;
    }

    public void CompleteCourse(int yid)
    {
        // Marks the first matching state done and saves it; the reload then removes it from the
        // in-memory list.
        Course_state course = course_statesDAO.Find((o) => o.Id_youtuber == yid);
        if (course != null)
        {
            course.Done = 1;
            course.Save();
        }
        ReUpdate();
    }

    public void Save()
    {
        foreach(PlayerStateManager player in Game.instance.player)
            Save(player.youtuberID);
    }

    public void Save(int yid)
    {
        // Progress changed by Update stays in memory until this writes the youtuber's first state.
        if (course_statesDAO.FindAll((o) => { return o.Id_youtuber == yid; }).Count > 0) course_statesDAO.FindAll((o) => { return o.Id_youtuber == yid; })[0].Save();
    }
    
    /// <summary>
    /// Adds whole days to the given state without saving it; the caller must save.
    /// </summary>
    public bool UpdateFromDays(Course_state course, int days) {
        Course t = GetCourse((CourseType)course.Course_type);
        course.Progress += days;
        if (course.Progress >= t.Days) return true;
        return false;
    }
    
    public bool IsCourseActive(int yid)
    {
        return course_statesDAO.FindAll((o) => o.Id_youtuber == yid && o.Done != 1).Count > 0;
    }

    public float GetActualProgress(int yid)
    {
        if (course_statesDAO.FindAll((o) => { return o.Id_youtuber == yid; }).Count == 0) return 0f;
        Course t = GetCourse((CourseType)course_statesDAO.FindAll((o) => { return o.Id_youtuber == yid; })[0].Course_type);
        // Progress as a fraction of the course length: 3 of 6 days gives 0.5.
        return course_statesDAO.FindAll((o) => { return o.Id_youtuber == yid; })[0].Progress / t.Days;
    }

    public string GetLocalizedName(int yid)
    {
        Course_state r = course_statesDAO.Find((o) => o.Id_youtuber == yid);
        if (r == null) return string.Empty;
        Course t = GetCourse((CourseType)r.Course_type);
        // Literal keys are numbered from 1, so NarrationScript_bas (0) maps to "curso_titulo_1".
        return LocaleManager.getLiteral("curso_titulo_" + ((int)t.Type + 1).ToString());
    }

    /// <summary>
    /// Queries the table, including finished rows, so it also finds completed courses.
    /// </summary>
    public Course_state GetCourseState(CourseType _type, int yid)
    { 
        Course_states typeStates = new Course_states();
        typeStates.GetBySqlStatement("select * from course_state where course_type={0} and id_savegame={1};",
            (int)_type, Engine.GetSavegame());
        if (typeStates.FindAll((o) => { return o.Id_youtuber == yid; }).Count >= 1) return typeStates.FindAll((o) => { return o.Id_youtuber == yid; })[0];
        return null;
    }

    public bool HasCourse(CourseType _type, int yid)
    {
        Course_state state = GetCourseState(_type, yid);
        return state != null && state.Done >= 1;
    }

    public Course GetCourse(CourseType type)
    {
        foreach (Course c in coursesDAO)
            if ((int)c.Type == (int)type) return c;
        return null;
    }

    public bool GetIsCourseActive(int yid)
    {
        return course_statesDAO.Find((o) => o.Id_youtuber == yid && o.Done != 1) != null;
    }

    public bool GetIsCoursePending(int yid)
    {
        // This uses strictly greater than, whereas Update reports completion at equality.
        Course_state state = course_statesDAO.Find((o) => o.Id_youtuber == yid && o.Done == 0);
        if (state != null)
        {
            Course c = GetCourse((CourseType)state.Course_type);
            if (c != null && c.Days < state.Progress)
                return true;
        }
        return false;
    }

    public void StartCourse(Course cData)
    {
        // A youtuberCourse of 0 means the player's youtuber; a youtuber who already has an
        // unfinished course cannot start another.
        int yid = youtuberCourse == 0 ? Engine.Get().youtuber.GetID() : youtuberCourse;
        if (course_statesDAO.Find((o) => o.Id_youtuber == yid && o.Done != 1) != null) 
            return;

        Course_state course_state = new Course_state();
        course_state.Done = 0;
        course_state.Course_type = (long)cData.Type;
        course_state.Id_savegame = Engine.GetSavegame();
        course_state.Id_youtuber = yid;
        course_state.Save();
        ReUpdate();
    }

    public DAO.Courses coursesDAO;
    public Course_states course_statesDAO;

    /// <summary>
    /// Target youtuber for StartCourse; 0 selects the player.
    /// </summary>
    public int youtuberCourse;
}
