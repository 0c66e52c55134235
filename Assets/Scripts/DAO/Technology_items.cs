/*
 * List of Technology_item filled either from a caller-supplied SQL statement or from the whole
 * table via DAOData.Technology_item. Load empties the list before adding one Technology_item per
 * row, and a null table skips loading entirely.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Technology_items : List<Technology_item>
	{
		protected void Load(DataRowCollection dataRows)
		{
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Technology_item(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Technology_item.GetBySqlStatement(sql, sqlParams);
			if (dataTable != null)
				Load(dataTable.Rows);
		}

		public void GetAll()
		{
			DataTable dataTable = DAOData.Technology_item.GetAll();
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
