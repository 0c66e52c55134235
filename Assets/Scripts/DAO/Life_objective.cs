/*
 * Record type over DAOData.Life_objective. Its only constructor takes a DataRow, so instances come
 * from loaders inside the assembly or from subclasses.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Life_objective : DAOData.Life_objective
	{
		protected internal Life_objective(DataRow dr) : base(dr) { }

		/// <summary>
		/// Ordinals run from 0 to 5.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Incremental = 1,
			Milestone = 2,
			Objetivo = 3,
			Rasgo = 4,
			Rewardxp_perc = 5
		}
	}
}
