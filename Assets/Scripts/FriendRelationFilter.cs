/*
 * Filters friend records and youtuber controllers down to the relation types ticked in a popup.
 * Each call reads relation values from the indexes of the toggled items, marks every entry whose
 * relation is not among them, and removes the marked entries from a working copy of the input.
 * With nothing ticked, the input comes back unfiltered. The lists are fields that are cleared and
 * reused on each call, while each returned array is a new copy.
 */
using System.Collections.Generic;
using System;

public class FriendRelationFilter
{
    /// <summary>
    /// Relation values taken from the index fields of the ticked popup items, rebuilt on every
    /// call.
    /// </summary>
    private List<FriendData.EFriendRelation> lFilter;

    private List<DAO.Friend_data> lDelete;
    private List<DAO.Friend_data> toReturn;

    private List<YoutuberController> lYoutuberDelete;
    private List<YoutuberController> toYoutuberReturn;

    public FriendRelationFilter()
    {
        lFilter = new List<FriendData.EFriendRelation>();
        lDelete = new List<DAO.Friend_data>();
        toReturn = new List<DAO.Friend_data>();

        lYoutuberDelete = new List<YoutuberController>();
        toYoutuberReturn = new List<YoutuberController>();
    }

    public DAO.Friend_data[] FilterData(DAO.Friend_data[] input, UIPopupItem[] selected)
    {
        lDelete.Clear();
        lFilter.Clear();

        toReturn.Clear();
        toReturn.AddRange(input);

        for (int i=0; i<selected.Length; i++)
        {
            if (selected[i] == null)
                continue;

            if (selected[i].toggle.isOn)
                lFilter.Add((FriendData.EFriendRelation)selected[i].index);
        }

        // Deletions are collected during the scan and applied afterwards, because removing from
        // toReturn inside the index loop would shift later entries past the loop counter.
        if (lFilter.Count > 0)
        {
            for (int i=0; i<toReturn.Count; i++)
            {
                DAO.Friend_data theData = toReturn[i];
                if (!lFilter.Contains((FriendData.EFriendRelation)theData.Relation))
                {
                    lDelete.Add(theData);
                }
            }
            if (lDelete.Count > 0)
            {
                toReturn.RemoveAll(f => lDelete.Contains(f));
            }
        }

        return toReturn.ToArray();
    }


    public YoutuberController[] FilterData(YoutuberController[] input, UIPopupItem[] selected)
    {
        lYoutuberDelete.Clear();
        lFilter.Clear();

        toYoutuberReturn.Clear();
        toYoutuberReturn.AddRange(input);

        for (int i=0; i<selected.Length; i++)
        {
            if (selected[i] == null)
                continue;

            if (selected[i].toggle.isOn)
                lFilter.Add((FriendData.EFriendRelation)selected[i].index);
        }

        if (lFilter.Count > 0)
        {
            // Whenever any relation is ticked, the engine's own youtuber is queued for removal, so
            // it is left out of every filtered result.
            lYoutuberDelete.Add(Game.instance.GetEngine().youtuber);
            for (int i=0; i<toYoutuberReturn.Count; i++)
            {
                YoutuberController theData = toYoutuberReturn[i];
                // A youtuber with no friend record is treated as the Unknown relation: it is kept
                // only when Unknown is ticked.
                DAO.Friend_data friendRelation = FriendData.GetByYoutuber(theData.GetID());
                if (friendRelation != null)
                {
                    if (!lFilter.Contains((FriendData.EFriendRelation)friendRelation.Relation))
                    {
                        lYoutuberDelete.Add(theData);
                    }
                }
                else
                {
                    // Si no hay datos, y no hemos elegido desconocido eliminamos
                    if (!lFilter.Contains(FriendData.EFriendRelation.Unknown))
                    {
                        lYoutuberDelete.Add(theData);
                    }
                }
            }
            if (lYoutuberDelete.Count > 0)
            {
                toYoutuberReturn.RemoveAll(y => lYoutuberDelete.Contains(y));
            }
        }

        return toYoutuberReturn.ToArray();
    }
}
