/*
 * List of Cloth_owned rows filled from DAOData.Cloth_owned.GetBySqlStatement.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Cloth_owneds : List<Cloth_owned>
	{
		protected void Load(DataRowCollection dataRows)
		{
			// Each load starts from empty.
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Cloth_owned(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Cloth_owned.GetBySqlStatement(sql, sqlParams);
			// A null result leaves the contents unchanged.
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
