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
			Main_exp = 13,
			Main_level = 14,
			Motivation = 15,
			Name = 16,
			Perks = 17,
			Player_controlled = 18,
			Scripting = 19,
			Sex = 20,
			Social_life = 21,
			Sound = 22,
			Talent_points = 23,
			Voice_type = 24
		}
	}
}
