/*
 * Reads and writes the current save's owned-game rows in gaming_game_owned, always filtered by
 * Engine.GetSavegame(). Callers add a row with AddPurchasedGame and move it through purchase
 * states with setGameOwnedState. UpdateOwneds turns launched games into express deliveries, and
 * FreeGamesSpace checks the owned count against the house's game capacity.
 */
using UnityEngine;

public class GamingGamesOwnedDAO
{
	public static StoreDAO.PuchaseState isGameOwned(int id_game)
	{
		DAO.Gaming_game_owneds gamesOwned = new DAO.Gaming_game_owneds();
		gamesOwned.GetBySqlStatement ("select * from gaming_game_owned where id_savegame={0} and id_game={1}",Engine.GetSavegame(), id_game);

		if (gamesOwned.Count > 0) {
			// Only the first matching row is read. If several rows exist for one game, the rest
			// are ignored.
			return (StoreDAO.PuchaseState)((DAO.Gaming_game_owned)gamesOwned[0]).Purchasestate;
		}
		return StoreDAO.PuchaseState.NotOwned;
	}

	public static bool HasGameForConsole(int id_platform)
	{
		DAO.Gaming_games gamesOwned = new DAO.Gaming_games();
        // The subquery does not filter on purchasestate, so a row in any state counts, including
        // NotOwned.
        gamesOwned.GetBySqlStatement("select * from gaming_game where id_platform ={0} and id in ( select id_game from gaming_game_owned where id_savegame={1} );", id_platform, Engine.GetSavegame());
		return gamesOwned.Count > 0;
	}

	public static void setGameOwnedState(int id_game,StoreDAO.PuchaseState state)
	{
		// This only updates an existing row. With no row for the game, nothing changes.
		DAO.SQL.ExecuteNonQuery ("update gaming_game_owned set purchasestate={0} where id_savegame={1} and id_game={2} ", (int)state, Engine.GetSavegame(),id_game);
	}

	public static void AddPurchasedGame(int id_game, StoreDAO.PuchaseState state)
	{
		// No check for an existing row is made, so a second call inserts another row for the same
		// game.
		DAO.Gaming_game_owned newGameOwned = new DAO.Gaming_game_owned ();

		newGameOwned.Id_game = id_game;
		newGameOwned.Id_savegame = Engine.GetSavegame ();
		newGameOwned.Purchasestate = (int)state;
		newGameOwned.Save ();


	}

	public static void RemoveAllGamesExcept(long id)
	{
		// An id of zero or less clears every game of this save. Any other id keeps only that
		// game's rows.
		if (id <= 0) {
			DAO.SQL.ExecuteNonQuery ("delete from gaming_game_owned where id_savegame = {0}", Engine.GetSavegame ());
		} else {
			DAO.SQL.ExecuteNonQuery ("delete from gaming_game_owned where id_game != {0} and id_savegame = {1}", id, Engine.GetSavegame ());
		}
	}

	public static void RemoveGame(long id)
	{
		DAO.SQL.ExecuteNonQuery ("delete from gaming_game_owned where id_game = {0} and id_savegame = {1}", id, Engine.GetSavegame ());
		// This runs after the delete so the shelves are rebuilt without the removed game.
		Engine.Get ().gamesShelf.InitShelves ();
	}


	//Para savegame
	public static DAO.Gaming_game_owneds GetGamesOwned(StoreDAO.PuchaseState state)
	{
		DAO.Gaming_game_owneds gamesOwned = new DAO.Gaming_game_owneds();
        // Results come newest first by row id.
        gamesOwned.GetBySqlStatement("select * from gaming_game_owned where id_savegame = {0} and purchasestate = {1} order by id desc", Engine.GetSavegame(), (int)state);
		return gamesOwned;
	}

	public static DAO.Gaming_game_owneds GetGamesOwned()
	{
		DAO.Gaming_game_owneds gamesOwned = new DAO.Gaming_game_owneds ();
        gamesOwned.GetBySqlStatement("select * from gaming_game_owned where id_savegame = {0} and purchasestate != {1} order by id desc", Engine.GetSavegame(), (int)StoreDAO.PuchaseState.NotOwned);
		return gamesOwned;
	}


	public static int FreeGamesSpace()
	{
		DAO.Gaming_game_owneds gamesOwned = GetGamesOwned ();

		// The current house's capacity minus the count of rows not in NotOwned. For example, house
		// index 1 has 30 slots, so 12 owned games leave 18. The result can go negative.
		return HouseData.gamesSpace[Game.instance.GetEngine().current_house] - gamesOwned.Count;

	}

	public static void UpdateOwneds ()
	{
		DAO.Gaming_game_owneds gamesOwned = new DAO.Gaming_game_owneds ();
		// Only rows whose purchasestate is stored as 1 are checked.
		gamesOwned.GetBySqlStatement ("select * from gaming_game_owned where purchasestate={0} and id_savegame={1}", 1, Engine.GetSavegame ());

		if (gamesOwned.Count > 0) 
		{
			foreach (DAO.Gaming_game_owned game in gamesOwned) 
			{

				DAO.Gaming_game g = new DAO.Gaming_game(game.Id_game);
                // Games not yet launched keep their state and are checked again on a later call.
                if (g.Launch_date <= Game.instance.GetEngine().current_day)
				{
					DeliverySystem.Item item = new DeliverySystem.Item();
					item.type = DeliverySystem.Item.TYPE.GAME;
					item.referenceDataGame = (int)game.Id_game;
					Game.instance.GetEngine().deliverySystem.EnqueueExpressDelivery(item);
					// The game is queued first, then marked Delivered, so the next call does not
					// queue it again.
					GamingGamesOwnedDAO.setGameOwnedState((int)game.Id_game, StoreDAO.PuchaseState.Delivered);
					
				}
			}
		}


	}
		


}
