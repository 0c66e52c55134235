/*
 * Mission rows fetched by an SQL statement; Load clears the list and adds one Mission per row.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Missions : List<Mission>
	{
		protected void Load(DataRowCollection dataRows)
		{
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Mission(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Mission.GetBySqlStatement(sql, sqlParams);
			// A null table keeps the previous rows.
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
