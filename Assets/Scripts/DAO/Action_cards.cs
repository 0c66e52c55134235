/*
 * List of Action_card rows that can be filled either from a caller-supplied SQL statement or from
 * DAOData.Action_card.GetAll.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Action_cards : List<Action_card>
	{
		protected void Load(DataRowCollection dataRows)
		{
			// Each load starts from an empty list, so an empty result table leaves it empty.
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Action_card(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Action_card.GetBySqlStatement(sql, sqlParams);
			// On a null result the previous contents stay untouched.
			if (dataTable != null)
				Load(dataTable.Rows);
		}

		public void GetAll()
		{
			// Same flow as GetBySqlStatement, but with no caller SQL.
			DataTable dataTable = DAOData.Action_card.GetAll();
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
