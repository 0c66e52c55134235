/*
 * Loads the gaming talent tree for the current savegame and saves rank changes to the
 * talent_tree_owned table. loadGamingTalents builds gamingTalents from the tree rows and the owned
 * rows. rankUp first raises the in-memory rank through gamingTalents, then spends a talent point
 * and saves the owned row. The controller also works out free talent points and turns requirement
 * strings into nested id lists and localized text for the UI.
 */
using UnityEngine;
using System.Collections.Generic;


public class TalentTreeController
{
    public const int GAMING_ID = 1;

    #region accessors //para no hacer 1000 metodos en over

    public TalentTreeGaming gamingTalents;

    #endregion

    private int talentPointsAvailable;

    /// <summary>
    /// Todos los talentos sin categorizar, son en sí las ramas.
    /// </summary>
    private DAO.Talent_trees talentsBD;

    
    public TalentTreeController()
    {
    }

    public int getAvailableTalentPoints()
    {
        return talentPointsAvailable;
    }

    /// <summary>
    /// Punto de partida, comprueba si hay puntos disponibles y los guarda para futuras comparaciones en el árbol de talentos.
    /// </summary>
    /// <returns></returns>
    public int loadTalentPointsAvailable()
    {
        // Free points are the youtuber's talentPoints minus the sum of positive saved ranks; for
        // example, 10 points with ranks 2 and 1 saved leaves 7.
        int pointsOfYoutuber = 0;

        pointsOfYoutuber = Game.instance.GetEngine().youtuber.talentPoints;
        int totalPointsSpended = 0;
        DAO.Talent_tree_owneds talentsA = new DAO.Talent_tree_owneds();
        talentsA.GetBySqlStatement("SELECT * FROM talent_tree_owned WHERE id_savegame = {0}", Engine.GetSavegame());
        foreach (DAO.Talent_tree_owned t in talentsA)
        {
            if (t.Rank > 0)
            {
                totalPointsSpended += (int)t.Rank;
            }

           
        }

        talentPointsAvailable = pointsOfYoutuber - totalPointsSpended;
        return talentPointsAvailable;
    }

    public void loadGamingTalents(bool isFirstTalentTree = false)
    {
        talentsBD = new DAO.Talent_trees();
        talentsBD.GetBySqlStatement("SELECT * FROM talent_tree WHERE id_talenttree = {0}", GAMING_ID);

        DAO.Talent_tree_owneds ownedTalents = new DAO.Talent_tree_owneds();
        ownedTalents.GetBySqlStatement("SELECT * FROM talent_tree_owned WHERE id_savegame = {0}", Engine.GetSavegame());

        gamingTalents = new TalentTreeGaming();
        gamingTalents.InitializeTalents(talentsBD, ownedTalents);

        // si el árbol se carga en una nueva partida crearemos el primer talento
        if (isFirstTalentTree)
        {
            // A new game gets rank 1 of Gameplay without spending a point; the enum value is used
            // as the talent id.
            rankUp((int)TalentTreeGaming.TalentType.Gameplay, (int)UITalentTree.treeType.Gaming, true);
        }
    }

    /// <summary>
    /// Returns the saved rank of the first matching row, or 0 when the talent has no row.
    /// </summary>
    public int getMeRank(int talent_id)
    {
        DAO.Talent_tree_owneds owned = new DAO.Talent_tree_owneds();
        owned.GetBySqlStatement("SELECT * FROM talent_tree_owned WHERE id_talent = {0} AND id_savegame = {1}", talent_id, Engine.GetSavegame());
        if (owned.Count > 0)
        {
            return (int)owned[0].Rank;
        }
        else
        {
            return 0;
        }
    }

