/*
 * List of Decoration_owned rows built from DAOData.Decoration_owned.GetBySqlStatement.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Decoration_owneds : List<Decoration_owned>
	{
		protected void Load(DataRowCollection dataRows)
		{
			// Each load replaces the earlier contents.
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Decoration_owned(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Decoration_owned.GetBySqlStatement(sql, sqlParams);
			// On a null result the list stays as it was.
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
