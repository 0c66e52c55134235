/*
 * Record type over DAOData.Friend_data. Friend_datas builds instances through the DataRow
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Friend_data : DAOData.Friend_data
	{
		public Friend_data() : base() { }
		protected internal Friend_data(DataRow dr) : base(dr) { }

		/// <summary>
		/// Ordinals run from 0 to 7 in declaration order.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Affinity = 1,
			Factor = 2,
			Id_savegame = 3,
			Level = 4,
			Orders_failed = 5,
			Relation = 6,
			Youtuber = 7
		}
	}
}
