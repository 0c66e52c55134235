/*
 * List of Gaming_platforms_owned rows loaded from a SQL statement or from
 * DAOData.Gaming_platforms_owned.GetAll.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Gaming_platforms_owneds : List<Gaming_platforms_owned>
	{
		protected void Load(DataRowCollection dataRows)
		{
			// Clearing first makes each load a full replace; an empty table empties the list.
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Gaming_platforms_owned(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Gaming_platforms_owned.GetBySqlStatement(sql, sqlParams);
			// On a null result Load is skipped and the old contents remain.
			if (dataTable != null)
				Load(dataTable.Rows);
		}

		public void GetAll()
		{
			// Same null handling as the SQL overload.
			DataTable dataTable = DAOData.Gaming_platforms_owned.GetAll();
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
