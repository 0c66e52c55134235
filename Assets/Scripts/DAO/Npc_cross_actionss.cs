/*
 * List of Npc_cross_actions rows built from DAOData.Npc_cross_actions.GetBySqlStatement.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Npc_cross_actionss : List<Npc_cross_actions>
	{
		protected void Load(DataRowCollection dataRows)
		{
			// Each load replaces the earlier contents.
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Npc_cross_actions(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Npc_cross_actions.GetBySqlStatement(sql, sqlParams);
			// A null table skips Load and keeps the previous rows.
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
