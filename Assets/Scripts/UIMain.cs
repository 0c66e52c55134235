/*
 * Runs the main menu. Init enables Continue and Load only when at least one savegame file is
 * listed; New stays enabled. Continue closes the current database connection and starts the first
 * savegame's database. Only in that start callback are the slots set and the house scene loaded,
 * so nothing loads before the database is ready. New sends the player to the load screen when four
 * or more slots exist; otherwise it starts the intro cinematic with nothing to load.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIMain : UIMainScreen
{
	public Button buttonContinue;
	public Button buttonNew;
	public Button buttonLoad;

	public static bool Test_CameThroughMainMenu = false;
	public override void Init()
	{
		// The flag is static, so it stays true after this menu's scene is gone.
		Test_CameThroughMainMenu = true;

		bool bFound = IsThereLoadedGame();
		if (!bFound)
		{
			buttonContinue.interactable = false;
			buttonNew.interactable = true;
			buttonLoad.interactable = false;
		}
		else
		{
			buttonContinue.interactable = true;
			buttonNew.interactable = true;
			buttonLoad.interactable = true;
		}
	}

	#region Events

	public void OnButtonContinueClicked()
	{
		buttonContinue.interactable = false;
		LoadGame ();
	}

	private void LoadGame()
	{
		// Continue with the first savegame
		List<string> list = SqliteDatabase.getSavegamesList ();
		SqliteDatabase.closeConnection ();

		SqliteDatabase.DBInitializer_Callback callbackDB = delegate {
			// Get the savegame
			DAO.Savegames list_slots = new DAO.Savegames();
			list_slots.GetAll();

			Game.slotToSave = (int)(list_slots[0]).Id; // when loaded from main menu means that we want to save into the current slot
			Game.slotToLoad = (int)(list_slots[0]).Id; // load this slot

			Game.currentEngine = null;
			Loader.LoadScene("habitacio_marc_house" + list_slots[0].House.ToString());
		};
		// The scene load waits for this callback, so the slot ids are read from the database
		// opened here, not from the one just closed.
		SqliteDatabase.instance.StartDB(SqliteDatabase.getSaveGamePath(list[0]), callbackDB);
	}

	public void OnButtonNewClicked()
	{
		// With four or more slots, no new game starts; the load screen opens instead so a slot can
		// be chosen or deleted.
		if(GameSaver.GetAllSlots().Count >= 4)
		{
			OnButtonLoadClicked();
			return;
		}

		Game.slotToSave = 0;
		Game.slotToLoad = -1; // if we'll start new game
		Game.currentEngine = null;
		Loader.LoadScene("Intro Cinematic 2");
	}

	public void OnButtonLoadClicked()
	{
		UIMainController.instance.ChangeScreen (UIMainController.MAIN_SCREEN.LOAD);
	}

	public void OnButtonOptionsClicked()
	{
		UIMainController.instance.ChangeScreen (UIMainController.MAIN_SCREEN.OPTIONS_MAIN);
	}

	public void OnButtonQuitClicked()
	{
		// Application.Quit runs only when the confirmation returns true; cancelling does nothing
		// here.
		UIMainController.instance.showPopupConfirmation ("_confirm_exit", "_button_confirm", "_button_cancel", (bool ok) => {
			if(ok)
			{
				Application.Quit();
			}
		});
	}

	#endregion



	private bool IsThereLoadedGame()
	{
		List<string> list = SqliteDatabase.getSavegamesList ();
		return list.Count > 0;
	}
}
