/*
 * List of Network_user rows filled from DAOData.Network_user.GetBySqlStatement.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Network_users : List<Network_user>
	{
		protected void Load(DataRowCollection dataRows)
		{
			// Clears first, so each load is a full replace.
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Network_user(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Network_user.GetBySqlStatement(sql, sqlParams);
			// A null table leaves the list unchanged.
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
