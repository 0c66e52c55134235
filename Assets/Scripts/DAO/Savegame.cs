/*
 * Thin subclass of DAOData.Savegame that forwards an empty, an id-based and a row-based
 * constructor, plus a Fields enum indexing its ten identifiers.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Savegame : DAOData.Savegame
	{
		public Savegame() : base() { }
		public Savegame(long id) : base(id) { }
		protected internal Savegame(DataRow dr) : base(dr) { }

		public enum Fields
		{
			Id = 0,
			Arrow_times = 1,
			Current_date = 2,
			Db_version = 3,
			House = 4,
			Id_archienemigo = 5,
			Money = 6,
			Save_date = 7,
			Tutorial = 8,
			Unpayed = 9
		}
	}
}
