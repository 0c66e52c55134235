using UnityEngine;

using System.Collections.Generic;

public class Talent 
{

    public int id;
    public int tree_id;
    public int rank;
    public int rankMax;

    public string literal;

    public int talentType;

    public bool isAvailable;
    /// <summary>
    /// Condición para activarlo, porque necesita ese talento ya completo, cuando se ha obtenido se gestiona
    /// en la clase TalentTreeGaming
    /// </summary>
    public int lonesomeCondition = 0;

    /// <summary>
    /// Necesitamos la lista de talentos que tiene que estar completos, hay varios tipos de return:
    /// Un talento o varios slots de aquellos/éste que necesitas (sort of)
    /// o puedes elegir entre varios talentos(Como on Tequila,Cognac o absinthe)
    /// o varias combinaciones de talentos (Evita tener como requisito que haya muchas ramas que se entrelacen)
    /// </summary>
    public List<List<int>> idsConditions;

    public Talent(DAO.Talent_tree talentBD)
    {
        id = (int)talentBD.Id;
        tree_id = (int)talentBD.Id_talenttree;
        rank = 0;
        rankMax = (int)talentBD.Num_ranks;

        literal = talentBD.Literal;
        talentType = (int)talentBD.Type;

        // A plain id with no '#' or '.' sets a single prerequisite. Otherwise '#' separates
        // alternative groups and '.' separates ids that are all required within a group. int.Parse
        // throws on malformed text.
        if (!string.IsNullOrEmpty(talentBD.Req_talents))
        {
            if (!talentBD.Req_talents.Contains("#") && !talentBD.Req_talents.Contains("."))
            {
                lonesomeCondition = int.Parse(talentBD.Req_talents);
            }
            else
            {
                idsConditions = Game.instance.GetEngine().talentController.getIdConditions(talentBD.Req_talents);
            }
        }

        // getMeRank returns 0 when no row exists, so the -1 check never matches and rank is always
        // taken from the database.
        int talentRank = Game.instance.GetEngine().talentController.getMeRank(id);
        if (talentRank != -1)
        {
            rank = talentRank;
        }
    }
}
