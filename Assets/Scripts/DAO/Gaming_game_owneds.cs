/*
 * List of Gaming_game_owned rows filled from DAOData.Gaming_game_owned.GetBySqlStatement.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Gaming_game_owneds : List<Gaming_game_owned>
	{
		protected void Load(DataRowCollection dataRows)
		{
			// Each load replaces the earlier contents.
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Gaming_game_owned(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Gaming_game_owned.GetBySqlStatement(sql, sqlParams);
			// A null result leaves the list untouched.
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
