/*
 * List of Social_network_friend filled from a caller-supplied SQL statement via
 * DAOData.Social_network_friend.GetBySqlStatement. A reload clears the old entries, while a null
 * table keeps them.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Social_network_friends : List<Social_network_friend>
	{
		protected void Load(DataRowCollection dataRows)
		{
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Social_network_friend(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Social_network_friend.GetBySqlStatement(sql, sqlParams);
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
