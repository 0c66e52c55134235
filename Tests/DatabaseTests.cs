/*
 * Checks the SQLite layer on its own. TestWorld.StartDatabase runs without a game, the test
 * inspects the savegame table it starts with, and a platform row is saved, queried, changed and
 * reloaded through its DAO class.
 */
using System.Linq;
using Xunit;

namespace Tests
{
	public class DatabaseTests
	{
		[Fact]
		public void StartBuildsTheTemporaryDatabaseFromTheShippedResources()
		{
			TestWorld.StartDatabase();
			DAO.Savegames saves = new DAO.Savegames();
			saves.GetAll();
			Assert.Single(saves);
			// The single save carries the database version the code expects.
			Assert.Equal(SqliteDatabase.DBVersion, saves[0].Db_version);
		}

		[Fact]
		public void ARowRoundTripsThroughItsDaoClass()
		{
			TestWorld.StartDatabase();
			DAO.Gaming_platform platform = new DAO.Gaming_platform();
			platform.Name = "Test box";
			platform.Price = 199.5f;
			platform.Is_mobile = 1;
			platform.Save();
			Assert.True(platform.Id > 0);

			DAO.Gaming_platforms list = new DAO.Gaming_platforms();
			list.GetBySqlStatement("SELECT * FROM gaming_platform WHERE name = '{0}'", "Test box");
			DAO.Gaming_platform read = list.Single();
			Assert.Equal(platform.Id, read.Id);
			Assert.Equal(199.5f, read.Price);
			Assert.Equal(1, read.Is_mobile);

			read.Price = 150f;
			read.Save();
			Assert.Equal(150f, new DAO.Gaming_platform(platform.Id).Price);
		}
	}
}
