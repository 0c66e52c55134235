/*
 * Runs the load screen. PreInit starts the temporary database and lists savegames in its callback.
 * ListSavegames points DAO.SQL.DBPATH at each savegame file in turn and fills the next slot panel
 * with that file's first savegame row. It then marks the remaining panels empty and restores the
 * original path.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMainLoad : UIMainScreen
{
	public UIMainPanelSlot[] uiSlots;

	public ScrollOptimizer scrollRect;
	
	public override void PreInit ()
	{
		SqliteDatabase.instance.StartDB(SqliteDatabase.getTempDBPath(), delegate {
			ListSavegames();
		});
	}

	public void ListSavegames()
	{
		string path_aux = DAO.SQL.DBPATH;
		List<string> dbslots = SqliteDatabase.getSavegamesList ();
		int i = 0;
		foreach(string slot in dbslots)
		{
			SqliteDatabase.closeConnection();
			DAO.SQL.DBPATH = SqliteDatabase.getSaveGamePath(slot);
			
			DAO.Savegames savegames_list = new DAO.Savegames();
			savegames_list.GetAll();
			// A file with no savegame row uses no panel, so the filled panels stay packed from
			// index 0.
			if(savegames_list.Count > 0 && i < uiSlots.Length)
			{
				uiSlots[ i ].Fill (savegames_list[0], slot);
				i++;
			}
		}
		
		// Fill the remaining with emptyslot
		for(; i<uiSlots.Length; i++)
		{
			uiSlots[ i ].Fill (null, string.Empty);
		}
		SqliteDatabase.closeConnection();
		DAO.SQL.DBPATH = path_aux;
	}

	public void OnButtonBackClicked()
	{
		UIMainController.instance.ChangeScreen (UIMainController.MAIN_SCREEN.MAIN);
	}
}
