/*
 * Reads and writes mission records through the DAO layer: mission_data rows are templates (type,
 * objective, milestone, reward, house requirement), and mission rows are per-savegame progress
 * records that point at a template through Id_mission. PreloadHouseMissions caches the templates
 * allowed by a house in missionDatas and groups them by MType in availableMissions; the template
 * pickers read that cache and run the preload when it is missing. A mission counts as active while
 * it is not completed, or completed but not yet claimed. Progress goes from objective string to
 * active mission id to SetProgress, which marks completion at the milestone, and ClaimMission then
 * marks it claimed and grants experience.
 */
using DAO;
using DAOData;
using System;
using System.Collections.Generic;
using UnityEngine;

public static class MissionDAO {

    // Missions objectives:
    public const string MIS_UPLOAD_GAMEPLAY = "mis_upload_gameplay";
    public const string MIS_GO_SCHOOL = "mis_go_school";
    public const string MIS_1ST_IMPRESSION = "mis_1st_impression";
    public const string MIS_WORK = "mis_work";
    public const string MIS_UPLOAD_VLOG = "mis_upload_vlog";
    public const string MIS_UPLOAD_UNBOXING = "mis_upload_unboxing";
    public const string MIS_UPLOAD_TUTORIAL = "mis_upload_tutorial";
    public const string MIS_UPLOAD_LIVE_GAMING_FRIENDS = "mis_upload_live_gaming_friends";
    public const string MIS_UPLOAD_TAGS = "mis_upload_tags";
    public const string MIS_UPLOAD_INTERVIEW = "mis_upload_interview";
    public const string MIS_SELFIE = "mis_selfie";
    public const string MIS_REPAIR_PC = "mis_repair_pc";
    public const string MIS_PUBLISH_POST = "mis_publish_post";
    public const string MIS_GO_CINEMA = "mis_go_cinema";
    public const string MIS_GO_PRESENTATION = "mis_go_presentation";
    public const string MIS_ACCEPT_ORDER = "mis_accept_order";
    public const string MIS_GO_DISCO = "mis_go_disco";
    public const string MIS_BUY_GAME = "mis_buy_game";

    // Missions types:

    public enum MType {
        /// <summary>
        /// These values match the integer Type column of mission_data, which PreloadHouseMissions
        /// casts straight to MType.
        /// </summary>
        ChannelT = 1,
        SocialT = 2,
        TaskT = 3
    }

    // ---------------------------------- //

    public static DAO.Mission_datas missionDatas;

    /// <summary>
    /// GetActiveMissions queries into this same object each time and returns it, so every caller
    /// holds the same shared collection.
    /// </summary>
    public static DAO.Missions activeMissions;
    public static DAO.Mission_datas activeMissionsDatas;
    /// <summary>
    /// Templates from missionDatas keyed by MType; only PreloadHouseMissions rebuilds it.
    /// </summary>
    public static Dictionary<MType, DAO.Mission_datas> availableMissions;

    /// <summary>
    /// Mission_datas must have the values already. let's not load the entire database
    /// </summary>
    public static void PreloadHouseMissions(int house = -1) {
        if (missionDatas == null) {
            missionDatas = new DAO.Mission_datas();
        }
        if (availableMissions == null)
        {
            availableMissions = new Dictionary<MType, DAO.Mission_datas>();
        }
        
        // -1 means "use the engine's current house".
        if (house == -1)
        {
            house = Game.instance.GetEngine().current_house;
        }

        // Loads every template unlocked up to this house; for house 2 that is the rows with
        // house_req 0, 1 and 2.
        missionDatas.GetBySqlStatement("SELECT * FROM mission_data WHERE house_req <= {0}", house);

        // Cleared before regrouping so a type with no rows for this house keeps no list from an
        // earlier load.
        availableMissions.Clear();
        foreach (DAO.Mission_data mdata in missionDatas) {
            MType mtype = (MType)mdata.Type;
            if (!availableMissions.ContainsKey(mtype)) {
                availableMissions[mtype] = new DAO.Mission_datas();
            }
            availableMissions[mtype].Add(mdata);
        }
    }

