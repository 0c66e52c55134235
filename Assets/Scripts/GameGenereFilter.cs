/*
 * Narrows a list of games to the genres ticked in a popup. Each ticked item's index is read as a
 * genre, and games whose Id_genre is not among them are removed from a copy of the input. If
 * nothing is ticked, every game is returned. The working lists are reused fields cleared at the
 * start of each call.
 */
using System.Collections.Generic;
using System;

public class GameGenereFilter
{

    private List<GamingGameLibraryDAO.GamingGameGenre> lFilter;

    private List<DAO.Gaming_game> lDelete;
    private List<DAO.Gaming_game> toReturn;

    public GameGenereFilter()
    {
        lFilter = new List<GamingGameLibraryDAO.GamingGameGenre>();
        lDelete = new List<DAO.Gaming_game>();
        toReturn = new List<DAO.Gaming_game>();
    }

    public DAO.Gaming_game[] FilterData(DAO.Gaming_game[] input, UIPopupItem[] selected)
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
                lFilter.Add((GamingGameLibraryDAO.GamingGameGenre)selected[i].index);
        }

        if (lFilter.Count > 0)
        {
            for (int i=0; i<toReturn.Count; i++)
            {
                DAO.Gaming_game theData = toReturn[i];
                // Id_genre is cast to the genre enum, so it must follow the same numbering as the
                // popup item indexes.
                if (!lFilter.Contains((GamingGameLibraryDAO.GamingGameGenre)theData.Id_genre))
                {
                    lDelete.Add(theData);
                }
            }
            if (lDelete.Count > 0)
            {
                toReturn.RemoveAll(g => lDelete.Contains(g));
            }
        }

        return toReturn.ToArray();
    }

}
