/*
 * Record type over DAOData.Mission_data. Mission_datas builds instances through the DataRow
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Mission_data : DAOData.Mission_data
	{
		public Mission_data() : base() { }
		public Mission_data(long id) : base(id) { }
		protected internal Mission_data(DataRow dr) : base(dr) { }

		/// <summary>
		/// Ordinals run from 0 to 6, Id first.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			House_req = 1,
			Incremental = 2,
			Milestone = 3,
			Objective = 4,
			Rewardxp_perc = 5,
			Type = 6
		}
	}
}
