/*
 * Holds the mission the player is currently working on. Construction and each reload take the
 * first active mission from MissionDAO; when there is none, they draw random templates, redrawing
 * while the draw matches the template of lastMission, and create a new mission row from it.
 * Claiming records the current mission as lastMission before reloading, so the next one comes from
 * a different template.
 */
using UnityEngine;
using DAOData;
using DAO;


public class Missions  {

    public Missions() {
        PreloadMissions();
    }

    // Missions:
    public static bool needs_update = true;
    public DAO.Mission activeMission;
    /// <summary>
    /// Set only by ClaimMission.
    /// </summary>
    DAO.Mission lastMission;

    public void PreloadMissions() {
        activeMission = MissionDAO.GetActiveMission();
        if (activeMission == null) {
            DAO.Mission_data randomMission = MissionDAO.GetRandomMission();
            while (lastMission != null && randomMission != null && randomMission.Id == lastMission.Id_mission) {
                randomMission = MissionDAO.GetRandomMission();
            }
            activeMission = MissionDAO.CreateMissionFromData(randomMission);
        }
    }

    public void ReloadMissions() {
        activeMission = MissionDAO.GetActiveMission();
        if (activeMission == null) {
            DAO.Mission_data randomMission = MissionDAO.GetRandomMission();
            while (lastMission != null && randomMission != null && randomMission.Id == lastMission.Id_mission) {
                randomMission = MissionDAO.GetRandomMission();
            }
            activeMission = MissionDAO.CreateMissionFromData(randomMission);
        }
        needs_update = true;
    }


    public void SetProgressByObjective(string objective, int progress) {
        int idMission = MissionDAO.GetIdMissionFromObjectiveString(objective);
        if (idMission == -1) {
            return;
        }

        // Progress counts only for the currently active mission; reports for other objectives are
        // dropped. A mission missing since the load is read again first.
        if (activeMission == null) {
            ReloadMissions();
        }
        // Progress for objectives other than the active mission is ignored.
        if (activeMission != null && activeMission.Id == idMission) {
            SetProgress(progress);
            return;
        }
    }

    public bool ClaimMission(int idMission) {
        lastMission = activeMission;
        bool ret = MissionDAO.ClaimMission(idMission);
        ReloadMissions();
        return ret;
    }

    /// <summary>
    /// Needs a non-null activeMission; the reload afterwards may replace it.
    /// </summary>
    public void SetProgress(int progress) {
        MissionDAO.SetProgress((int)activeMission.Id, progress);
        ReloadMissions();
    }
}