    /// <summary>
    /// Loads the whole table into a new collection and leaves the house cache untouched.
    /// </summary>
    public static DAO.Mission_datas GetAll() {
        DAO.Mission_datas mission_datas = new DAO.Mission_datas();
        mission_datas.GetAll();

        return mission_datas;
    }

    public static DAO.Mission_datas GetAllInHouse() {
        return missionDatas; // because it's preloaded
    }
    
    /// <summary>
    /// Persists a new row for the current savegame with zero progress, not completed and not
    /// claimed; a null template returns null without writing anything.
    /// </summary>
    public static DAO.Mission CreateMissionFromData(DAO.Mission_data mdata) {
        if (mdata == null) return null;

        DAO.Mission mission = new DAO.Mission();
        mission.Claimed = 0;
        mission.Completed = 0;
        mission.Id_savegame = Engine.GetSavegame(); // savegame id
        mission.Id_mission = mdata.Id; // mission_data id
        mission.Progress = 0;
        mission.Progress_extra = 0;
        mission.Save();
        return mission;
    }
    
    /// <summary>
    /// Returns the first cached template that has no claimed mission row in this savegame, so both
    /// a template with no row and one with an unclaimed row qualify. It runs one query per template
    /// until it finds a match.
    /// </summary>
    public static DAO.Mission_data GetFirstMissionByType(MType type) {
        if (missionDatas == null) {
            PreloadHouseMissions();
        }

        // we grab the first preloaded mission that's not claimed yet
        foreach (DAO.Mission_data mdata in missionDatas) {
            DAO.Missions missions = new DAO.Missions();
            missions.GetBySqlStatement("SELECT * FROM mission WHERE id_mission = {0} AND id_savegame = {1}", mdata.Id, Engine.GetSavegame());
            // Only the first matching row is checked.
            if (missions.Count > 0 && missions[0].Claimed == 1) {
                // ignore this mission as it's already claimed
            } else {
                return mdata;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the mission row id (not the template id) of the active mission whose template has
    /// this objective, or -1 when no template has it or none of them is active. Only the first
    /// template found for the objective is compared.
    /// </summary>
    public static int GetIdMissionFromObjectiveString(string objective) {
        DAO.Mission_datas mdatas = new DAO.Mission_datas();
        mdatas.GetBySqlStatement("SELECT * FROM mission_data WHERE objective = {0}", objective);
        if (mdatas.Count > 0) {
            DAO.Missions mmissions = GetActiveMissions();
            foreach (DAO.Mission mission in mmissions) {
                if (mdatas[0].Id == mission.Id_mission) {
                    return (int)mission.Id;
                }
            }
        }
        return -1;
    }

    [Obsolete]
    public static DAO.Mission GetActiveMissionByType(MType type) {
        DAO.Mission_data mdata = new DAO.Mission_data();

        DAO.Missions missions = GetActiveMissions();
        foreach (DAO.Mission mission in missions) {
            mdata = new DAO.Mission_data(mission.Id_mission);
            if (mdata.Type == (int)type)
            {
                return mission;
            }
        }

        return null;
    }
    
    
    /// <summary>
    /// Keeps the current savegame's rows that are still open (not completed, or completed and
    /// unclaimed) and whose template is unlocked at the current house.
    /// </summary>
    public static DAO.Missions GetActiveMissions() {
        if (activeMissions == null ) {
            activeMissions = new DAO.Missions();
        }
        activeMissions.GetBySqlStatement("SELECT * FROM mission WHERE id_savegame = {0} AND " +
            "((completed = 0) OR (completed = 1 AND claimed = 0)) " +
            "AND id_mission IN (SELECT id FROM mission_data WHERE house_req <= {1})",
            Engine.GetSavegame(),Game.instance.GetEngine().current_house);
        return activeMissions;
    }
    
    /// <summary>
    /// Returns the first active mission. When that mission is the school objective and the player
    /// is no longer in house 0, it is closed as completed and claimed and null is returned, so the
    /// caller has to choose another.
    /// </summary>
    public static DAO.Mission GetActiveMission()
    {
        DAO.Missions missions = GetActiveMissions();
        if (missions.Count > 0)
        {
            DAO.Mission_data mdata = new DAO.Mission_data(missions[0].Id_mission);
            if (mdata.Objective == MIS_GO_SCHOOL && Engine.Get() != null && 
                Engine.Get().current_house != 0 )
            {
                
                missions[0].Completed = 1;
                missions[0].Claimed = 1;
                missions[0].Save();
                return null;
            }
            return missions[0];
        }
        return null;
    }
    
    
    
    /// <summary>
    /// Returns false when the row does not exist or is already claimed. Otherwise the claim is
    /// saved first and the experience is granted later, when the experience effect calls back.
    /// </summary>
    public static bool ClaimMission(int idMission) {
        DAO.Missions missions = new DAO.Missions();
        
        missions.GetBySqlStatement("select * from mission where id = " + idMission);
        if(missions.Count == 0) return false;
        
        DAO.Mission mission = missions[0];
        if (mission == null || mission.Claimed == 1) return false;

        mission.Claimed = 1;
        mission.Save();

        DAO.Mission_data mdata = new DAO.Mission_data(mission.Id_mission);
        UISpawner.StartExpFX(Game.instance.player[0].transform.position,
            delegate () {
                // The reward is a percentage of the experience between the current and the next
                // level, taken at callback time: with thresholds 1000 and 1500 and Rewardxp_perc
                // 20, (500 * 20) / 100 = 100 XP. It multiplies before dividing so integer division
                // truncates only once.
                int end = YoutuberController.getExperienciePerLevel(Engine.Get().youtuber.GetLevel() + 1);
       			int start = YoutuberController.getExperienciePerLevel(Engine.Get().youtuber.GetLevel());
       			int total = (end - start);
       			total = (total * (int)mdata.Rewardxp_perc) / 100;

				Game.instance.GetEngine().youtuber.AddMainExp(total);
            });
        return true;
    }

    /// <summary>
    /// Builds the templates of the active missions in the same order, or returns null when there
    /// are none.
    /// </summary>
    public static DAO.Mission_datas GetActiveMissionDatas() {
        if (activeMissionsDatas == null) {
            activeMissionsDatas = new DAO.Mission_datas();
        }

        DAO.Missions missions = GetActiveMissions();
        activeMissionsDatas.Clear();
        activeMissionsDatas = new DAO.Mission_datas();
        foreach(DAO.Mission mission in activeMissions) {
            DAO.Mission_data mdata = new DAO.Mission_data(mission.Id_mission);
            activeMissionsDatas.Add(mdata);
        }

        if (activeMissionsDatas.Count > 0) {
            return activeMissionsDatas;
        }

        return null;
    }


    public static void SetProgressByObjective(string objective, int progress) {
        int id = GetIdMissionFromObjectiveString(objective);
        if (id == -1) {
            return;
        }
        SetProgress(id, progress);
    }

    /// <summary>
    /// Incremental templates add to the stored progress and others overwrite it. For example, with
    /// milestone 3 and incremental progress, reports of 2 and then 1 reach 3 and set Completed.
    /// Completed is only ever set here and never cleared. The popup is shown only while
    /// Game.instance exists.
    /// </summary>
    public static void SetProgress(int idMission, int progress) {
        DAO.Mission mission = new DAO.Mission(idMission);
        DAO.Mission_data mdata = new DAO.Mission_data(mission.Id_mission);

        if (mdata.Incremental == 1) {
            mission.Progress += progress;
        }
        else {
            mission.Progress = progress;
        }

        if (mission.Progress >= mdata.Milestone) {
            mission.Completed = 1;

            if (Game.instance != null) {
                UISpawner.ShowMissionComplete("_mission_completed");
            }
        }

        mission.Save();
    }

    /// <summary>
    /// Same add-or-overwrite rule as SetProgress, but with no milestone check and no change to
    /// Completed.
    /// </summary>
    public static void SetExtraProgress(int idMission, int progress) {
        DAO.Mission mission = new DAO.Mission(idMission);
        DAO.Mission_data mdata = new DAO.Mission_data(mission.Id_mission);

        if (mdata.Incremental == 1) {
            mission.Progress_extra += progress;
            mission.Save();
        }
        else {
            mission.Progress_extra = progress;
            mission.Save();
        }
    }

    public static void SetCompleted(int id) {
        DAO.Mission mission = new DAO.Mission(id);
        mission.Completed = 1;
        mission.Save();
    }

    public static void SetClaimed(int id) {
        DAO.Mission mission = new DAO.Mission(id);
        mission.Claimed = 1;
        mission.Save();
    }

    /// <summary>
    /// Compares the stored progress with the template milestone directly and ignores the Completed
    /// flag.
    /// </summary>
    public static bool CheckIfCompleted(int id) {
        DAO.Mission mission = new DAO.Mission(id);
        DAO.Mission_data mdata = new DAO.Mission_data(mission.Id_mission);
        if (mission.Progress >= mdata.Milestone) {
            return true;
        }
        return false;
    }


    public static DAO.Mission_data GetNextMissionByType(MType type) {
        // Reloads when the cache has no list for this type; the reload refills missionDatas and
        // groups its rows by type into availableMissions.
        if (availableMissions == null || !availableMissions.ContainsKey(type) || availableMissions[type].Count == 0) {
            PreloadHouseMissions();
        }

        // in case there's no missions it will be empty
        if (!availableMissions.ContainsKey(type) || availableMissions.Count == 0) {
            return null;
        }

        // we grab the next mission of this category that's not fully completed
        foreach (DAO.Mission_data mdata in availableMissions[type]) {
            DAO.Missions missions = new DAO.Missions();
            missions.GetBySqlStatement("SELECT * FROM mission WHERE id_savegame = {0} AND id_mission = {1}", Engine.GetSavegame(), mdata.Id);
            // && binds tighter than ||, so this returns the template when no row exists for it or
            // when its row is not completed.
            if (missions.Count > 0 && missions[0].Completed != 1 || missions.Count == 0) {
                return mdata;
            }
        }
        return null;
    }

    /// <summary>
    /// Draws random cached templates until one passes its unlock test against progress elements or
    /// gaming talents. Gameplay and buy-game objectives always pass, and the school objective
    /// passes only in house 0. Returns null while the game is loading.
    /// </summary>
    public static DAO.Mission_data GetRandomMission() {
        if (Game.instance.loading)
            return null;
        bool eval = false;
        DAO.Mission_data missionChosen = null;
        if (missionDatas == null) {
            PreloadHouseMissions();
        }

        while (!eval) {
            // The integer overload of Random.Range excludes its upper bound, so the index runs
            // from 0 to Count - 1.
            missionChosen = missionDatas[UnityEngine.Random.Range(0, missionDatas.Count)];

            if (missionChosen.Objective == MIS_1ST_IMPRESSION && Engine.Get().progress.CheckProgressElement(ProgressController.ProgressElement.VideoFirstImpresions)) {
                eval = true;
            }
            else if (missionChosen.Objective == MIS_UPLOAD_VLOG && Engine.Get().progress.CheckProgressElement(ProgressController.ProgressElement.Vlog)) {
                eval = true;
            }
            else if (missionChosen.Objective == MIS_UPLOAD_UNBOXING && Engine.Get().talentController.gamingTalents.GetUnlockedValue(TalentTreeGaming.TalentType.Unboxing)) {
                eval = true;
            }
            else if (missionChosen.Objective == MIS_UPLOAD_TUTORIAL && Engine.Get().progress.CheckProgressElement(ProgressController.ProgressElement.VideoTutorials)) {
                eval = true;
            }
            else if (missionChosen.Objective == MIS_UPLOAD_LIVE_GAMING_FRIENDS && Engine.Get().talentController.gamingTalents.GetUnlockedValue(TalentTreeGaming.TalentType.LiveGamingFriend)) {
                eval = true;
            }
            else if (missionChosen.Objective == MIS_UPLOAD_TAGS && Engine.Get().progress.CheckProgressElement(ProgressController.ProgressElement.VideoTAGs)) {
                eval = true;
            }

            else if (missionChosen.Objective == MIS_UPLOAD_INTERVIEW && Engine.Get().progress.CheckProgressElement(ProgressController.ProgressElement.VideoInterview)) {
                eval = true;
            }
            else if (missionChosen.Objective == MIS_UPLOAD_GAMEPLAY || (missionChosen.Objective == MIS_GO_SCHOOL && Engine.Get().current_house == 0) ||  missionChosen.Objective == MIS_BUY_GAME) {
                eval = true;
            }
        }

        return missionChosen;
    }




}
