using UnityEngine;
using System.Collections.Generic;


using NOTIF = SystemNotifications;

using UnityEngine.UI;


/// <summary>
/// Árbol de talentos: muestra los talentos y permite subirlos de rango.
/// </summary>
public class UITalentTree : MonoBehaviour
{
    public Text talentPoints;

    public enum treeType
    {
        Gaming = 1,
        Music = 2
    }

    public treeType talentType;

    /// <summary>
    /// La lista de talentos a mostrar. El controlador los recupera de forma dinamica y el gameobject recrea sus ramas y talentos
    /// </summary>
    public UITalent[] talentBoxes;

    void OnEnable()
    {
        UpdateData();
    }

    public void rankUp(Talent talentToLevel)
    {
        // The UI refreshes only when the rank-up succeeds, so a refused rank-up leaves the tree
        // unchanged.
        if (Game.instance.GetEngine().talentController.rankUp(talentToLevel.id, (int)talentType))
        {
            UpdateData();
        }
    }

    /// <summary>
    /// Only boxes whose talentID matches a loaded talent get data and a rank-up callback; the
    /// callback is set again on every refresh.
    /// </summary>
    public void UpdateData()
    {
        Dictionary<TalentTreeGaming.TalentType, Talent> a = Game.instance.GetEngine().talentController.gamingTalents.talentsGaming;
        talentPoints.text = Game.instance.GetEngine().youtuber.talentPoints.ToString();


        //Actualiza elementos
        foreach (KeyValuePair<TalentTreeGaming.TalentType, Talent> b in a)
        {
            foreach (UITalent box in talentBoxes)
            {
                if (box.talentID == b.Value.id)
                {
                        
                    box.UpdateData(b.Value);

                    box.SetRankUp((data) =>
                    {
                        Talent talentToLevel = (Talent)data;
                        rankUp(talentToLevel);
                    });
                } 
            }
        }
    }
}
