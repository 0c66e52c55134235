/*
 * Default game record, a thin subclass of DAOData.Gaming_game_default whose constructors all
 * forward to the base: empty, by id, by id with a field list, or from a DataRow, each also with a
 * concurrency mode.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Gaming_game_default : DAOData.Gaming_game_default
	{
		public Gaming_game_default() : base() { }
		public Gaming_game_default(long id) : base(id) { }
		/// <summary>
		/// The field list narrows which columns the base reads for this id.
		/// </summary>
		public Gaming_game_default(long id, List<Fields> fields) : base(id, fields) { }
		protected internal Gaming_game_default(DataRow dr) : base(dr) { }
		
		public Gaming_game_default(ConcurrencyOptions concurrency) : base(concurrency) { }
		public Gaming_game_default(long id, ConcurrencyOptions concurrency) : base(id, concurrency) { }
		public Gaming_game_default(long id, List<Fields> fields, ConcurrencyOptions concurrency) : base(id, fields, concurrency) { }
		protected internal Gaming_game_default(DataRow dr, ConcurrencyOptions concurrency) : base(dr, concurrency) { }

		public enum ConcurrencyOptions
		{
			Ignore = 0,
			Strict = 1
		}

		/// <summary>
		/// The field list passed to the constructors names columns through these values, such as
		/// Launch_date or Price.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Name = 1,
			Id_genre = 2,
			Id_platform = 3,
			Anounce_date = 4,
			Launch_date = 5,
			Retire_date = 6,
			Hype = 7,
			Rating = 8,
			Trending_start = 9,
			Trending_grow = 10,
			Trending_decrease = 11,
			Trending_date_change = 12,
			Price = 13
		}
	}
}
