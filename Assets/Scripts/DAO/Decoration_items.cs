/*
 * List of Decoration_item rows filled from a SQL statement or from DAOData.Decoration_item.GetAll.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Decoration_items : List<Decoration_item>
	{
		protected void Load(DataRowCollection dataRows)
		{
			// Clearing first makes each load a full replace; an empty table yields an empty list.
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Decoration_item(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Decoration_item.GetBySqlStatement(sql, sqlParams);
			// A null table leaves the earlier rows.
			if (dataTable != null)
				Load(dataTable.Rows);
		}

		public void GetAll()
		{
			// Same path as the SQL overload, without caller SQL.
			DataTable dataTable = DAOData.Decoration_item.GetAll();
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
