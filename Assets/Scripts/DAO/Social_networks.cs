/*
 * List of Social_network built from the rows of a caller-supplied SQL query. Load clears the list
 * first, so each query that returns a table replaces the contents rather than appending to them.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Social_networks : List<Social_network>
	{
		protected void Load(DataRowCollection dataRows)
		{
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Social_network(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Social_network.GetBySqlStatement(sql, sqlParams);
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
