/*
 * Thin subclass of DAOData.Social_network with empty and row constructors and a Fields enum of six
 * indexed identifiers.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Social_network : DAOData.Social_network
	{
		public Social_network() : base() { }
		protected internal Social_network(DataRow dr) : base(dr) { }

		public enum Fields
		{
			Id = 0,
			Date = 1,
			Id_savegame = 2,
			Message = 3,
			Photo_id = 4,
			Youtuber_id = 5
		}
	}
}
