/*
 * Holds the gaming talents of the current savegame as a dictionary from TalentType to Talent, with
 * enum values matching the talent ids in the database. InitializeTalents fills it with saved ranks
 * and then works out which talents can be bought. rankUp changes a rank and recomputes
 * availability for every talent, since requirements refer to other talents. getValue, getProgress
 * and GetUnlockedValue turn ranks into numbers and flags.
 */
using UnityEngine;
using System.Collections.Generic;


public class TalentTreeGaming
{
    public enum TalentType
    {
        Gameplay = 1,
        PrimerasImpresiones = 2,
        Review = 3,
        Unboxing = 4,
        LiveGamingFriend = 5,
        Tutorial = 6,
        SpeedRun = 7,
        Casual = 8,
        Hardcore = 9,
        Lavia = 10,
        Patino = 11,
        EasterEgg = 12,
        OffPrice = 13,
        Viciadillo = 14,
        AmigoDeLasEditoras = 15,
        Capitulos = 16
    }

    public Dictionary<TalentType, Talent> talentsGaming;

   public TalentTreeGaming()
    {
    }

    public int getValue(TalentType type)
    {
        // Unranked talents give 0. Ranked ones give per-type amounts: Casual at rank 2 gives 20,
        // Lavia at rank 3 gives 18, OffPrice gives 10 or 15 for ranks 1 or 2, Viciadillo gives 5
        // at any rank, and unlisted types give 0.
        if (talentsGaming[type].rank <= 0)
        {
            return 0;
        }

        switch (type)
        {
            case TalentType.Casual:
            case TalentType.Hardcore:
                {
                    return talentsGaming[type].rank * 10;
                }

            case TalentType.Lavia:
            case TalentType.Patino:
                {

                    return talentsGaming[type].rank * 6;
                }
            case TalentType.OffPrice:
                {
                    if (talentsGaming[type].rank == 1)
                    {
                        return 10;
                    }
                    else if (talentsGaming[type].rank == 2)
                    {
                        return 15;
                    }
                    else
                    {
                        return 0;
                    }
                }

            case TalentType.EasterEgg:
                {
                    return talentsGaming[type].rank * 6;
                }

            case TalentType.Viciadillo:
                {
                    return 5;
                }
        }

        return 0;
    }

    public bool getProgress(TalentType type)
    {
        return talentsGaming[type].rank > 0;
    }

    public bool GetUnlockedValue(TalentType talent)
    {
        // Returns false before InitializeTalents has run or for a null entry. The key must still
        // be present, because the dictionary indexer throws for a missing key.
        if (talentsGaming == null)
        {
            return false;
        }

        if (talentsGaming[talent] == null)
        {
            return false;
        }

        if (talentsGaming[talent].rank > 0)
        {
            return true;
        }

        return false;
    }

    #region contollerSet
    /// <summary>
    /// Carga los talentos del árbol con el rango ya obtenido.
    /// </summary>
    /// <returns></returns>
    public void InitializeTalents(DAO.Talent_trees talents, DAO.Talent_tree_owneds owneds)
    {
        talentsGaming = new Dictionary<TalentType, Talent>();
        foreach (DAO.Talent_tree talentA in talents)
        {
            TalentType newType = (TalentType)((int)talentA.Id);
            // Talent's constructor already reads the saved rank; the first owned row for this id
            // and savegame then sets it again.
            Talent newTalent = new Talent(talentA);
            foreach (DAO.Talent_tree_owned talentB in owneds)
            {
                if (talentB.Id_talent == talentA.Id &&
                    talentB.Id_savegame == Engine.GetSavegame())
                {
                    newTalent.rank = (int)talentB.Rank;
                    break;
                }
            }
            // If an id appears more than once, the last row wins.
            if (!talentsGaming.ContainsKey(newType))
            {
                talentsGaming.Add(newType, newTalent);
            }
            else
            {
                talentsGaming[newType] = newTalent;
            }
        }

        // Availability is computed only after every talent is in the dictionary, because each
        // check looks up other talents.
        foreach(KeyValuePair<TalentType, Talent> line in talentsGaming)
        {
            line.Value.isAvailable = checkAvailability(line.Value.id);
        }
    }

    public bool rankUp(int talent_id, int rankToSet)
    {
        Talent talentToRank = talentsGaming[(TalentType)talent_id];
        if (talentToRank.rank >= talentToRank.rankMax)
        {
            return false;
        }

        // Sets the given rank rather than adding one; TalentTreeController passes the current rank
        // plus one.
        talentToRank.rank = rankToSet;

        //Comprobando talentos dependientes
        foreach (KeyValuePair<TalentType, Talent> line in talentsGaming)
        {
            line.Value.isAvailable = checkAvailability(line.Value.id);
        }

        return true;
    }

    public bool checkAvailability(int talent_id)
    {
        Talent talent = talentsGaming[(TalentType)talent_id];
        if (talent != null)
        {
            // comprobamos ei es un talento de los que requiere raneo de otro
            if (talent.lonesomeCondition != 0)
            {

                Talent conditionTalent = talentsGaming[(TalentType)talent.lonesomeCondition];
                if (conditionTalent.rank >= conditionTalent.rankMax 
                    && talent.rank < talent.rankMax)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            //Comprobamos si el talento es comprable desde el inicio porque no requiare rangeo de talentos
            if (talent.idsConditions == null || talent.idsConditions.Count <= 0)
            {
                if (talent.rank >= talent.rankMax)
                {
                    return false;
                }

                return true;
            }


            bool soyComprable = false;
            //Comprobar aquí si el talento es comprable si tiene requisitos de talentos
            List<List<int>> idsConditions = talent.idsConditions;
            // Any one list with all its talents at rankMax is enough: for [[3,4],[5]], either 3
            // and 4 both maxed or 5 maxed. A maxed talent still reports false.
            foreach (List<int> idlist in idsConditions)
            { //condiciones que pueden ser independientes entre sí, es suficiente con que haya rankeado todos los talentos de una de las listas
                bool meComproLasCondiciones = true;

                foreach (int id in idlist)
                {
                    // Compruebo que esa lista está completa
                    if (talentsGaming[(TalentType)id].rank < talentsGaming[(TalentType)id].rankMax)
                    {
                        meComproLasCondiciones = false;
                    }
                }

                if (meComproLasCondiciones == true)
                {
                    soyComprable = true;
                    //EN este punto ya estoy listo para ser comprado, no hay que comprobar el resto de ids
                    break;
                }
            }

            return soyComprable && talent.rank < talent.rankMax;

        }

        return false;
    }
    #endregion
}
