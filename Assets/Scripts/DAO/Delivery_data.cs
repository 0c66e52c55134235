/*
 * Record type over DAOData.Delivery_data, built from rows by Delivery_datas.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Delivery_data : DAOData.Delivery_data
	{
		public Delivery_data() : base() { }
		protected internal Delivery_data(DataRow dr) : base(dr) { }

		/// <summary>
		/// Ordinals run from 0 to 6 in declaration order.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Delivered = 1,
			Delivery_day = 2,
			Id_savegame = 3,
			Reference_id1 = 4,
			Reference_id2 = 5,
			Type = 6
		}
	}
}
