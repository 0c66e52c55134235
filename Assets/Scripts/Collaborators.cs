/*
 * Keeps the list of youtubers working in the house, with the player's own youtuber always first
 * after Init. The Init coroutine sends any collaborators already present out of the house, then
 * rebuilds Game.instance.player from player 0 plus one spawned AI_Colaborator for each
 * collaborator friend, up to Max(). Relation changes are written through FriendData, and a
 * relation that falls to zero reruns Init so the departing collaborator is dropped.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Collaborators
{

    /// <summary>
    /// Salary = MINIM + BASE·(mainLevel·MULT)^EXP; for mainLevel 10 this is 80 + 10·6^1.8 ≈ 80 +
    /// 251.6 ≈ 331.6.
    /// </summary>
    const float EXP = 1.8f, MULT = .6f, BASE = 10f, MINIM = 80f;

    private List<YoutuberController> collaborators;

    public Collaborators()
    {
        collaborators = new List<YoutuberController>();
    }

    public IEnumerator Init()
    {
        if (Game.instance.player.Length > 0)
        {
            for (int i = 0; i < Game.instance.player.Length; i++)
            {
                PlayerStateManager psm = Game.instance.player[i];

                // Every non-player youtuber that is flagged as a collaborator or has the
                // Colaborator friend relation loses its AI component, has its slot nulled and is
                // ordered to exit the house.
                if (psm.youtuber != Engine.Get().youtuber)
                {
                    DAO.Friend_data fd = FriendData.GetByYoutuber(psm.youtuberID);
                    if (psm.isCollaborator || (fd != null && fd.Relation == (long)FriendData.EFriendRelation.Colaborator))
                    {
                        Debug.Log("AI_Colaborator found, leaving house");
                        AI_Colaborator col = psm.gameObject.GetComponent<AI_Colaborator>();
                        if (col != null) GameObject.Destroy(col);
                        Game.instance.player[i] = null;
                        psm.isFriend = true;
                        psm.currentOrderQueue = new OrderQueue(EOrderActions.OA_None, psm);
                        psm.currentOrderQueue.wantedState = EPlayerStates.PS_ExitHouse;
                        psm.currentAction = EPlayerActions.PA_ExitHouse;
                    }
                }
            }
        }

        collaborators.Clear();

        List<PlayerStateManager> lspm = new List<PlayerStateManager>();
        // Player 0 is assumed to be the main player and is the only existing entry carried into
        // the new array.
        lspm.Add(Game.instance.player[0]);

        collaborators.Add(Engine.Get().youtuber);

        int i2 = 0;
        foreach (DAO.Friend_data col in FriendData.FindFriends(FriendData.EFriendRelation.Colaborator))
        {
            // Max() excludes the player's own seat; once it is reached, the remaining friends are
            // iterated but not spawned.
            if (i2 < Max())
            {
                YoutuberController you = YoutuberDAO.GetYoutuberController((int)col.Youtuber);

                // Waits for each spawn to finish; the callback adds the new manager to the array
                // being built and flags it as a collaborator.
                yield return Game.instance.SpawnPlayer(you.data, typeof(AI_Colaborator), -1, -1, (PlayerStateManager m) =>
                {
                    lspm.Add(m);
                    m.isCollaborator = true;
                });
                collaborators.Add(you);
                i2++;
            }
        }
        // Replacing the array drops the nulled slots and the departing collaborators from the
        // player list.
        Game.instance.player = lspm.ToArray();
        UIController.instance.uiGame.userInfo.InitCollaborators();
        // More than one entry means at least one collaborator was spawned, which triggers the
        // hired-collaborator narrative step.
        if (lspm.Count > 1)
        {
            Engine.Get().narrativa.CheckEmpezarPaso(Narrativa.EPaso.Casa3_ColaboradorContratado);
        }
        yield return null;
    }

    public int Max()
    {
        // Seats for the current house minus the player's own seat.
        return HouseData.puestos[Engine.Get().current_house] - 1;
    }

    public List<YoutuberController> Get()
    {
        return collaborators;
    }

    public YoutuberController Get(int yId)
    {
        foreach (YoutuberController you in collaborators)
            if ((int)you.GetID() == yId) return you;
        return null;
    }

    public bool IsCollaborator(int yId)
    {
        foreach (YoutuberController you in collaborators)
            if (you.GetID() == yId) return true;
        return false;
    }

    public void UpgradeCollaboratorRelation(long youtuberID)
    {
        if (collaborators.Exists((y) => y.GetID() == youtuberID))
        {
            DAO.Friend_data col = FriendData.GetByYoutuber((int)youtuberID);
            // Adds 5% of the next-level amount, and only for youtubers currently in the list.
            col.Level += .05f * FriendData.GetNextLevel(col);
            col.Save();
        }
    }

    public void DecreaseCollaboratorRelation(long youtuberID)
    {
        if (collaborators.Exists((y) => y.GetID() == youtuberID))
        {
            DAO.Friend_data col = FriendData.GetByYoutuber((int)youtuberID);
            // Subtracts 10% of the next-level amount; at zero or below, the relation is downgraded
            // instead of saved and Init reruns to rebuild the house.
            col.Level -= .1f * FriendData.GetNextLevel(col);
            if (col.Level <= 0f)
            {
                FriendData.DecreaseRelation(col);
                Game.instance.StartCoroutine(Init());
            }
            else col.Save();
        }
    }

    public float GetCollaboratorSalary(int youtuberID)
    {
        float ret = 0f;
        YoutuberController col = YoutuberDAO.GetYoutuberController(youtuberID);
        // Returns 0 for an unknown id or for the player's own youtuber.
        if(col != null && col.GetID() != Engine.Get().youtuber.GetID()) {
            ret = MINIM + BASE * Mathf.Pow(col.mainLevel * MULT, EXP);
        }
        return ret;
    }
}
