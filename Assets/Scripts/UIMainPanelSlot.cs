/*
 * Shows one save slot on the load screen. Fill stores a savegame and its database file name. It
 * then shows either an empty slot with both buttons disabled, or the player's name, level and
 * date. Load closes the open connection, starts that file's database, and sets the slots and loads
 * the house scene in the callback. Delete, after confirmation, removes the file, points
 * DAO.SQL.DBPATH at the temporary database and empties the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMainPanelSlot : MonoBehaviour
{
	/// <summary>
	/// Zero-based; it is shown to the player as slot + 1, so 0 appears as 1.
	/// </summary>
	public int slot;
	public Text txtInfo;
	public Text txtName;
	public Button buttonLoad;
	public Button buttonDelete;
	public Text textSlot;

	private DAO.Savegame savegame;
	private string filename;

	public void OnButtonLoadClicked()
	{
		if(savegame == null) return;
		LoadGame ();
	}

	private void LoadGame()
	{
		SqliteDatabase.closeConnection ();

		SqliteDatabase.DBInitializer_Callback callbackDB = delegate {	
			Game.slotToSave = (int)savegame.Id; // when loaded from main menu means that we want to save into the current slot
			Game.slotToLoad = (int)savegame.Id; // load this slot
			Game.currentEngine = null;
			Loader.LoadScene("habitacio_marc_house" + savegame.House.ToString());
		};
		SqliteDatabase.instance.StartDB(SqliteDatabase.getSaveGamePath(filename), callbackDB );
	}

	public void OnButtonDeleteClicked()
	{
		UIMainController.instance.showPopupConfirmation ("_confirm_delete", "_button_confirm", "_button_cancel", (bool ok) => {
			if(ok)
			{
				if(savegame == null) return;
				
				// remove db file
				SqliteDatabase.closeConnection ();
				System.IO.File.Delete(SqliteDatabase.getSaveGamePath( filename ));
				DAO.SQL.DBPATH = SqliteDatabase.getTempDBPath();
				Fill (null, string.Empty );
			}
		});
	}

	public void Fill(DAO.Savegame sav, string _filename)
	{
		filename = _filename;
		textSlot.text = LocaleManager.getLiteral ("_slot_num", "n", string.Empty + (slot + 1));

		savegame = sav;

		if(sav == null)
		{
			txtInfo.text = LocaleManager.getLiteral ("_vacio");
			txtName.text = string.Empty;
			buttonLoad.interactable = false;
			buttonDelete.interactable = false;
		}
		else
		{
            buttonLoad.interactable = true;
            buttonDelete.interactable = true;

            DAO.Youtubers player_data = new DAO.Youtubers();

            // Reads the youtuber row of this savegame with player_controlled 0. When that row is
            // found, its name fills txtName and the slot number text is replaced by its level.
            player_data.GetBySqlStatement("SELECT * FROM youtuber WHERE id_savegame = " + sav.Id + " AND player_controlled = 0;");

            if (player_data.Count > 0)
            {
                txtName.text = player_data[0].Name;
                int level = (int)player_data[0].Main_level;

                // A stored level of 0 is shown as level 1.
                if(level == 0)
                {
                    level = 1;
                }

                textSlot.text = LocaleManager.getLiteral("level_n", "n", level.ToString ());
            }
            // The date is shown for every filled slot, even when no youtuber row was found.
            txtInfo.text = LocaleManager.formatDate (sav.Current_date, "default");
        }
	}
}
