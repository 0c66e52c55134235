/*
 * List of Talent_tree loaded from a caller-supplied SQL statement. Rows from
 * DAOData.Talent_tree.GetBySqlStatement replace the previous contents, and a null result changes
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Talent_trees : List<Talent_tree>
	{
		protected void Load(DataRowCollection dataRows)
		{
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Talent_tree(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Talent_tree.GetBySqlStatement(sql, sqlParams);
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
