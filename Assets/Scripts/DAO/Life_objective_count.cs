/*
 * Record type over DAOData.Life_objective_count, built from rows by Life_objective_counts.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Life_objective_count : DAOData.Life_objective_count
	{
		public Life_objective_count() : base() { }
		protected internal Life_objective_count(DataRow dr) : base(dr) { }

		/// <summary>
		/// Numbered from 0 to 5, Id first.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Complete = 1,
			Id_objetivo = 2,
			Id_savegame = 3,
			Progress = 4,
			Tier = 5
		}
	}
}
