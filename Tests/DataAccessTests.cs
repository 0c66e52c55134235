/*
 * Drives the data-access classes against a fresh game's save database and reads each change back,
 * either through raw SQL or through the classes' own queries. Every test starts with
 * TestWorld.NewGame, and Dispose ends that game. Because xUnit makes and disposes one instance per
 * test, each test gets its own world. Purchases are checked on three sides at once: the owned row,
 * the delivery queue and the engine's money.
 */
using UnityEngine;
using System.Linq;
using Xunit;

namespace Tests
{
	// The data-access classes on a new game in its own save file, as the shops, the
	// friend list and the channel screen call them.
	public class DataAccessTests : System.IDisposable
	{
		/// <summary>
		/// Runs after every test, so no game state carries over from one test into the next.
		/// </summary>
		public void Dispose()
		{
			TestWorld.EndGame();
		}

		[Fact]
		public void BoughtConsoleGameAndFoodsBecomeOwnedRowsAndCostTheirPrice()
		{
			Engine engine = TestWorld.NewGame();
			float money = engine.Money;
			DAO.Gaming_platforms_owneds owned = new DAO.Gaming_platforms_owneds();
			// GetBySqlStatement fills the placeholders from its arguments. The query reads the
			// current save's row for platform id 3, the id under which the tablet purchases are
			// checked.
			string sql = "select * from gaming_platforms_owned where id_savegame={0} and id_platform={1}";

			// The start money does not reach the tablet's price: nothing is bought.
			engine.purchaseConsole(GamingPlatformDAO.GamingPlatform.TabletB1G1, 0);
			// The same collection object is reused, and each call reloads it with that query's
			// rows.
			owned.GetBySqlStatement(sql, Engine.GetSavegame(), 3);
			Assert.Empty(owned);
			Assert.Equal(money, engine.Money);

			engine.AddMoney(200f);
			money += 200f;
			engine.purchaseConsole(GamingPlatformDAO.GamingPlatform.TabletB1G1, 0);
			owned.GetBySqlStatement(sql, Engine.GetSavegame(), 3);
			// A bought console starts as Delivering and gets exactly one pending delivery whose
			// first reference is its platform id.
			Assert.Equal((long)StoreDAO.PuchaseState.Delivering, owned.Single().Purchasestate);
			Assert.Single(DeliveryDataDAO.GetNotDelivered(), d => d.Reference_id1 == 3);
			// Money is compared to two decimal places because subtracting 249.99 from a float is
			// not exact.
			Assert.Equal(money - 249.99f, engine.Money, 2);

			// What the engine's start and the house scene hold for the game shop.
			engine.talentController.loadGamingTalents();
			TestWorld.Make<CaratulaGenerator>();
			// Takes the first active game, sorted by score with empty genre and platform filters,
			// that the save does not own yet, so the purchase below is not a repeat.
			DAO.Gaming_game game = GamingGameLibraryDAO.GetActiveGames(engine.current_day, Engine.GetSavegame(), GamingGameLibraryDAO.ESortBy.Score, new GamingGameLibraryDAO.GamingGameGenre[0], new GamingPlatformDAO.GamingPlatform[0]).First(g => GamingGamesOwnedDAO.isGameOwned((int)g.Id) == StoreDAO.PuchaseState.NotOwned);
			engine.AddMoney(100f);
			// The money is read after the top-up, so the difference measures only the edition
			// price.
			float before = engine.Money;
			engine.purchaseGame(game);
			Assert.Equal(StoreDAO.PuchaseState.Delivering, GamingGamesOwnedDAO.isGameOwned((int)game.Id));
			Assert.Equal(before - GamingGameLibraryDAO.GetEditionPrice(game), engine.Money, 2);

			before = engine.Money;
			// Two purchases of the same food add up in one owned row (3 + 2 = 5) instead of making
			// a second row with id_food 2.
			engine.PurchaseFood(FoodData.TYPE.SANDWICH, 3);
			engine.PurchaseFood(FoodData.TYPE.SANDWICH, 2);
			Assert.Equal(5, FoodDAO.GetOwned(FoodData.TYPE.SANDWICH).Quantity);
			Assert.Single(FoodDAO.GetOwneds(), o => o.Id_food == 2);
			engine.PurchaseFood(FoodData.TYPE.CAFE, 1);
			// Five sandwiches and one coffee together cost 28.
			Assert.Equal(before - 28f, engine.Money, 2);
			// The freezer offers what is owned and the endless water.
			Assert.Equal(new long[] { 1, 2, 3 }, FoodDAO.GetOwnedFoods().Select(f => f.Id).OrderBy(i => i));
		}

