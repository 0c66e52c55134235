/*
 * Thin subclass of DAOData.Youtuber that forwards empty, id and row constructors and lists in
 * Fields twenty-six identifiers with fixed indices.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Youtuber : DAOData.Youtuber
	{
		public Youtuber() : base() { }
		public Youtuber(long id) : base(id) { }
		protected internal Youtuber(DataRow dr) : base(dr) { }

		/// <summary>
		/// Values are explicit and run from 0 to 25, with the members after Id in alphabetical
		/// order.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Acting = 1,
			Editing = 2,
			Effects = 3,
			Energy = 4,
			Exp_fashion = 5,
			Exp_gaming = 6,
			Exp_gastronomy = 7,
			Exp_life = 8,
			Exp_music = 9,
			Hunger = 10,
			Id_savegame = 11,
			Is_professional = 12,
			Last_ranking_calculed = 13,
			Main_exp = 14,
			Main_level = 15,
			Motivation = 16,
			Name = 17,
			Perks = 18,
			Player_controlled = 19,
			Scripting = 20,
			Sex = 21,
			Social_life = 22,
			Sound = 23,
			Talent_points = 24,
			Voice_type = 25
		}
	}
}
