/*
 * List of Savegame filled either from an arbitrary SQL statement or from the whole table. Both
 * paths clear the list and add one Savegame per returned row, and neither changes the list when no
 * table comes back.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Savegames : List<Savegame>
	{
		protected void Load(DataRowCollection dataRows)
		{
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Savegame(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Savegame.GetBySqlStatement(sql, sqlParams);
			if (dataTable != null)
				Load(dataTable.Rows);
		}

		public void GetAll()
		{
			DataTable dataTable = DAOData.Savegame.GetAll();
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
