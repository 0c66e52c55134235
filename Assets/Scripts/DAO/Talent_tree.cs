/*
 * Thin subclass of DAOData.Talent_tree that exposes only id and row constructors, with Fields
 * giving its six identifiers fixed indices.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Talent_tree : DAOData.Talent_tree
	{
		public Talent_tree(long id) : base(id) { }
		protected internal Talent_tree(DataRow dr) : base(dr) { }

		public enum Fields
		{
			Id = 0,
			Id_talenttree = 1,
			Literal = 2,
			Num_ranks = 3,
			Req_talents = 4,
			Type = 5
		}
	}
}