		[Fact]
		public void AFriendsRelationRisesAndIsReadBackFromTheDatabase()
		{
			TestWorld.NewGame();
			// The rivals are generated here by calling GenerateYoutubers.Start directly, and the
			// friend rows checked below depend on them.
			Game.instance.youtubeGen = TestWorld.Make<GenerateYoutubers>();
			Game.instance.youtubeGen.Start();
			// A new game knows each rival once.
			Assert.Equal(YoutuberDAO.GetOtherYoutubers().Select(y => y.Id).OrderBy(i => i), FriendData.GetAll().Select(f => f.Youtuber).OrderBy(i => i));
			// Picks a friend who is still Unknown, so one increase has a visible step to Someone.
			DAO.Friend_data fd = FriendData.GetAll().First(f => f.Relation == (long)FriendData.EFriendRelation.Unknown);

			FriendData.IncreaseRelation(fd);

			DAO.Friend_datas rows = new DAO.Friend_datas();
			rows.GetBySqlStatement("select * from friend_data where id={0}", fd.Id);
			DAO.Friend_data read = rows.Single();
			Assert.Equal((long)FriendData.EFriendRelation.Someone, read.Relation);
			// The level written by the increase equals GetNextLevel of the read-back row times
			// 0.1.
			Assert.Equal(FriendData.GetNextLevel(read) * 0.1f, read.Level);
			// InitFriendsAll reloads the friend list, so GetByYoutuber afterwards shows the
			// relation the database kept rather than the row object changed in memory.
			FriendData.InitFriendsAll();
			Assert.Equal((long)FriendData.EFriendRelation.Someone, FriendData.GetByYoutuber((int)fd.Youtuber).Relation);
		}

		[Fact]
		public void TheChannelsPublishedVideosAndItsRivalsAreReadBack()
		{
			Engine engine = TestWorld.NewGame();
			// A new test game has exactly one channel for the player, named "Test channel".
			DAO.Channel mine = ChannelDAO.getChannelsList(engine.youtuber.GetID()).Single();
			Assert.Equal("Test channel", mine.Name);
			long[] ids = new long[3];
			VideoMaker.EState[] states = { VideoMaker.EState.Published, VideoMaker.EState.Editing, VideoMaker.EState.Ended };
			// Saves three videos with the statuses Published, Editing and Ended; Save fills in
			// each Id.
			for (int i = 0; i < 3; i++)
			{
				DAO.Video v = new DAO.Video();
				v.Id_savegame = Engine.GetSavegame();
				v.Id_channel = mine.Id;
				v.Id_youtuber = engine.youtuber.GetID();
				v.Status = (long)states[i];
				v.Save();
				ids[i] = v.Id;
			}

			// GetLastVideos returns ids[2] and then ids[0]: the Editing video is left out, and the
			// later-saved Ended video comes first.
			Assert.Equal(new[] { ids[2], ids[0] }, ChannelDAO.GetLastVideos(mine.Id, 10).Select(v => v.Id));
			DAO.Channels rivals = ChannelDAO.getOthersChannelsList();
			// Every channel except the player's: 49 rows, none of them owned by the player's
			// youtuber.
			Assert.Equal(49, rivals.Count);
			Assert.DoesNotContain(rivals, c => c.Id_youtuber == engine.youtuber.GetID());
			// The ranking is only checked to be at least 1.
			Assert.True(ChannelDAO.GetRanking(engine.youtuber.data) >= 1);
		}

		// A channel made after the load, a fraction written under a comma-decimal culture and the
		// card a key forces once.
		[Fact]
		public void WhatIsWrittenAfterTheLoadIsKept()
		{
			Engine engine = TestWorld.NewGame();
			// Init runs after the load, so the row made by createChannel must still appear in
			// getChannelsList.
			ChannelDAO.Init();
			DAO.Channel second = ChannelDAO.createChannel(ChannelDAO.ChannelType.Music, MarketData.MarketLanguages.English, engine.youtuber.GetID(), "second");
			Assert.Contains(ChannelDAO.getChannelsList(), c => c.Id == second.Id);
			second.Views = 123;
			// ChannelDAO.Save writes the changed Views, which are read back through a new
			// DAO.Channel loaded by id.
			ChannelDAO.Save();
			Assert.Equal(123, new DAO.Channel(second.Id).Views);

			System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
			// es-ES writes 1.5 as 1,5. The update and the select both format the same float under
			// this culture, and the single row found must be the one that was updated.
			System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("es-ES");
			try
			{
				DAO.SQL.ExecuteNonQuery("update channel set video_needed={0} where id={1}", 1.5f, second.Id);
				DAO.Channels rows = new DAO.Channels();
				rows.GetBySqlStatement("select * from channel where video_needed={0}", 1.5f);
				Assert.Equal(second.Id, rows.Single().Id);
			}
			finally
			{
				// The culture is restored in finally, so later tests keep the previous culture
				// even when an assertion fails.
				System.Globalization.CultureInfo.CurrentCulture = culture;
			}

			// The key is cleared first so a reward is available; the call returns a card and sets
			// the key to 1.
			PlayerPrefs.SetInt("TestCard", 0);
			Assert.NotNull(CardsDAO.rewardNewCardIfAvailable(Engine.GetSavegame(), 99, 0, "TestCard"));
			Assert.Equal(1, PlayerPrefs.GetInt("TestCard"));
		}

		[Fact]
		public void MissingRowsGiveNullOrRowNotFound()
		{
			TestWorld.NewGame();
			// Id 32 reads back the platform named PC, while unknown ids give null instead of
			// throwing.
			Assert.Equal("PC", GamingPlatformDAO.GetPlatformById(32).Name);
			Assert.Null(GamingPlatformDAO.GetPlatformById(999));
			Assert.Null(ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming, 999999));

			DAO.Video v = new DAO.Video();
			v.Id_savegame = Engine.GetSavegame();
			v.Save();
			// After Delete, constructing a Video with that id throws RowNotFoundException.
			v.Delete();
			Assert.Throws<DAO.RowNotFoundException>(() => new DAO.Video(v.Id));
		}
	}
}
