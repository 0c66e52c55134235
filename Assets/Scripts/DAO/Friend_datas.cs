/*
 * List of Friend_data rows built from DAOData.Friend_data.GetBySqlStatement.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Friend_datas : List<Friend_data>
	{
		protected void Load(DataRowCollection dataRows)
		{
			// Clearing makes every load replace the contents.
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Friend_data(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Friend_data.GetBySqlStatement(sql, sqlParams);
			// On a null table the old rows remain.
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
