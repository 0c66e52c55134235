/*
 * List of Food_owned rows filled from DAOData.Food_owned.GetBySqlStatement.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Food_owneds : List<Food_owned>
	{
		protected void Load(DataRowCollection dataRows)
		{
			// Each load starts from empty.
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Food_owned(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Food_owned.GetBySqlStatement(sql, sqlParams);
			// A null result leaves the contents as they were.
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
