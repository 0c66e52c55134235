/*
 * List of Life_objective_count rows built from DAOData.Life_objective_count.GetBySqlStatement.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Life_objective_counts : List<Life_objective_count>
	{
		protected void Load(DataRowCollection dataRows)
		{
			// Each load replaces the earlier contents.
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Life_objective_count(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Life_objective_count.GetBySqlStatement(sql, sqlParams);
			// A null table skips Load and keeps the previous rows.
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
