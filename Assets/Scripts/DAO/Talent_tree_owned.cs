/*
 * Thin subclass of DAOData.Talent_tree_owned with empty and row constructors and a four-member
 * Fields enum.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Talent_tree_owned : DAOData.Talent_tree_owned
	{
		public Talent_tree_owned() : base() { }
		protected internal Talent_tree_owned(DataRow dr) : base(dr) { }

		public enum Fields
		{
			Id = 0,
			Id_savegame = 1,
			Id_talent = 2,
			Rank = 3
		}
	}
}
