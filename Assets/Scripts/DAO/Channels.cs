/*
 * List of Channel rows built from DAOData.Channel.GetBySqlStatement.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Channels : List<Channel>
	{
		protected void Load(DataRowCollection dataRows)
		{
			// Each load replaces the earlier contents.
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Channel(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Channel.GetBySqlStatement(sql, sqlParams);
			// A null table leaves the list as it was.
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
