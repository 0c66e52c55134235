/*
 * Record type over DAOData.Gaming_platforms_owned. Gaming_platforms_owneds builds instances
 * through the DataRow constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Gaming_platforms_owned : DAOData.Gaming_platforms_owned
	{
		public Gaming_platforms_owned() : base() { }
		protected internal Gaming_platforms_owned(DataRow dr) : base(dr) { }

		/// <summary>
		/// Ordinals run from 0 to 5 in declaration order.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Active = 1,
			Id_group = 2,
			Id_platform = 3,
			Id_savegame = 4,
			Purchasestate = 5
		}
	}
}
