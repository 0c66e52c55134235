/*
 * Thin subclass of DAOData.Social_network_friend that offers empty and row constructors and a
 * three-member Fields enum.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Social_network_friend : DAOData.Social_network_friend
	{
		public Social_network_friend() : base() { }
		protected internal Social_network_friend(DataRow dr) : base(dr) { }

		public enum Fields
		{
			Id = 0,
			Id_savegame = 1,
			Youtuber_id = 2
		}
	}
}
