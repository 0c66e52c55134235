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
			Id_savegame = 4,
			Is_professional = 5,
			Main_exp = 6,
			Main_level = 7,
			Name = 8,
			Player_controlled = 9,
			Scripting = 10,
			Sex = 11,
			Sound = 12
		}
	}
}
