/*
 * Record type over DAOData.Gaming_game. It can be constructed empty, by id, or from a DataRow
 * inside the assembly, and Gaming_games uses the DataRow constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Gaming_game : DAOData.Gaming_game
	{
		public Gaming_game() : base() { }
		public Gaming_game(long id) : base(id) { }
		protected internal Gaming_game(DataRow dr) : base(dr) { }

		/// <summary>
		/// Numbered from 0 to 19, Id first and the rest alphabetical. Inserting a member renumbers
		/// everything after it.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Anounce_date = 1,
			Hype = 2,
			Id_default = 3,
			Id_genre = 4,
			Id_platform = 5,
			Id_savegame = 6,
			Launch_date = 7,
			Name = 8,
			Num_types_video_done = 9,
			Price = 10,
			Rating = 11,
			Retire_date = 12,
			Sales = 13,
			State = 14,
			Trending_current = 15,
			Trending_date_change = 16,
			Trending_decrease = 17,
			Trending_grow = 18,
			Trending_start = 19
		}
	}
}
