/*
 * List of Network rows loaded from a SQL statement or from DAOData.Network.GetAll.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Networks : List<Network>
	{
		protected void Load(DataRowCollection dataRows)
		{
			// Each load replaces the contents; an empty table leaves the list empty.
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Network(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Network.GetBySqlStatement(sql, sqlParams);
			// On a null result the old rows stay.
			if (dataTable != null)
				Load(dataTable.Rows);
		}

		public void GetAll()
		{
			// Same flow as the SQL overload, without caller SQL.
			DataTable dataTable = DAOData.Network.GetAll();
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
