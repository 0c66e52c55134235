/*
 * Record type over DAOData.Mission. It can be constructed empty, by id, or from a DataRow inside
 * the assembly.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Mission : DAOData.Mission
	{
		public Mission() : base() { }
		public Mission(long id) : base(id) { }
		protected internal Mission(DataRow dr) : base(dr) { }

		/// <summary>
		/// Ordinals run from 0 to 6 in declaration order.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Claimed = 1,
			Completed = 2,
			Id_mission = 3,
			Id_savegame = 4,
			Progress = 5,
			Progress_extra = 6
		}
	}
}
