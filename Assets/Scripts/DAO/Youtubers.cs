/*
 * List of Youtuber loaded either from a caller-supplied SQL statement or from the whole table
 * through DAOData.Youtuber. Both paths clear the list and create one Youtuber per row, and both
 * skip loading when the table is null.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Youtubers : List<Youtuber>
	{
		protected void Load(DataRowCollection dataRows)
		{
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Youtuber(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Youtuber.GetBySqlStatement(sql, sqlParams);
			if (dataTable != null)
				Load(dataTable.Rows);
		}

		public void GetAll()
		{
			DataTable dataTable = DAOData.Youtuber.GetAll();
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
