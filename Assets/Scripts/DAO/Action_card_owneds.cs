/*
 * List of Action_card_owned rows filled from a query run by
 * DAOData.Action_card_owned.GetBySqlStatement.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Action_card_owneds : List<Action_card_owned>
	{
		protected void Load(DataRowCollection dataRows)
		{
			// Clearing first means each load replaces the contents rather than appending to them.
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Action_card_owned(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Action_card_owned.GetBySqlStatement(sql, sqlParams);
			// A null table skips Load, so the list keeps whatever it held before.
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