    public string getConditionsAsString(int talentType, Talent talent)
    {
        // Only the gaming tree produces text; any other tree type gets null.
        if (talentType == (int)TalentTreeGaming.TalentType.Gameplay)
        {
            if(talent.lonesomeCondition != 0)
            {
                return LocaleManager.getLiteral(gamingTalents.talentsGaming[(TalentTreeGaming.TalentType)talent.lonesomeCondition].literal);
            }
            else
            {
                // Talents within one list are joined with the _AND literal and the lists with _OR.
                // For [[3,4],[5]] the result is the names of 3 and 4 joined by _AND, then _OR,
                // then the name of 5.
                string mergedIdslist = string.Empty;
                foreach (List<int> listOfIds in talent.idsConditions)
                {
                    string idsList = string.Empty;
                    foreach (int id in listOfIds)
                    {
                        if (!string.IsNullOrEmpty(idsList))
                        {
                            idsList += LocaleManager.getLiteral("_AND") + " ";
                        }
                        idsList += LocaleManager.getLiteral(gamingTalents.talentsGaming[(TalentTreeGaming.TalentType)id].literal);
                    }

                    if (!string.IsNullOrEmpty(mergedIdslist))
                    {
                        mergedIdslist += LocaleManager.getLiteral("_OR") + " ";
                    }
                    mergedIdslist += idsList;
                }

                return mergedIdslist;
            }
        }

        return null;
    }

    public List<List<int>> getIdConditions(string idsBD)
    {
        List<List<int>> listOfConditions = new List<List<int>>();
        // Empty or null input gives null rather than an empty list.
        if (string.IsNullOrEmpty(idsBD))
        {
            return null;
        }
        else if(!idsBD.Contains("#") && !idsBD.Contains("."))
        {
            int onlyOneId = int.Parse(idsBD);
            listOfConditions.Add(new List<int> { onlyOneId });
            return listOfConditions;
        }
        else
        {
            int i = 0;
            // '#' separates alternatives and '.' separates talents needed together, so "3.4#5"
            // becomes [[3,4],[5]] and a bare "7" becomes [[7]]. Each piece is trimmed and parsed
            // with int.Parse, which throws on non-numeric text.
            string[] differentList = idsBD.Split('#');
            foreach (string list in differentList)
            {
                listOfConditions.Add(new List<int>());
                string[] subtalents = list.Split('.');

                foreach (string talent in subtalents)
                {
                    int newTalentId = int.Parse(talent.Trim());
                    listOfConditions[i].Add(newTalentId);
                }

                i++;
            }

            return listOfConditions;
        }
    }

    public bool rankUp(int talent_id, int talentTree, bool isForced = false)
    {
        DAO.Talent_tree bdTalent = new DAO.Talent_tree(talent_id);
        int newRank = 1;

        // Without isForced, a rank-up needs talentPoints above zero; forced calls skip both this
        // check and spendTalent.
        if (isForced == false && Game.instance.GetEngine().youtuber.talentPoints <= 0)
        {
            return false;
        }

        if (talentTree == (int)UITalentTree.treeType.Gaming)
        {
            // The next rank is the in-memory rank plus one. gamingTalents.rankUp refuses at
            // rankMax and otherwise sets the rank and refreshes availability. Other tree types
            // keep newRank at 1.
            newRank = gamingTalents.talentsGaming[(TalentTreeGaming.TalentType)(talent_id)].rank + 1;
            if (gamingTalents.rankUp(talent_id, newRank) == false)
            {
                return false;
            }
        }


        DAO.Talent_tree_owneds owned = new DAO.Talent_tree_owneds();
        owned.GetBySqlStatement(" SELECT * FROM talent_tree_owned WHERE id_talent = {0} AND id_savegame = {1}", talent_id, Engine.GetSavegame());
        // An existing row gets the new rank, otherwise a new row is created; either path returns
        // false if spendTalent does.
        if (owned.Count > 0) //We have this talent
        {
            if (isForced || Game.instance.GetEngine().youtuber.spendTalent() == true)
            {
                owned[0].Rank = newRank;
                owned[0].Save();
                return true;
            } //else we throw false the end
        }
        else
        {
            if (isForced || Game.instance.GetEngine().youtuber.spendTalent() == true)
            {
                DAO.Talent_tree_owned newTalent = new DAO.Talent_tree_owned();
                newTalent.Id_talent = talent_id;
                newTalent.Rank = newRank;
                newTalent.Id_savegame = Engine.GetSavegame();
                newTalent.Save();

                return true;
            }
        }

        return false;
    }
}
