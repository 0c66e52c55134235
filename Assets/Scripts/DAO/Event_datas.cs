/*
 * List of Event_data rows filled from a SQL statement or from DAOData.Event_data.GetAll.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Event_datas : List<Event_data>
	{
		protected void Load(DataRowCollection dataRows)
		{
			// Each load replaces the contents.
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Event_data(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Event_data.GetBySqlStatement(sql, sqlParams);
			// A null table leaves the list unchanged.
			if (dataTable != null)
				Load(dataTable.Rows);
		}

		public void GetAll()
		{
			// Same flow without caller SQL.
			DataTable dataTable = DAOData.Event_data.GetAll();
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
